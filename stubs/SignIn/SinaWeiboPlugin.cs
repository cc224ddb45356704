// Stand-in for the SinaWeibo sign-in plug-in: signs in the local user and sends onSinaWeiboLogin(token) to the
// "LoginSceneManager" object (see LocalSignIn).
public static class SinaWeiboPlugin
{
    public static void login() { LocalSignIn.Login("SinaWeibo"); }
}
