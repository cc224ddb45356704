/*
 * Drives a bank panel. On start it requests the player's bank state, then builds a list of record
 * rows from the reply. The deposit and withdraw buttons check the typed amount and send the
 * matching request. Both replies go through one shared callback, which refreshes the shown
 * balance, the bank and gold values on the HallInfo player, and the record list, then broadcasts a
 * player-info reset. The load field holds the current loading overlay. Record rows are found again
 * through their BankRecordInfo component, so each rebuild first destroys the old rows.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FpBase_bankInfo : MonoBehaviour {
    public Text bankerChip;                  //银行金额
    public Transform recordParent;           //记录实例化父物体
    public InputField inputChip;             //输入框
    public EventTriggerListener InButt;      //存  按钮
    public EventTriggerListener OutButt;     //取按钮
    public Text tipTxt;                      //提示文本
    public GameObject Panel;
    public GameObject bankpanel;
    public GameObject nobankPanel;
    public GameObject openbankButt;
    private GameObject load;
    private int handlerid;

    /// <summary>
    /// Static handle to the most recently awakened panel; each Awake overwrites it, so with two
    /// panels alive only the later one is reachable here.
    /// </summary>
    public static FpBase_bankInfo intance = null;
    void Awake()
    {
        intance = this;
        // Handlers are attached in Awake and detached in OnDestroy, so both listeners live exactly
        // as long as this object.
        InButt.onClick += InChipUrl;
        OutButt.onClick += OutChipUrl;
    }

    void OnDestroy()
    {
        InButt.onClick -= InChipUrl;
        OutButt.onClick -= OutChipUrl;
    }

    void Start()
    {
        // The content panel stays hidden until the first bank reply arrives; bankCallBack turns it
        // on for both success and failure replies.
        Panel.SetActive(false);
        bankerUrl();
    }

    void openbankClick(GameObject obj)
    {

    }

    void bankerUrl()
    {
        // Sends the init request and keeps the loading overlay in load so that bankCallBack can
        // remove it when the reply comes back.
        string url = Configs.HttpServerUrl + "/main/bank.php?ac=init&sessionKey=" + UserData.sessionKey;
        // The logged text leaves out the session key that the real request carries.
        Debug.LogError("Guest Http bank URL:" + Configs.HttpServerUrl + "/main/bank.php?ac=init");
        BGHttpRequest.simpleRequest(bankCallBack, BGHttpRequest.RequestType.TEXT, url, false, false);
        load = FPAlertDialog.showloading(this.transform, Vector3.zero);
    }

    /// <summary>
    /// Passed as the retry callback of the deposit loading overlay, so a retry reloads the whole
    /// bank state rather than resending the deposit.
    /// </summary>
    void replayBankUrl(GameObject obj)
    {
        bankerUrl();
    }

    /// <summary>
    /// A null (failed) reply only takes the loading overlay down.
    /// </summary>
    void bankCallBack(object data)
    {
        if (data == null)
        {
            deletLoading();
            return;
        }

        deletLoading();
        string responseText = data.ToString();
        System.Collections.Hashtable json = (System.Collections.Hashtable)MiniJSON.jsonDecode(responseText);
        // A ret of 0 means success; any other value shows msg as a warning and switches to the
        // no-bank view. msg stays empty if the reply has none.
        int success = int.Parse(json["ret"].ToString());
        string msg = string.Empty;
        if (json.ContainsKey("msg"))
        {
            msg = json["msg"].ToString();

        }
        Panel.SetActive(true);

        if (success == 0)
        {
            tipTxt.enabled = false;
            if (json.ContainsKey("bank"))   //存款金额
            {
                // The balance is shown formatted by NumberUtil, but it is stored as a raw long on
                // the shared HallInfo player.
                bankerChip.text = NumberUtil.formatAddDou(json["bank"].ToString());
                Cyrador.Game.HallInfo.instance.player.bank = System.Convert.ToInt64(json["bank"]);
            }


            System.Collections.ArrayList bankMsg = json["log"] as System.Collections.ArrayList;
            // Rows stack downward from y = 0 in steps of 45 units, so the third record (i = 2)
            // sits at y = -90.
            float distanceY = 0;
            // Old rows are cleared before the null check, so a success reply without a log list
            // leaves the list empty.
            DestroyAllchildObj();

            // Returning here also skips the panel switch below, so the bank and no-bank panels
            // keep whatever state they had.
            if (bankMsg == null)
                return;
            for (int i = 0; i < bankMsg.Count; i++)
            {
                System.Collections.Hashtable bankInfo = (System.Collections.Hashtable)bankMsg[i];

                // Each row is a fresh copy of the bankRecord prefab loaded from Resources,
                // parented under recordParent at unit scale.
                GameObject row = Instantiate(Resources.Load("bankRecord")) as GameObject;
                row.transform.parent = recordParent;
                row.transform.localScale = Vector3.one;
                row.transform.localPosition = new Vector3(0, distanceY, 0);

                BankRecordInfo.bankInfo bank = new BankRecordInfo.bankInfo();

                bank.bankType = Convert.ToInt32(bankInfo["bank_type"]);
                bank.chip = NumberUtil.formatAddDou(Convert.ToString(bankInfo["golds"]));
                bank.daytime = Convert.ToString(bankInfo["created"]);
                // flag is the 1-based position of the record in the log; for example, the first
                // entry gets 1.
                bank.flag = i + 1;
                row.GetComponent<BankRecordInfo>().bankRecord = bank;

                distanceY -= 45;
            }

            nobankPanel.SetActive(false);
            bankpanel.SetActive(true);
        }
        else
        {
            tipTxt.enabled = true;
            nobankPanel.SetActive(true);
            bankpanel.SetActive(false);
            FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, msg, true);
        }
    }

    /// <summary>
    /// Withdraw handler. An empty field shows an info message and a non-number shows a warning.
    /// Otherwise the withdrawal (ac=get) is sent with the raw typed text as the amount.
    /// </summary>
    void OutChipUrl(GameObject obj)
    {

        SoundsManager.Tap();
        string money = inputChip.text;
        if (!string.IsNullOrEmpty(money))
        {
            if (FPComTools.IsNumber(money))
            {
                string url = Configs.HttpServerUrl + "/main/bank.php?ac=get&sessionKey=" + UserData.sessionKey + "&amount=" + money;
                int handlerid = BGHttpRequest.simpleRequest(OutOrInChipCallback, BGHttpRequest.RequestType.TEXT, url, false, false);
                string networkError = Localization.instance.Get("NetworkAnomaly1");
                // The overlay is tied to the request id and shows the localized network error
                // text, with no retry callback.
                load = FPAlertDialog.showloading(this.transform, Vector2.zero, null, networkError, true, handlerid, true);
            }
            else
            {
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, Localization.instance.Get("input_integer"), true);
            }
        }
        else
        {
            FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Message, Localization.instance.Get("input_null"), true);
        }
    }

    /// <summary>
    /// Deposit handler. It mirrors the withdraw path but uses ac=save, shows its empty-field
    /// message as a warning, and gives the overlay replayBankUrl as its retry.
    /// </summary>
    void InChipUrl(GameObject obj)
    {
        SoundsManager.Tap();
        string money = inputChip.text;
        if (!string.IsNullOrEmpty(money))
        {
            if (FPComTools.IsNumber(money))
            {
                string url = Configs.HttpServerUrl + "/main/bank.php?ac=save&sessionKey=" + UserData.sessionKey + "&amount=" + money;
                int handlerid = BGHttpRequest.simpleRequest(OutOrInChipCallback, BGHttpRequest.RequestType.TEXT, url, false, false);
                string networkError = Localization.instance.Get("NetworkAnomaly");
                load = FPAlertDialog.showloading(this.transform, Vector2.zero, replayBankUrl, networkError, true, handlerid, false);
            }
            else
            {
                FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, Localization.instance.Get("input_integer"), true);
            }
        }
        else
        {
            FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, Localization.instance.Get("input_null"), true);
        }
    }

    /// <summary>
    /// Shared reply handler for both deposits and withdrawals; it removes the overlay before
    /// parsing.
    /// </summary>
    private void OutOrInChipCallback(object data)
    {
        if (data == null)
        {
            return;
        }

        Destroy(load);
        load = null;

        string responseText = data.ToString();

        System.Collections.Hashtable json = (System.Collections.Hashtable)MiniJSON.jsonDecode(responseText);
        int success = int.Parse(json["ret"].ToString());
        string msg = string.Empty;
        if (json.ContainsKey("msg"))
        {
            msg = json["msg"].ToString();
        }

        if (success == 0)
        {
            // A successful reply clears the typed amount, so the next action starts from an empty
            // field.
            inputChip.text = string.Empty;
            if (json.ContainsKey("bank"))   //存款金额
            {
                bankerChip.text = NumberUtil.formatAddDou(json["bank"].ToString());
                Cyrador.Game.HallInfo.instance.player.bank = System.Convert.ToInt64(json["bank"]);

            }

            // golds is the amount the player holds outside the bank; it is updated only when the
            // reply carries it.
            if (json.ContainsKey("golds"))  //身上剩余金额
            {
                Cyrador.Game.HallInfo.instance.player.golds = System.Convert.ToInt64(json["golds"]);
            }


            System.Collections.ArrayList bankMsg = json["log"] as System.Collections.ArrayList;
            float distanceY = 0;
            DestroyAllchildObj();

            // Unlike bankCallBack, a missing log list does not return early here, so the broadcast
            // below still runs.
            if (bankMsg != null)
            for (int i = 0; i < bankMsg.Count; i++)
            {
                System.Collections.Hashtable bankInfo = (System.Collections.Hashtable)bankMsg[i];

                GameObject row = Instantiate(Resources.Load("bankRecord")) as GameObject;
                row.transform.parent = recordParent;
                row.transform.localScale = Vector3.one;
                row.transform.localPosition = new Vector3(0, distanceY, 0);

                BankRecordInfo.bankInfo bank = new BankRecordInfo.bankInfo();

                bank.bankType = Convert.ToInt32(bankInfo["bank_type"]);
                bank.chip = NumberUtil.formatAddDou(Convert.ToString(bankInfo["golds"]));
                bank.daytime = Convert.ToString(bankInfo["created"]);
                bank.flag = i + 1;
                row.GetComponent<BankRecordInfo>().bankRecord = bank;

                distanceY -= 45;
            }

            // Broadcast only on success, after the HallInfo bank and gold values have been
            // updated; the payload is an empty string.
            API.Broadcast("ComEvent::RESET_PLAYERINFO", string.Empty);
        }
        else
        {
            FPAlertDialog.showDialog(gameObject, null, FPAlertDialog.AlertStyle.Warnning, msg, true);
        }

    }


    //清除所有子物体
    void DestroyAllchildObj()
    {
        // Only children that carry BankRecordInfo are removed. DestroyImmediate removes them
        // within this call rather than at the end of the frame, so the rows built right after are
        // the only ones left.
        BankRecordInfo[] bankRecords = recordParent.GetComponentsInChildren<BankRecordInfo>();
        foreach (BankRecordInfo bank in bankRecords)
        {
            DestroyImmediate(bank.gameObject);
        }
    }

    /// <summary>
    /// Removes the overlay and cancels the request in handlerid if that id is positive; both fields
    /// are reset, so repeated calls do nothing.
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
