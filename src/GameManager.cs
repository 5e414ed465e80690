/// <summary>
/// The car chosen on the start screen (0 to 3), kept across scenes; both scene managers read it.
/// </summary>
public class GameManager
{
    public static GameManager Instance = new GameManager();
    public int Car_Selection;
}
