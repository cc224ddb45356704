using System.Collections;

/// <summary>
/// The hall's activity, from the config: its item "activity" is a JSON object {info, receiveName}
/// (the text of the activity and the label of its button); without it there is none.
/// </summary>
public static class ActivityManager
{
    public static HallActiveButtPanel.ActiveButtInfo activity;

    public static void CheckForActivity(Hashtable configs)
    {
        activity = null;
        Hashtable data = MiniJSON.jsonDecode(System.Convert.ToString(configs["activity"])) as Hashtable;
        if (data == null)
            return;
        activity = new HallActiveButtPanel.ActiveButtInfo();
        activity.info = System.Convert.ToString(data["info"]);
        activity.receiveName = System.Convert.ToString(data["receiveName"]);
    }
}
