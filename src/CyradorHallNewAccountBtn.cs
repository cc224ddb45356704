/*
 * Sets up a hall button that opens the Cyrador login or registration form of its chosen type when
 * clicked. A Register button removes itself and shows getMoney once an account exists or the
 * player is not a guest.
 */
using UnityEngine;

public class CyradorHallNewAccountBtn : MonoBehaviour
{
    public CyradorRegLoginManager.formType loginType = CyradorRegLoginManager.formType.Register;
    public GameObject getMoney;

    public static GameObject current = null;
    

    // Use this for initialization
    void Awake()
    {
        // The static slot takes the latest button that woke up, even if it is then destroyed.
        current = this.gameObject;

        if (CyradorRegLoginManager.isCyradorAcccountCreate || UserData.loginType != UserData.LoginType.GUEST)
        {
            if (loginType == CyradorRegLoginManager.formType.Register)
            {
                Destroy(current);
                getMoney.SetActive(true);
            }
        }

    }

    public void OnClick()
    {
        CyradorRegLoginManager.GoLoginReg(loginType);
    }

}
