using UnityEngine;

/// <summary>
/// The Cyrador account form, on its login or its register view.
/// </summary>
public class CyradorRegLoginManager : MonoBehaviour
{
    public enum formType
    {
        Login,
        Register
    }

    /// <summary>
    /// The access token of a Cyrador account login; empty without one.
    /// </summary>
    public static string cyradorAccess_token = string.Empty;

    /// <summary>
    /// Set once a Cyrador account was made on this device.
    /// </summary>
    public static bool isCyradorAcccountCreate;

    public GameObject loginForm;
    public GameObject registerForm;

    public formType DisplayType
    {
        set
        {
            loginForm.SetActive(value == formType.Login);
            registerForm.SetActive(value == formType.Register);
        }
    }

    /// <summary>
    /// Opens the form from a scene that has none (the hall): made from its prefab over the canvas.
    /// </summary>
    public static void GoLoginReg(formType type)
    {
        GameObject form = FPanelHelper.CloneObj(GameObject.Find("Canvas").transform, "CyradorRegLoginPanel");
        form.GetComponent<CyradorRegLoginManager>().DisplayType = type;
        form.GetComponent<PositionTween>().SetPositon();
    }
}
