/*
 * Opens the Cyrador login panel when the attached button is clicked and sets the form to Login. It
 * then calls the panel's PositionTween. The click handler is added in Start and removed in
 * OnDestroy.
 */
using UnityEngine;


public class GuestButtonScript : MonoBehaviour
{

    public CyradorRegLoginManager LoginByCyrador;

    // Use this for initialization
    void Start()
    {

        // The EventTriggerListener must be on the same object, both here and when unsubscribing in
        // OnDestroy.
        GetComponent<EventTriggerListener>().onClick += listener;

        FPanelHelper.ButtEnlargeAnim(
            this.gameObject,
            new Vector3(0.95f, 0.95f, 0.95f),
            0.07f
            );


    }

    void OnDestroy()
    {
        GetComponent<EventTriggerListener>().onClick -= listener;
    }

    void listener(GameObject obj)
    {
        GoToLogin();
    }

    void GoToLogin()
    {
        LoginByCyrador.gameObject.SetActive(true);
        string loginEmail = PlayerPrefs.GetString("loginEmail", "");
        string loginPass = PlayerPrefs.GetString("loginPass", "");

        // Each branch sets Login, so saved email and password or a stored access token do not
        // change the form shown.
        if (!string.IsNullOrEmpty(loginEmail) && (!string.IsNullOrEmpty(loginPass)))
        {
            LoginByCyrador.DisplayType = CyradorRegLoginManager.formType.Login;
        }
        else if (!string.IsNullOrEmpty(CyradorRegLoginManager.cyradorAccess_token))
        {
            LoginByCyrador.DisplayType = CyradorRegLoginManager.formType.Login;
        }
        else
        {
            LoginByCyrador.DisplayType = CyradorRegLoginManager.formType.Login;
        }

        // The tween is read from the panel object activated above.
        LoginByCyrador.GetComponent<PositionTween>().SetPositon();
    }

    void ShowNonNetWork(GameObject obj)
    {

    }



}
