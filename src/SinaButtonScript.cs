using UnityEngine;

public class SinaButtonScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    { 
    }

    /// <summary>
    /// NGUI click message that starts the Sina Weibo login through the plugin.
    /// </summary>
    void OnClick()
    {
        SinaWeiboPlugin.login();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
