// Shared by the sign-in stand-ins (FacebookPlugin, QQPlugin, SinaWeiboPlugin): the services are not
// rebuilt, so each signs in one local user and hands its access token back the way a native plug-in
// does, as a message to the "LoginSceneManager" object: on<Service>Login(token).
using UnityEngine;

static class LocalSignIn
{
    public const string User = "localuser";

    public static void Login(string service)
    {
        string token = service.ToLowerInvariant() + "-" + User;
        GameObject receiver = GameObject.Find("LoginSceneManager");
        if (receiver == null) Debug.LogWarning(service + " sign-in: no LoginSceneManager to take the token");
        else receiver.SendMessage("on" + service + "Login", token, SendMessageOptions.DontRequireReceiver);
    }
}
