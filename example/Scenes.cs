// The scene builders the host registers: each makes only the roots that code finds by name and adds
// their main scripts; the rest comes from the engine stand-in's placeholders.
using UnityEngine;

static class Scenes
{
    public const string First = "Login";

    public static void Register()
    {
        Engine.RegisterScene("Login", () => { });
    }
}
