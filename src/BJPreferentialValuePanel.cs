/*
 * Two-offer purchase panel. setInfo fills each offer's chips and discount tip from a hashtable. It
 * attaches the matching shop item to each buy button, writes the chip amounts into the PayPal
 * items, and starts a countdown against the hall's systime. When the countdown ends, or the
 * background is clicked with no time left, the panel clears the reference held by the game scene
 * or hall and destroys itself. A click with time left hides the panel and shows the small
 * countdown button, which can reopen it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

public class BJPreferentialValuePanel : MonoBehaviour
{

    public GameObject boxImage;             // 背景图片

    public GameObject buyButt_1;            // 招财
    public GameObject buyButt_2;            // 进宝
    public Text chipValue_1;                // 招财筹码
    public Text chipValue_2;                // 进宝筹码

    public Text priceValue_1;                // 招财的价格
    public Text priceValue_2;                // 进宝的价格

    public Text tipTxt_1;                   // 招财提示信息
    public Text tipTxt_2;                   // 进宝提示信息

    public Text timeTxt;                    // 时间

    int lasttime;       // 最后倒计时时间
    int totaltime;      // 倒计时间
    public int CountdownTime;
    private void Start()
    {
        UUIEventListener.Get(boxImage).onClick += listener;
    }


    public void setInfo(int _countdown, Hashtable hash1, Hashtable hash2)
    {
        long chip_1 = 0;
        long chip_2 = 0;
        // A null table leaves that offer's texts untouched and its chip amount at 0; the 0 is
        // still written into the buy data below.
        if (hash1 != null)
        {
            chip_1 = Convert.ToInt64(hash1["all_golds"]);
            chipValue_1.text = NumberUtil.formatAddDou(chip_1.ToString());  //设置筹码
            // rate is read as a string and placed into the localized preferTip format.
            string   rate1 = Convert.ToString(hash1["rate"]);       // 获取折扣,显示价值
            tipTxt_1.text = "(" + string.Format(Localization.instance.Get("preferTip"), rate1) + ")";

        }

        if (hash2 != null)
        {
            chip_2 = Convert.ToInt64(hash2["all_golds"]);
            chipValue_2.text = NumberUtil.formatAddDou(chip_2.ToString());  //设置筹码
            string   rate2 = Convert.ToString(hash2["rate"]);       // 获取折扣,显示价值
            tipTxt_2.text = "(" + string.Format(Localization.instance.Get("preferTip") , rate2) + ")";

        }

        // 给购买按钮增加数据
        ArrayList shopChips = FPanelData.shopChipsItems;
        // Shop items are matched by their bankrupt field: 1 goes to the first button and 2 to the
        // second. The matched item's golds are overwritten with the chip amount from the tables.
        // If several items share a value, the last one wins.
        for (int i = 0; i < shopChips.Count; i++){
            FPPayItem item = (FPPayItem)shopChips[i];
            if (item.bankrupt == 1)
            {
                HallShopItem hsi = buyButt_1.GetComponent<HallShopItem>();
                priceValue_1.text = item.symbol + item.money;                   // 设置价格
                hsi.fpPayItem = item;
                hsi.fpPayItem.golds = chip_1.ToString();                        // 设置筹码
            }
            else if(item.bankrupt == 2)
            {
                HallShopItem hsi = buyButt_2.GetComponent<HallShopItem>();

                priceValue_2.text = item.symbol + item.money ;                  // 设置价格
                hsi.fpPayItem = item;
                hsi.fpPayItem.golds = chip_2.ToString();                        // 设置筹码
            }
        }
        ((FPPayItem)FPanelData.PayPalChipsItems[0]).golds = chip_1.ToString();
        ((FPPayItem)FPanelData.PayPalChipsItems[1]).golds = chip_2.ToString();

        if (_countdown > 0)
        {
            CancelInvoke();
            // CountdownTime keeps the end time so the countdown button can be started on the same
            // deadline after this panel is hidden.
            CountdownTime = _countdown;
            totaltime = _countdown;
            InvokeRepeating("countdown", 0, 1);
        }
        else
        {
            // With no countdown, lasttime stays 0, so a background click destroys the panel.
            timeTxt.text = string .Empty;
        }
    }

    void countdown()
    {
        // Same deadline arithmetic as the countdown button: the end time minus the current
        // systime.
        lasttime = totaltime - Cyrador.Game.HallInfo.instance.systime;
        if (lasttime <= 0)
        {
            CancelInvoke();
            if (Global.isInGame())
            {
                // Clears the holder's reference before Destroy, so later checks against null skip
                // the panel.
                BJGameSceneManager.intance.PreferValuePanel = null;
                
            }
            else if (Global.isInHall())
            {
                HallFloatChatMsg.intance.PreferValuePanel = null;
            }
            Destroy(gameObject);
        }
        else
        {
            updateTimeShow();
        }
    }

    void updateTimeShow()
    {
        if (lasttime > 0)
        {
            if (lasttime > 3600)
            {
                timeTxt.text = "" + lasttime / 60 / 60 + ":" + (lasttime / 60 % 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
            else
            {
                timeTxt.text = "" + (lasttime / 60).ToString("00") + ":" + (lasttime % 60).ToString("00");
            }
        }
    }

    void listener(GameObject obj)
    {
        // The switch matches GameObject names, so the background must be named exactly "boxImage"
        // to react. The buy button cases do nothing.
        switch (obj.name)
        {
            case "boxImage":
                if (lasttime > 0)
                {
                    if (Global.isInGame())
                    {
                        BJGameSceneManager.intance.PreferChipButt.SetActive(true);
                        BJGameSceneManager.intance.PreferChipButt.GetComponent<BJPreferChipInfo>().setCountTimeInfo(CountdownTime);
                        
                    }
                    else if (Global.isInHall())
                    {
                        // In the hall the button is located by its full scene path; if that path
                        // changes, Find returns null and the button is skipped.
                        GameObject preferChipButt = GameObject.Find("SCGUI/HallPanel/Hall_bottomPanel(Clone)/Hall_bottomContralPanel/bottomPanel1/shouchongButt");
                        if (preferChipButt != null)
                        {
                            preferChipButt.SetActive(true);
                            preferChipButt.GetComponent<BJPreferChipInfo>().setCountTimeInfo(CountdownTime);
                        }
                    }
                    // Only deactivated, not destroyed, so the countdown button can reopen it
                    // through the kept reference.
                    gameObject.SetActive(false);
                }
                else
                {
                    if (Global.isInGame())
                    {
                        BJGameSceneManager.intance.PreferValuePanel = null;
                    }
                    else if (Global.isInHall())
                    {
                        HallFloatChatMsg.intance.PreferValuePanel = null;
                    }
                    Destroy(gameObject);
                }
                break;
            case "buyChipButt_1":
                break;
            case "buyChipButt_2":
                break;
        }
    }
    
}
