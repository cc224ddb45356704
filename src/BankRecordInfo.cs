using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the bank's history: its number, deposit or withdrawal, the chips and the date.
/// </summary>
public class BankRecordInfo : MonoBehaviour
{
    public class bankInfo
    {
        /// <summary>
        /// The server's bank_type: 1 for a deposit, anything else a withdrawal.
        /// </summary>
        public int bankType;
        public string chip;
        public string daytime;
        public int flag;
    }

    public Text flagTxt;
    public Text typeTxt;
    public Text chipTxt;
    public Text timeTxt;

    bankInfo record;

    public bankInfo bankRecord
    {
        get { return record; }
        set
        {
            record = value;
            flagTxt.text = value.flag.ToString();
            typeTxt.text = Localization.instance.Get(value.bankType == 1 ? "bank_save" : "bank_get");
            chipTxt.text = value.chip;
            timeTxt.text = value.daytime;
        }
    }
}
