// The start: stands in for the start screen (the chosen car), then loads and plays the wash and
// the customisation scenes as a player would, printing what the player sees after each step.
// Usage: dotnet run --project example -- CAR TYRES
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

GameManager.Instance.Car_Selection = args.Length > 0 ? int.Parse(args[0]) : 0;
int tyres = args.Length > 1 ? int.Parse(args[1]) : 4;

Jeep_wash_manger wash = Scenes.LoadWash();
GameObject car = GameObject.Find("car");
// 2.5 s is ten quarter-second frames: the first calls each script's Start, and the rest let
// whatever Start set going run on.
Scenes.Run(2.5f);
Scenes.Show("wash scene loaded");

// The brush button is built disabled, so unless the wash's Start has enabled it, this click is
// refused and printed as such, before the shower is ever pressed.
Scenes.Click("brush-btn", wash.Button_2);
Scenes.Click("water-shower", wash.Button_1);
Scenes.Run(2f);
Scenes.Show("shower button: the hose comes in");
for (int i = 1; i <= 7; i++)
{
    // Engine.Trigger drops a hit while the pipe is inactive or its collider disabled, so not all
    // seven need to count.
    Engine.Trigger(car, wash.water_shower);
    if (i == 1 || i == 7) Scenes.Show("hose hit " + i);
}

Scenes.Click("brush-btn", wash.Button_2);
Scenes.Run(2f);
for (int i = 0; i < 5; i++) Engine.Trigger(car, wash.cleaning_brush);
Scenes.Show("brush button and five brush hits");

Scenes.Click("spunch", wash.Button_3);
Scenes.Run(2f);
for (int i = 0; i < 5; i++) Engine.Trigger(car, wash.spunch);
Scenes.Show("sponge button and five sponge hits");

Scenes.Click("water-shower", wash.Button_1);
Scenes.Run(2f);
for (int i = 0; i < 8; i++) Engine.Trigger(car, wash.water_shower1);
Scenes.Run(2f);
Scenes.Show("shower button again and eight rinse hits");

Scenes.Click("Next-button", wash.Next_Button);
Scenes.Show("Next");
// The customisation is played only when the wash's Next asked for Jeep_Scene1; otherwise the run
// ends here.
if (SceneManager.requested != "Jeep_Scene1") return;

Jeep_scene1_Manger scene1 = Scenes.LoadJeep_Scene1();
Scenes.Run(2.5f);
Scenes.Show("customisation scene loaded");
for (int i = 1; i <= tyres; i++)
{
    Scenes.Click("Tyre_Button", scene1.Tyre_Button);
    Scenes.Run(1f);
    Scenes.Show("tyre press " + i);
}
for (int i = 1; i <= 2; i++)
{
    Scenes.Click("Sticker_Button", scene1.Sticker_Button);
    Scenes.Show("sticker press " + i);
}
Scenes.Click("color-btn", scene1.Paint_Button);
// The second Paint press shows, in its printed line, whether the first one left color-btn
// clickable.
Scenes.Click("color-btn", scene1.Paint_Button);
Scenes.Run(1f);
Scenes.Click("color_button2", scene1.color_button2);
Scenes.Show("paint twice and white");

Scenes.Click("Next-button", scene1.Next_button);
for (int i = 1; i <= 3; i++)
{
    Scenes.Run(1f);
    Scenes.Show(i + " s after Next");
}
Scenes.Click("Home-Icon", scene1.Home_Button);
Scenes.Show("Home");
