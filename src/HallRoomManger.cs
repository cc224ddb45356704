/*
 * Hall room manager, reachable through the static intance while it exists. On Start it builds
 * three rows of four room buttons, for blackjack, baccarat and roulette, and passes each a tier
 * from 1 to 4. It also holds the blackjack and bast entry checks that lead into a game and picks a
 * quick-start room by the player's gold.
 */
using UnityEngine;
using System.Collections;
using obtarix.framework.data.binding;
using System.Collections.Generic;
using Cyrador.Game;


public class HallRoomManger : MonoBehaviour {
	
	public GameObject EnterRoomLoading;
	public  Transform BJRoomButtsPanel;
    public Transform BaccRoomButtsPanel;
    public Transform RouRoomButtsPanel;

	public GameObject hallroomItem;//房间按钮预制
    public GameObject hallBjRoomItem;//BJ房间按钮预制
    public GameObject hallRouRoomItem;//轮盘房间按钮预制

    /// <summary>
    /// Zero-based room index chosen for baccarat or roulette, set by the room buttons.
    /// </summary>
    public int CurrRoomType = -1;//房间类型

	public static HallRoomManger intance = null;


    /// <summary>
    /// Static, so the bast flag and room index outlive this object; Start resets the flag.
    /// </summary>
    public static Hashtable BastRoomHash = DataUtil.Hash("isBastRoom", false, "roomidx", 0);
    
	void Awake()
	{
		intance = this;
	}

	// Use this for initialization
	void Start () {
		BastRoomHash["isBastRoom"] = false;
		StartRoomData();
	}

    void StartRoomData()
    {
        // Retries after a delay until the base prefab is assigned, then builds all rows.
        if (hallroomItem == null)
        {
            FrameDelayCall.Add(delegate
            {
                StartRoomData();
            }, 200);
            return;
        }
        // Blackjack and roulette fall back to the base prefab when they have none of their own.
        if (hallBjRoomItem == null)
        {
            hallBjRoomItem = hallroomItem;
        }
        if (hallRouRoomItem == null)
        {
            hallRouRoomItem = hallroomItem;
        }
        int BJ_xPos = -400;
        int Bacc_xPos = -400;
        int Rou_xPos = -400;
        // Tiers 1 to 4 sit at x = -400, -140, 120 and 380, each 260 apart.
        for (int i = 1; i < 5; i++)
        {
            GameObject obj = Instantiate(hallBjRoomItem);
            obj.transform.SetParent(BJRoomButtsPanel);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(BJ_xPos, 0, 0);
            BJ_xPos += 260;
            obj.GetComponent<HallRoomItem>().setRoomInfo(HallRoomItem.GAMETYPE.blackjack, i);
        }
        for (int i = 1; i < 5; i++)
        {
            GameObject obj = Instantiate(hallroomItem);
            obj.transform.SetParent(BaccRoomButtsPanel);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(Bacc_xPos, 0, 0);
            Bacc_xPos += 260;
            obj.GetComponent<HallRoomItem>().setRoomInfo(HallRoomItem.GAMETYPE.baccarat, i);
        }
        for (int i = 1; i < 5; i++)
        {
            GameObject obj = Instantiate(hallRouRoomItem);
            obj.transform.SetParent(RouRoomButtsPanel);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(Rou_xPos, 0, 0);
            Rou_xPos += 260;
            obj.GetComponent<HallRoomItem>().setRoomInfo(HallRoomItem.GAMETYPE.Roulett, i);
        }
    }



	public void OnRoomClick(int currentIndex){
        if (TabelInfoScript.canEnter(currentIndex))
        {
            GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
            RoomData.selectRoom(currentIndex);

            // Only after a room is selected does the game load.
            Global.goToGame();
        }
        else
        {
            FPAlertDialog.showDialog(gameObject, null,
                FPAlertDialog.AlertStyle.Message, LangPack.getLang("yourchiplow", ""), true);
        }
    }

    /// <summary>
    /// A maxBringChip of 0 means no upper bound. With minBringChip 1000 and 5000 chips, a max of 0
    /// returns true, a max of 2000 false.
    /// </summary>
    public bool canEnter(int index)
    {
        if(HallInfo.instance.roomlist[index].maxBringChip == 0 && HallInfo.instance.player.chip >= HallInfo.instance.roomlist[index].minBringChip){
            return true;
        }
        else if(HallInfo.instance.player.chip >= HallInfo.instance.roomlist[index].minBringChip
            && HallInfo.instance.player.chip <= HallInfo.instance.roomlist[index].maxBringChip){
            return true;
        }
        return false;
    }
    /**
	 * @brief  点击进入对战
	 */
    public void OnBastRoomClick(int currentIndex, int roomidx)
    {
        print("index" + currentIndex);
        if (TabelInfoScript.canBastEnter(currentIndex))
        {
            GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
            RoomData.BastChatInfo(currentIndex);
            // Stores the bast flag and room index in the static hash before the game loads.
            BastRoomHash["isBastRoom"] = true;
            BastRoomHash["roomidx"] = roomidx;
            Global.goToBastGame();
        }
        else
        {
            FPAlertDialog.showDialog(intance.gameObject, null,
                FPAlertDialog.AlertStyle.Message, LangPack.getLang("bastGoldlow", ""), false);
        }
    }
	
    /// <summary>
    /// 获得快速开始推荐的场次
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
	public int GetQuickStartRoomType(List<RoomInfo> list)
	{
		// Returns the first room whose minBringChip the player's gold meets, or -1 if none. The
		// result depends on list order: with minimums [10000, 1000] and 5000 gold it returns 1.
		long chip = HallInfo.instance.player.golds;
		int index = -1;

        for (int i = 0; i < list.Count; ++i)
	    {
            int bringchip = list[i].minBringChip;
            if (chip >= bringchip)
            {
                index = i;
	        	break;
            }
	    }

		return index;
	}

	void OnDestroy()
	{
		// Clears the static reference so nothing calls into a destroyed manager.
		intance = null;
	}

}
