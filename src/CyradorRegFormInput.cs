/*
 * Holds a registration form field's label and its input box for other scripts.
 */
using UnityEngine;


public class CyradorRegFormInput : MonoBehaviour {
    public UISysFontLabel text;
    public UIInput input;
}
