// Stand-in for the QQ sign-in plug-in: signs in the local user and sends onQQLogin(token) to the
// "LoginSceneManager" object (see LocalSignIn).
public static class QQPlugin
{
    public static void login() { LocalSignIn.Login("QQ"); }
}
