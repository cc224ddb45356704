/*
 * Runs a VIP panel with a normal tab and a senior tab, plus a button that claims the VIP rebate.
 * Start wires the buttons, fills both tip texts and selects the normal tab. The claim button
 * checks the HallInfo player's two VIP levels and, if either is above zero, sends a bonus request.
 * The reply adds the bonus to the player's gold, reloads user info and shows a result dialog. load
 * and handlerid track the pending request, so deletLoading can tear it down.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FpBase_vipInfo :MonoBehaviour {
    public EventTriggerListener vipButt;
    public EventTriggerListener SeniorButt;
    public Text vipTipText;
    public Text SeniorVipTipText;
    public Text rebitChipNum;
    public EventTriggerListener receiveButt;
    public EventTriggerListener OpenVipTypeButt;
    private GameObject load ;
    private int handlerid;

    /// <summary>
    /// Static handle to the most recently awakened instance; each Awake overwrites it.
    /// </summary>
    public static FpBase_vipInfo intance = null; 
    void Awake()
    {
        intance = this;
    }

	void Start () {
        receiveButt.onClick += requirePrize;
        OpenVipTypeButt.onClick +=requireVIPType ;
        vipButt.onClick += listener;
        SeniorButt.onClick += listener;
        SeniorVipTipText.text = Localization.instance.Get("SeniorVipLabel1");
        vipTipText.text = Localization.instance.Get("VipLabel1");

        vipTipText.GetComponent<TextWidth>().refashGridHight();
        SeniorVipTipText.GetComponent<TextWidth>().refashGridHight();

        // Selecting the normal tab here also plays the tap sound once at start, because listener
        // always calls SoundsManager.Tap.
        listener(vipButt.gameObject);
        // The rebate amount comes from FPBaseValueDriver's player, not HallInfo. It keeps its
        // scene text when no driver exists.
        if (FPBaseValueDriver.intance)
        {
            rebitChipNum.text = NumberUtil.formatAddDou(FPBaseValueDriver.intance.player.vipbonus); 
        }
	}


    void OnDestroy()
    {
        receiveButt.onClick -= requirePrize;
        OpenVipTypeButt.onClick -= requireVIPType;
        vipButt.onClick -= listener;
        SeniorButt.onClick -= listener;
    }

    /// <summary>
    /// Looks up direct children named Image and Text, and skips either part when that child is
    /// missing. Image is shown or hidden, and Text takes the given color.
    /// </summary>
    void changeButtUI(Transform trans,bool isShow,Color color)
    {
        if (trans.FindChild("Image"))
        {
            GameObject flagObj = trans.FindChild("Image").gameObject;
            flagObj.SetActive(isShow);
        }

        if (trans.FindChild("Text"))
        {
            Text text = trans.FindChild("Text").GetComponent<Text>();
            text.color = color;
        }
    }

    void listener(GameObject obj)
    {
        SoundsManager.Tap();
        // Each tab shows its own tip text's container two levels up and hides the other one. A
        // name that matches no case only plays the sound.
        switch (obj.name)
        {
            case "vipButt":
                SeniorVipTipText.transform.parent.parent.gameObject.SetActive(false);
                vipTipText.transform.parent.parent.gameObject.SetActive(true);
                changeButtUI(obj.transform, true, Color.white);
                changeButtUI(SeniorButt.transform, false, Color.grey);

                break;
            case "seniorVipButt":
                SeniorVipTipText.transform.parent.parent.gameObject.SetActive(true);
                vipTipText.transform.parent.parent.gameObject.SetActive(false);
                changeButtUI(obj.transform, true, Color.white);
                changeButtUI(vipButt.transform, false, Color.grey);

                break;
        }
    }

    void requirePrize(GameObject obj)
    {
        SoundsManager.Tap();
        // A player may claim if either VIP level is above zero; otherwise the localized vipRebate
        // warning is shown and no request is sent.
        if (Cyrador.Game.HallInfo.instance.player.vip>0||Cyrador.Game.HallInfo.instance.player.seniorVip>0)
        {
            string url = Configs.HttpServerUrl + "/main/match.php?cmd=vipbonus&sk=" + UserData.sessionKey;
            Debug.LogError("rate vip url=" + Configs.HttpServerUrl + "/main/match.php?cmd=vipbonus");
            handlerid = BGHttpRequest.simpleRequest(rebateCallback, BGHttpRequest.RequestType.TEXT, url, false, false);
            load = FPAlertDialog.showloading(this.transform, Vector3.zero);
            return;
        }
        else
        {
            string msg = Localization.instance.Get("vipRebate");
            FPAlertDialog.showDialog(gameObject,null,FPAlertDialog.AlertStyle.Warnning,msg,true);
            return;
        }
    }

    void requireVIPType(GameObject obj)
    {
          
    }


    /// <summary>
    /// A null reply only removes the loading state. On success (result 0), the bonus is added to
    /// the local gold total and inserted into the rebate_success message through string.Format. Any
    /// other result shows the server's msg as a warning. A reply that doesn't decode to a Hashtable
    /// is ignored.
    /// </summary>
    void rebateCallback(object data)
    {
        if (data == null)
        {
            deletLoading();
            return;
        }

        deletLoading();
        string responseText = data.ToString(); 

        if (!string.IsNullOrEmpty(responseText))
        {
            Destroy(load);
            load = null;

            Hashtable json = MiniJSON.jsonDecode(responseText) as Hashtable;
            if (json != null)
            {
                int status = System.Convert.ToInt32(json["result"]);
                if (status == 0)
                {
                    Global.reloadUserInfo();
                    int rebateNum = System.Convert.ToInt32(json["bonus"]);
                    string msg = string.Format(Localization.instance.Get("rebate_success"),rebateNum);
                    Cyrador.Game.HallInfo.instance.player.golds += rebateNum;
                    FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, msg, true);
                }
                else
                {
                    string msg = System.Convert.ToString(json["msg"]);
                    FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, msg, true);
                }
            }
        }
    }



    /// <summary>
    /// Removes the overlay and cancels the request in handlerid if that id is positive, resetting
    /// both fields.
    /// </summary>
    public void deletLoading()
    {
        if (load != null)
        {
            DestroyImmediate(load);
            load = null;
        }
        if (handlerid > 0)
        {
            BGHttpRequest.cancelRequest(handlerid);
            handlerid = 0;
        }
    }

}
