/*
 * Runs a customising scene. Start shows the body picked by GameManager.Instance.Car_Selection and
 * keeps its name in body. The button handlers then cycle tyre pairs through c1 and stickers
 * through c2, hiding every option and showing one each time; they also tint that body and reveal
 * Next. Next hides itself and starts Next_button_P. That coroutine waits a second, starts the
 * Animators on the tyre pair held in c1, swaps scene objects and the background, and one second
 * later shows Home, whose handler loads the Start scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each handler looks up its objects with GameObject.Find, so every name string must match an
/// active object in the scene. Find skips inactive objects, and a miss returns null, which makes
/// the following GetComponent call throw.
/// </summary>
public class Jeep_scene1_Manger : MonoBehaviour
{
    /// <summary>
    /// c1 is the current tyre set (1 to 5, back to 1 after the fifth), c2 the current sticker (1 to
    /// 6, back to 0 after the sixth); c3 is not read here.
    /// </summary>
    public int c1, c2, c3;
    /// <summary>
    /// Every drive-off branch deactivates hide_1, hide_2, hide_3 and hide_6. hide_5 also serves as
    /// the background for Car_Selection 0.
    /// </summary>
    public GameObject hide_1, hide_2, hide_3, hide_4, hide_5, hide_6;
    /// <summary>
    /// These are the backgrounds for Car_Selection 1, 2 and 3. allbackgroundfalse turns them off
    /// along with hide_5, and SetBackground turns one back on.
    /// </summary>
    public GameObject bg_2, bg_3, bg_4;
    // The body that Start shows for Car_Selection; the colour buttons tint it.
    string body = "small-jeep-1";

    // Start is called before the first frame update
    void Start()
    {
        renrevel.ShowAddBanner(renrevel.TeldetixAdPostion.TOP_CENTER);

        // Slides the two small-car-8 sprites to fixed local positions over two seconds at constant
        // speed. The wash scene's Start runs the same two moves.
        iTween.MoveTo(GameObject.Find("small-car-8"), iTween.Hash("position", new Vector3(7.23f, 4.35f, 0), "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(GameObject.Find("small-car-8 (1)"), iTween.Hash("position", new Vector3(-6.6f, 4.1f, 0), "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

        // Car_Selection 0 keeps the default body name. A value outside 0 to 3 shows no body and
        // leaves body at small-jeep-1, so the colour buttons would then tint that hidden sprite.
        if (GameManager.Instance.Car_Selection == 0)
        {
            GameObject.Find("small-jeep-1").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (GameManager.Instance.Car_Selection == 1)
        {
            GameObject.Find("car-3-upper").GetComponent<SpriteRenderer>().enabled = true;
            body = "car-3-upper";
        }
        if (GameManager.Instance.Car_Selection == 2)
        {
            GameObject.Find("car-2-upper").GetComponent<SpriteRenderer>().enabled = true;
            body = "car-2-upper";
        }
        if (GameManager.Instance.Car_Selection == 3)
        {
            GameObject.Find("car-3-upper (1)").GetComponent<SpriteRenderer>().enabled = true;
            body = "car-3-upper (1)";
        }
        Debug.Log("c2");
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Hides all ten tyre sprites, five pairs of an object and its "(1)" copy, so Tyre_Button can
    /// then show exactly one pair.
    /// </summary>
    void alltyrefalse()
    {
        GameObject.Find("jeep-2-tyre").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("jeep-2-tyre (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-3-tyre").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-3-tyre (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-4-tyre").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-4-tyre (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-8-tyre").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-8-tyre (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-7-tyre").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("car-7-tyre (1)").GetComponent<SpriteRenderer>().enabled = false;
    }
    /// <summary>
    /// Hides all six sticker sprites so Sticker_Button can show a single one.
    /// </summary>
    void allstickerfalse()
    {
        GameObject.Find("1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("1 (1)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("1 (2)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("1 (3)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("1 (4)").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("1 (5)").GetComponent<SpriteRenderer>().enabled = false;
    }
    /// <summary>
    /// Switches off the colour button's tk2dButton and springs colorobject to local (-0.03, 0, 0)
    /// over one second. Nothing in this class turns that button back on.
    /// </summary>
    public void Paint_Button()
    {
        GameObject.Find("color-btn").gameObject.GetComponent<tk2dButton>().enabled = false;

        iTween.MoveTo(GameObject.Find("colorobject"), iTween.Hash("position", new Vector3(-0.03f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.spring, "islocal", true));

        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// Each press hides every sticker, advances c2 and shows the matching one. Starting from 0,
    /// presses give 1, 2, 3, 4, 5 and then 6; the sixth shows the last sticker and resets c2 to 0,
    /// so the seventh press shows the first sticker again. Only c2 values 0 to 5 before a press
    /// lead to a sticker.
    /// </summary>
    public void Sticker_Button()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        allstickerfalse();
        c2++;

        if (c2 == 1)
        {
            GameObject.Find("1").GetComponent<SpriteRenderer>().enabled = true;

            // The first sticker also reveals and enables Next, and this repeats on every wrap back
            // to 1.
            GameObject.Find("Next-button").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Next-button").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c2 == 2)
        {
            GameObject.Find("1 (1)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c2 == 3)
        {
            GameObject.Find("1 (2)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c2 == 4)
        {
            GameObject.Find("1 (3)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c2 == 5)
        {
            GameObject.Find("1 (4)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c2 == 6)
        {
            c2 = 0;
            GameObject.Find("1 (5)").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    /// <summary>
    /// Each press hides every tyre pair and steps c1 through 1 to 5 with wrap. c1 % 5 + 1 maps 0 to
    /// 1, 1 to 2, 4 to 5 and 5 to 1, so a fresh c1 of 0 starts at the first pair.
    /// </summary>
    public void Tyre_Button()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        alltyrefalse();
        c1 = c1 % 5 + 1;

        if (c1 == 1)
        {
            GameObject.Find("jeep-2-tyre").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("jeep-2-tyre (1)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c1 == 2)
        {
            GameObject.Find("car-3-tyre").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("car-3-tyre (1)").GetComponent<SpriteRenderer>().enabled = true;
        }
        if (c1 == 3)
        {
            GameObject.Find("car-4-tyre").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("car-4-tyre (1)").GetComponent<SpriteRenderer>().enabled = true;
            // The interstitial is requested every time the cycle lands on pair 3, which is once
            // per five presses.
            renrevel.ShowInterstitial();

        }
        if (c1 == 4)
        {
            GameObject.Find("car-8-tyre").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("car-8-tyre (1)").GetComponent<SpriteRenderer>().enabled = true;

            // Reaching pair 4 springs Next-button to local (2.17, 1.01) over one second. This
            // changes only its position, not its renderer or tk2dButton.
            iTween.MoveTo(GameObject.Find("Next-button"), iTween.Hash("position", new Vector3(2.17f, 1.01f, 0f), "time", 1f, "easetype", iTween.EaseType.spring, "islocal", true));
        }
        if (c1 == 5)
        {
            // c1 stays 5 while the fifth pair shows, so Next_button_P drives off with it; the
            // next press shows pair 1.
            GameObject.Find("car-7-tyre").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("car-7-tyre (1)").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    //Color Button
    public void color_button1()
    {
        // Because SpriteRenderer.color multiplies the sprite's texture, black renders the body
        // solid black whatever its artwork.
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        // The colour buttons tint the body shown for Car_Selection.
        GameObject.Find(body).GetComponent<SpriteRenderer>().color = Color.black;
    }
    public void color_button2()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        // White multiplies by 1, so the body shows its own artwork unchanged and any earlier tint
        // is undone.
        GameObject.Find(body).GetComponent<SpriteRenderer>().color = Color.white;
        // Of the six colours, only white reveals and enables Next.
        GameObject.Find("Next-button").gameObject.GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Next-button").GetComponent<SpriteRenderer>().enabled = true;
    }
    public void color_button3()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        GameObject.Find(body).GetComponent<SpriteRenderer>().color = Color.green;
    }

    public void color_button4()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        // (1, 1, 0, 1) is pure yellow. color_button6 uses Unity's Color.yellow, which is (1, 0.92,
        // 0.016, 1), so the two buttons give slightly different yellows.
        GameObject.Find(body).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 0f, 1f);
    }
    public void color_button5()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        GameObject.Find(body).GetComponent<SpriteRenderer>().color = Color.red;
    }
    public void color_button6()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        GameObject.Find(body).GetComponent<SpriteRenderer>().color = Color.yellow;
    }

    /// <summary>
    /// Hides and disables Next before starting Next_button_P, so the button is out of view for the
    /// whole drive-off.
    /// </summary>
    public void Next_button()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Next-button").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Next-button").GetComponent<SpriteRenderer>().enabled = false;

        StartCoroutine(Next_button_P());
    }
    /// <summary>
    /// After a one-second pause, starts the drive-off for the tyre pair in c1 (the first pair while
    /// none was picked, as a sticker or white also reveals Next). The Home button
    /// appears one second later still.
    /// </summary>
    IEnumerator Next_button_P()
    {
        yield return new WaitForSeconds(1f);

        if (c1 <= 1)
        {
            // Each branch follows the same order: show look, hide bg, start the chosen pair's tyre
            // Animators, play the drive sound, deactivate hide_1, hide_2, hide_3 and hide_6, then
            // set the background. One second later, look's Animator starts and Home appears.
            GameObject.Find("look").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("jeep-2-tyre").GetComponent<Animator>().enabled = true;
            GameObject.Find("jeep-2-tyre (1)").GetComponent<Animator>().enabled = true;
            GameObject.Find("lets drive the car").gameObject.GetComponent<AudioSource>().Play();
            // This line may first activate one of hide_5 or bg_2 to bg_4. allbackgroundfalse then
            // clears all four, and SetBackground reactivates one by Car_Selection, so the
            // background left on depends only on Car_Selection and not on c1.
            hide_1.SetActive(false); hide_2.SetActive(false); hide_3.SetActive(false); hide_5.SetActive(true);  allbackgroundfalse(); SetBackground();
            hide_6.SetActive(false);

            yield return new WaitForSeconds(1f);
            // Home's tk2dButton and renderer are only enabled at this point, one second after look
            // is shown.
            GameObject.Find("look").GetComponent<Animator>().enabled = true;
            GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = true;

        }
        if (c1 == 2)
        {
            GameObject.Find("look").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
            // Pair 2 also shows car-3-upper and hides small-jeep-1, whichever body Start showed;
            // the other branches keep Start's body. car-3-upper carries a colour only if it was
            // body when a colour button was pressed.
            GameObject.Find("car-3-upper").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("small-jeep-1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lets drive the car").gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("car-3-tyre").GetComponent<Animator>().enabled = true;
            GameObject.Find("car-3-tyre (1)").GetComponent<Animator>().enabled = true;
            hide_1.SetActive(false); hide_2.SetActive(false); hide_3.SetActive(false); bg_2.SetActive(true); hide_5.SetActive(false); allbackgroundfalse(); SetBackground();
            hide_6.SetActive(false);

            yield return new WaitForSeconds(1f);
            GameObject.Find("look").GetComponent<Animator>().enabled = true;
            GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = true;
        }

        if (c1 == 3)
        {
            GameObject.Find("look").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lets drive the car").gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("car-4-tyre").GetComponent<Animator>().enabled = true;
            GameObject.Find("car-4-tyre (1)").GetComponent<Animator>().enabled = true;
            hide_1.SetActive(false); hide_2.SetActive(false); hide_3.SetActive(false); bg_3.SetActive(true); allbackgroundfalse(); SetBackground();
            hide_6.SetActive(false);

            yield return new WaitForSeconds(1f);
            GameObject.Find("look").GetComponent<Animator>().enabled = true;
            GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = true;

        }
        if (c1 == 4)
        {
            GameObject.Find("look").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lets drive the car").gameObject.GetComponent<AudioSource>().Play();

            GameObject.Find("car-8-tyre").GetComponent<Animator>().enabled = true;
            GameObject.Find("car-8-tyre (1)").GetComponent<Animator>().enabled = true;
            hide_1.SetActive(false); hide_2.SetActive(false); hide_3.SetActive(false); bg_4.SetActive(true); allbackgroundfalse(); SetBackground();
            hide_6.SetActive(false);

            yield return new WaitForSeconds(1f);
            GameObject.Find("look").GetComponent<Animator>().enabled = true;
            GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = true;

        }
        if (c1 == 5)
        {
            GameObject.Find("look").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("bg").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("lets drive the car").gameObject.GetComponent<AudioSource>().Play();

            GameObject.Find("car-7-tyre").GetComponent<Animator>().enabled = true;
            GameObject.Find("car-7-tyre (1)").GetComponent<Animator>().enabled = true;
            hide_1.SetActive(false); hide_2.SetActive(false); hide_3.SetActive(false); hide_5.SetActive(true); allbackgroundfalse(); SetBackground();
            hide_6.SetActive(false);

            yield return new WaitForSeconds(1f);
            GameObject.Find("look").GetComponent<Animator>().enabled = true;
            GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    /// <summary>
    /// Turns off every background, hide_5 included. SetBackground only activates, so callers run
    /// this first to leave just the one for Car_Selection.
    /// </summary>
    void allbackgroundfalse()
    {
        hide_5.SetActive(false); bg_2.SetActive(false); bg_3.SetActive(false); bg_4.SetActive(false);
    }

    /// <summary>
    /// Maps Car_Selection 0, 1, 2 and 3 to hide_5, bg_2, bg_3 and bg_4; any other value activates
    /// nothing. It never deactivates, so calling it alone can leave two backgrounds on.
    /// </summary>
    public void SetBackground()
    {
        if (GameManager.Instance.Car_Selection == 0)
        {
            hide_5.SetActive(true);
        }
        if (GameManager.Instance.Car_Selection == 1)
        {
            bg_2.SetActive(true);
        }
        if (GameManager.Instance.Car_Selection == 2)
        {
            bg_3.SetActive(true);
        }
        if (GameManager.Instance.Car_Selection == 3)
        {
            bg_4.SetActive(true);
        }
    }

    /// <summary>
    /// Requests an ad, hides and disables Home, plays the Hit_03 burst and loads the Start scene by
    /// name. That name must be in the build's scene list for LoadScene to find it.
    /// </summary>
    public void Home_Button()
    {
        renrevel.ShowUnityAd();

        GameObject.Find("Home-Icon").gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Home-Icon").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        SceneManager.LoadScene("Start");
    }
}
