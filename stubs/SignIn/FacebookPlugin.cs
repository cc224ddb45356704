// Stand-in for the Facebook sign-in plug-in: signs in the local user and sends onFacebookLogin(token) to the
// "LoginSceneManager" object (see LocalSignIn).
public static class FacebookPlugin
{
    public static void login() { LocalSignIn.Login("Facebook"); }
}
