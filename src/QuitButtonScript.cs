/// <summary>
/// Quits the game session: back to the login screen.
/// </summary>
public class QuitButtonScript
{
    public static void Quit()
    {
        Global.goToLogin();
    }
}
