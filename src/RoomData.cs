/*
 * Decodes JSON strings from the server with MiniJSON into static lists that the rest of the game
 * shares, and keeps track of the room the player has selected. analyzeChannelInfo fills
 * HallInfo.roomlist and channelsInfo in the same order, and also fills the two dictionaries that
 * FindRoomByID reads. The baccarat and rou parsers fill only their own lists. selectRoom,
 * BastChatInfo and EnterGamblersDuelRoom use one index into both roomlist and channelsInfo. For
 * that reason they depend on analyzeChannelInfo having run and on the two lists staying aligned.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class RoomData
{
		/// <summary>
		/// RoomServiceInfo entries, rebuilt from scratch on each call to analyzeRoomServicesInfo.
		/// </summary>
		public static ArrayList roomServices = new ArrayList ();

		public static ArrayList chatServices = new ArrayList ();
        
		/// <summary>
		/// ChannelInfo entries stored at the same positions as their RoomInfo in HallInfo.roomlist.
		/// </summary>
		public static ArrayList channelsInfo = new ArrayList ();
		public static ArrayList channelsBaccInfo = new ArrayList ();
		//当前用户选择的房间
		public static ChannelInfo currentChannelInfo = null;

		//SlotMachine 私人账户筹码列表。
		public	static List<int> coinsList = new List<int> ();

	    /// <summary>
	    /// Keyed by "roomid_rid_tableid". For example, roomid "a", rid 3 and tableid 1 give the key
	    /// "a_3_1".
	    /// </summary>
	    private static readonly Dictionary <string, Cyrador.Game.RoomInfo> roomlistsort =
	            new Dictionary <string, Cyrador.Game.RoomInfo>();
	    /// <summary>
	    /// Keyed by the composite id string built in the parse methods. Online-list entries are
	    /// matched against these keys.
	    /// </summary>
	    public static readonly Dictionary <string, Cyrador.Game.RoomInfo> roomlistsort2 =
	            new Dictionary <string, Cyrador.Game.RoomInfo>();
	    
		public static Cyrador.Game.RoomInfo FindRoomByID(string roomid, int rid, int tableid)
		{
            
		    // This format must stay the same as the key built in analyzeChannelInfo, or lookups
		    // will miss.
		    string name = roomid + "_" + rid + "_" + tableid;
		    if (roomlistsort.ContainsKey(name))
		    {
		        return roomlistsort[name];
		    }
            
		    return null;
            
		}
	public static Cyrador.Game.RoomInfo FindRoomByID(string id)
	{
		if (roomlistsort2.ContainsKey(id))
		{
			return roomlistsort2 [id];
		}
		
		return null;
		
	}
	public static void analyzeRoomServicesInfo (string roomServicesInfoStr)
    {
		Debuger.log (roomServicesInfoStr);
		// Expects a JSON array. Any other input leaves list null.
		ArrayList list = MiniJSON.jsonDecode (roomServicesInfoStr) as ArrayList;
		roomServices.Clear ();
		// Each entry is parsed inside its own try block, so a bad entry is logged and skipped
		// while the others are still added. Reading port through ToString accepts either a number
		// or a numeric string.
		for (int i = 0; i<list.Count; i++) {
			Hashtable msgHT = list [i] as Hashtable;
			try
            {
				string ip = (string)msgHT ["host"];
				int port = int.Parse (msgHT ["port"].ToString ());
				// An entry with no host is not added, but it is still printed.
				if (ip != null) {
					RoomServiceInfo serviceInfo = new RoomServiceInfo (ip, port);
					roomServices.Add (serviceInfo);
				}
				MonoBehaviour.print ("----IP:" + ip + " PORT:" + port);
			} catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
				
		}
	}

	//chatServices 在老版本数据中是数组，新版本数据已经没有 request.json 解析出来类型是错误的。
	public static void analyzeChatServicesInfo (string roomServicesInfoStr)
    {

        // This parse has no try block. The port value must be a string, and the first entry that
        // fails stops the loop, keeping only the entries already added.
        ArrayList list = MiniJSON.jsonDecode (roomServicesInfoStr) as ArrayList;
		chatServices.Clear ();
		for (int i = 0; i<list.Count; i++) {
			Hashtable msgHT = list [i] as Hashtable;
			string ip = (string)msgHT ["host"];
			int port = int.Parse ((string)(msgHT ["port"]));
			if (ip != null) {
				RoomServiceInfo serviceInfo = new RoomServiceInfo (ip, port);
				chatServices.Add (serviceInfo);
			}
		}

	}
	//分析房间数据
	public static void analyzeChannelInfo (string channelStr)
    {
		ArrayList list = MiniJSON.jsonDecode (channelStr) as ArrayList;
		// An existing roomlist is reused. The lookup dictionaries are cleared only in this branch,
		// so on the first call they keep whatever they already held.
		if (Cyrador.Game.HallInfo.instance.roomlist != null) {
			Cyrador.Game.HallInfo.instance.roomlist.Clear(); 
		    roomlistsort.Clear();
		    roomlistsort2.Clear();
		} else {
			Cyrador.Game.HallInfo.instance.roomlist = new List <Cyrador.Game.RoomInfo> ();
		}
		channelsInfo.Clear ();
		//新新人场处理 begin
		for (int i = 0; i<list.Count; i++) {
			Hashtable msgHT = list [i] as Hashtable;
			ChannelInfo roomInfo = new ChannelInfo ();
			Cyrador.Game.RoomInfo tempRoomInfo = new Cyrador.Game.RoomInfo();
			tempRoomInfo.roomid = (string)msgHT["roomid"];

			// Convert.ToString accepts a null or non-string tablename. The four known tier names
			// are replaced with display names and any other non-empty name is kept as it is. An
			// empty name leaves tableName unset.
			string name = System.Convert.ToString(msgHT["tablename"]);
			if (!string.IsNullOrEmpty(name))
			{
				switch (name)
				{
				case "Beginner":
					tempRoomInfo.tableName = "Newbie";
					break;
				case "Primary":
					tempRoomInfo.tableName = "Junior";
					break;
				case "Advanced":
					tempRoomInfo.tableName = "Amateur";
					break;
				case "Master":
					tempRoomInfo.tableName = "Senior";
					break;
				default:
					tempRoomInfo.tableName = name;
					break;
				}
			}
			
			// Every room parsed here gets table 1, so the table part of both dictionary keys is
			// always 1.
			tempRoomInfo.tableid = 1;

			tempRoomInfo.onlineMaxNum = int.Parse((string)msgHT["onlineMaxNum"]);
			tempRoomInfo.maxBanker = int.Parse((string)msgHT["maxBanker"]);
			tempRoomInfo.type = int.Parse(msgHT["index"].ToString());
			tempRoomInfo.minbosscoin = int.Parse((string) msgHT["minbosscoin"]);
			//其他信息。
			//最高下注和最低下注。
			string lmchip = (string)msgHT["lmchip"];
			// lmchip has the form "low|high": "100|5000" gives LessBet 100 and MaxBet 5000. A
			// value with no '|' throws at index 1.
			tempRoomInfo.LessBet = int.Parse(lmchip.Split('|')[0]);
			tempRoomInfo.MaxBet = int.Parse(lmchip.Split('|')[1]);

			tempRoomInfo.baseChip = (string)msgHT["base"];
			tempRoomInfo.betLeast = int.Parse((string)msgHT["betLeast"]);
			tempRoomInfo.minBringChip = int.Parse((string)msgHT["minBringChip"]);
			tempRoomInfo.maxBringChip = int.Parse((string)msgHT["maxBringChip"]);
			tempRoomInfo.coinsListStr = (string)msgHT["chipset"];
			tempRoomInfo.rid = int.Parse((string)msgHT["rid"]);
			tempRoomInfo.roomtype = int.Parse((string)msgHT["roomtype"]);
			
			// prop_times is optional; when it is absent the field keeps its initial value.
			if (msgHT.ContainsKey("prop_times"))
			{
				tempRoomInfo.prop_times = Convert.ToInt32(msgHT["prop_times"]);
			}
			
			// Pads the table id so that its last two digits can be taken as a suffix: tableid 1
			// gives "001", which becomes "01".
			string hidestring = "00";
			string hide = hidestring + tempRoomInfo.tableid;
			// The int roomtype is added to a string, so each part is joined as text: roomtype 2,
			// index 1 and rid 15 give "21", then "2115", then "211501". A table id of 100 or more
			// keeps only its last two digits.
			tempRoomInfo.id = tempRoomInfo.roomtype + tempRoomInfo.type.ToString() + tempRoomInfo.rid + hide.Substring(hide.Length - 2, 2);
			MonoBehaviour.print (tempRoomInfo.tableName);
			// Called after coinsListStr has been set above.
			tempRoomInfo.handleCoinsList();
			Cyrador.Game.HallInfo.instance.roomlist.Add(tempRoomInfo);
				

			string tempIndexStrhash = tempRoomInfo.roomid + "_" + tempRoomInfo.rid + "_" + tempRoomInfo.tableid;
			// For each key, the first room wins. Later rooms with the same key stay in roomlist
			// but FindRoomByID cannot reach them.
			if (!roomlistsort.ContainsKey(tempIndexStrhash))
			{
				roomlistsort.Add(tempIndexStrhash, tempRoomInfo);
			}
			if (!roomlistsort2.ContainsKey(tempRoomInfo.id))
			{
				roomlistsort2.Add(tempRoomInfo.id, tempRoomInfo);
			}
			
			roomInfo.roomID = (string)msgHT["roomid"];
			// Stores the raw tablename, not the mapped display name given to the RoomInfo.
			roomInfo.tableName = (string)msgHT["tablename"];
			roomInfo.tabeID = 1;
			roomInfo.onlineMaxNum = int.Parse((string)msgHT["onlineMaxNum"]);
			roomInfo.maxBanker = int.Parse((string)msgHT["maxBanker"]);
			roomInfo.name = (string)msgHT["name"];
			roomInfo.index = int.Parse(msgHT["index"].ToString());
			roomInfo.roomBase = (string)msgHT["base"];
			roomInfo.betLeast = int.Parse((string)msgHT["betLeast"]);
			roomInfo.infoid = int.Parse((string)msgHT["infoid"]);
			roomInfo.minbosscoin = int.Parse((string)msgHT["minbosscoin"]);
			roomInfo.minBringChip = int.Parse((string)msgHT["minBringChip"]);
			roomInfo.maxBringChip = int.Parse((string)msgHT["maxBringChip"]);
			roomInfo.coinsListStr = (string)msgHT["chipset"];
			roomInfo.rID = int.Parse((string)msgHT["rid"]);

			//LMChip
			string lmchip1 = (string)msgHT["lmchip"];
			roomInfo.lowBet = int.Parse(lmchip1.Split('|')[0]);
			roomInfo.highBet = int.Parse(lmchip1.Split('|')[1]);

			MonoBehaviour.print ("Channel:" + roomInfo.roomID);
			// Appended in the same iteration as the RoomInfo, which keeps index i valid for both
			// lists in selectRoom.
			channelsInfo.Add (roomInfo);
		}


        
        //合并统计房间人数
		if(Cyrador.Game.HallInfo.instance.onlineListSort.Count > 0)
		{
			NChatInfo[] onlineList = new NChatInfo[Cyrador.Game.HallInfo.instance.onlineListSort.Count];
			// The values are copied into an array first, so the loop walks a fixed snapshot.
			Cyrador.Game.HallInfo.instance.onlineListSort.Values.CopyTo(onlineList, 0);
			for (int index = 0; index < onlineList.Length ; index++)
			{
				NChatInfo online = onlineList[index];
				Cyrador.Game.RoomInfo room = FindRoomByID(online.id.ToString());
				if (room != null)
				{
					// The flag marks a room whose count has already been reset in this pass, so
					// only the first matching entry sets the count back to 0 before adding.
					if (!room.onlineNumByChatUpdate)
					{
						room.onlineNumByChatUpdate = true;
						room.onlineNumStat = 0;
					}
					room.onlineNumStat++; 
				}
			}

			// Every room takes onlineNumStat as its onlineNum. A room that no entry matched keeps
			// the onlineNumStat it already had.
			for (int index = 0; index < Cyrador.Game.HallInfo.instance.roomlist.Count; index++)
			{
				Cyrador.Game.HallInfo.instance.roomlist[index].onlineNumByChatUpdate = true; 
				Cyrador.Game.HallInfo.instance.roomlist[index].onlineNum = Cyrador.Game.HallInfo.instance.roomlist[index].onlineNumStat;
			}
		}
        
		//新新人场处理 end
    }


	/// <summary>
	/// Parses the same fields as analyzeChannelInfo but sets no tableName, builds no dictionaries
	/// and adds nothing to channelsBaccInfo, which is cleared and left empty. The parsed rooms go
	/// only into baccRoomlist.
	/// </summary>
	public static void analyzeBaccChannelInfo (string channelStr)
	{
		ArrayList list = MiniJSON.jsonDecode (channelStr) as ArrayList;
		if (Cyrador.Game.HallInfo.instance.baccRoomlist != null) {
			Cyrador.Game.HallInfo.instance.baccRoomlist.Clear (); 
		} else {
			Cyrador.Game.HallInfo.instance.baccRoomlist = new List <Cyrador.Game.RoomInfo> ();
		}
		channelsBaccInfo.Clear ();
		for (int i = 0; i<list.Count; i++) {
			Hashtable msgHT = list [i] as Hashtable;
			ChannelInfo roomInfo = new ChannelInfo ();
			Cyrador.Game.RoomInfo tempRoomInfo = new Cyrador.Game.RoomInfo();
			tempRoomInfo.roomid = (string)msgHT["roomid"];

			tempRoomInfo.tableid = 1;

			tempRoomInfo.onlineMaxNum = int.Parse((string)msgHT["onlineMaxNum"]);
			tempRoomInfo.maxBanker = int.Parse((string)msgHT["maxBanker"]);
			tempRoomInfo.type = int.Parse(msgHT["index"].ToString());
			tempRoomInfo.minbosscoin = int.Parse((string) msgHT["minbosscoin"]);
			//其他信息。
			//最高下注和最低下注。
			string lmchip = (string)msgHT["lmchip"];
			tempRoomInfo.LessBet = int.Parse(lmchip.Split('|')[0]);
			tempRoomInfo.MaxBet = int.Parse(lmchip.Split('|')[1]);

			tempRoomInfo.baseChip = (string)msgHT["base"];
			tempRoomInfo.betLeast = int.Parse((string)msgHT["betLeast"]);
			tempRoomInfo.minBringChip = int.Parse((string)msgHT["minBringChip"]);
			tempRoomInfo.maxBringChip = int.Parse((string)msgHT["maxBringChip"]);
			tempRoomInfo.coinsListStr = (string)msgHT["chipset"];
			tempRoomInfo.rid = int.Parse((string)msgHT["rid"]);
			tempRoomInfo.roomtype = int.Parse((string)msgHT["roomtype"]);
			if (msgHT.ContainsKey("prop_times"))
			{
				tempRoomInfo.prop_times = Convert.ToInt32(msgHT["prop_times"]);
			}
			string hidestring = "00";
			string hide = hidestring + tempRoomInfo.tableid;
			tempRoomInfo.id = tempRoomInfo.roomtype + tempRoomInfo.type.ToString() + tempRoomInfo.rid + hide.Substring(hide.Length - 2, 2);
			tempRoomInfo.handleCoinsList();
			Cyrador.Game.HallInfo.instance.baccRoomlist.Add(tempRoomInfo);
		}
	}

    	/// <summary>
    	/// Clears rouRoomlist before decoding, takes tableName from "name", and reads in_limit and
    	/// out_limit as 64-bit values. It never sets tableid, so the id suffix comes from the
    	/// tableid the RoomInfo starts with. handleCoinsList is not called here.
    	/// </summary>
    	public static void analyzeRouChannelInfo (string channelStr)
	{
        if (Cyrador.Game.HallInfo.instance.rouRoomlist != null) {
			Cyrador.Game.HallInfo.instance.rouRoomlist.Clear ();
		} else {
			Cyrador.Game.HallInfo.instance.rouRoomlist = new List <Cyrador.Game.RoomInfo> ();
		}
        
		ArrayList list = MiniJSON.jsonDecode (channelStr) as ArrayList;
		for (int i = 0; i<list.Count; i++) {
			Hashtable msgHT = list [i] as Hashtable;
			ChannelInfo roomInfo = new ChannelInfo ();
			Cyrador.Game.RoomInfo tempRoomInfo = new Cyrador.Game.RoomInfo();
			tempRoomInfo.roomid = (string)msgHT["roomid"];
			tempRoomInfo.onlineMaxNum = int.Parse((string)msgHT["onlineMaxNum"]);
			tempRoomInfo.maxBanker = int.Parse((string)msgHT["maxBanker"]);
			tempRoomInfo.type = int.Parse(msgHT["index"].ToString());
			tempRoomInfo.minbosscoin = int.Parse((string)msgHT["minbosscoin"]);
			//最高下注和最低下注。
			string lmchip = (string)msgHT["lmchip"];
			tempRoomInfo.LessBet = int.Parse(lmchip.Split('|')[0]);
			tempRoomInfo.MaxBet = int.Parse(lmchip.Split('|')[1]);
			tempRoomInfo.tableName = (string)msgHT["name"];
			tempRoomInfo.baseChip = (string)msgHT["base"];
			tempRoomInfo.betLeast = int.Parse((string)msgHT["betLeast"]);
			tempRoomInfo.minBringChip = int.Parse((string)msgHT["minBringChip"]);
			tempRoomInfo.maxBringChip = int.Parse((string)msgHT["maxBringChip"]);
			tempRoomInfo.coinsListStr = (string)msgHT["chipset"];
			tempRoomInfo.rid = int.Parse((string)msgHT["rid"]);
			tempRoomInfo.roomtype = int.Parse((string)msgHT["roomtype"]);
            tempRoomInfo.in_limit = System.Convert.ToInt64(msgHT["in_limit"]);
			tempRoomInfo.out_limit = System.Convert.ToInt64(msgHT["out_limit"]);
			if (msgHT.ContainsKey("prop_times"))
			{
				tempRoomInfo.prop_times = Convert.ToInt32(msgHT["prop_times"]);
			}
			string hidestring = "00";
			string hide = hidestring + tempRoomInfo.tableid;
			tempRoomInfo.id = tempRoomInfo.roomtype + tempRoomInfo.type.ToString() + tempRoomInfo.rid + hide.Substring(hide.Length - 2, 2);
            
			Cyrador.Game.HallInfo.instance.rouRoomlist.Add(tempRoomInfo);
		}
	}
	
		//分析筹码列表
	public static void analyzeCoinsList (string coinsListStr)
    {
		ArrayList list = MiniJSON.jsonDecode (coinsListStr) as ArrayList;
		coinsList.Clear ();
		for (int i = 0; i<list.Count; i++) {
			 // Each element goes through ToString and then int.Parse, so [10,"50"] gives 10 and
			 // 50.
			 coinsList.Add(int.Parse(list[i].ToString()));
		}

		//末尾new出来的房间，默认不会创建筹码，这里统一对筹码数据进行解析。
		for (int i =0; i<channelsInfo.Count; i++) {
			((ChannelInfo)channelsInfo[i]).handleCoinsList();
		}
	}

    //分析拨盘数据
	public static void analyzeturnPlateList (string turnPlateStr)
    {
		 Debug.Log("turnPlateStr="+turnPlateStr);
		Hashtable msgHT = MiniJSON.jsonDecode (turnPlateStr) as Hashtable;
		// Input that is not a JSON object returns early and leaves the player data unchanged.
		if (msgHT == null) {
			return;
		}

		// Convert.ToInt32 returns 0 for a missing key's null value, so a missing turn_plate,
		// stones or room_type becomes 0.
		Cyrador.Game.HallInfo.instance.player.turn_plate = Convert.ToInt32(msgHT["turn_plate"]);
		Cyrador.Game.HallInfo.instance.player.turn_stones = Convert.ToInt32(msgHT["stones"]);
		Cyrador.Game.HallInfo.instance.player.room_type = Convert.ToInt32(msgHT["room_type"]);
		if (msgHT.ContainsKey ("roomtype"))
		{
			// A value that is not an array is stored as null. When the key is absent, an empty
			// list is stored instead.
			Cyrador.Game.HallInfo.instance.player.roomtype = msgHT["roomtype"] as ArrayList;
		}
		else
		{
			Cyrador.Game.HallInfo.instance.player.roomtype = new ArrayList ();
		}

		// True only when task is 1. A missing task converts to 0, which gives false.
		LoginSceneManager.IsTaskSever = Convert.ToInt32(msgHT["task"]) == 1;

		if (msgHT.ContainsKey ("product"))
		{
			Cyrador.Game.HallInfo.instance.player.product = msgHT["product"] as ArrayList;
		}
		else
		{
			Cyrador.Game.HallInfo.instance.player.product = new ArrayList();
		}
		// These keys are optional: when one is absent, the player field keeps its previous value.
		if (msgHT.ContainsKey ("show_agent"))
		{
			Cyrador.Game.HallInfo.instance.player.show_agent = Convert.ToInt32(msgHT["show_agent"]);
		}
		if (msgHT.ContainsKey ("first_pay_bonus"))
		{
			Cyrador.Game.HallInfo.instance.player.first_pay_bonus = Convert.ToInt32(msgHT["first_pay_bonus"]);
		}
		if (msgHT.ContainsKey("ActiveNew"))
		{
			Cyrador.Game.HallInfo.instance.player.ActiveNew = Convert.ToInt32(msgHT["ActiveNew"]);
		}
		if (msgHT.ContainsKey("activity_time"))
		{
			Cyrador.Game.HallInfo.instance.player.activity_time = new ArrayList();
			// The new list is replaced at once by the decoded value, which is null when that value
			// is not an array.
			Cyrador.Game.HallInfo.instance.player.activity_time = msgHT["activity_time"] as ArrayList;
		}
		if (msgHT.ContainsKey("game_switch"))
		{
			Cyrador.Game.HallInfo.instance.player.game_switch = new Hashtable();
			Cyrador.Game.HallInfo.instance.player.game_switch = msgHT["game_switch"] as Hashtable;
		}
		if (msgHT.ContainsKey("first_pay"))
		{
			Cyrador.Game.HallInfo.instance.player.first_pay = Convert.ToInt32(msgHT["first_pay"]);
		}
		if (msgHT.ContainsKey("second_pay"))
		{
			Cyrador.Game.HallInfo.instance.player.second_pay = Convert.ToInt32(msgHT["second_pay"]);
		}
	}
    
    //分析账户数据
	public static void analyzeTuserData (string data)
    {
		Debug.Log ("analyzeTuserData="+data);

		if (string.IsNullOrEmpty(data))
			return ;

		// Convert.ToInt32 throws on text that is not numeric. Null or empty data returns before
		// this line.
		Cyrador.Game.HallInfo.instance.player.viptusers = Convert.ToInt32(data);
	}

	public static void analyQuickJoin(string data)
    {
		Hashtable msgHT = MiniJSON.jsonDecode (data) as Hashtable;
		if (msgHT == null)
			return;
		// The whole decoded object is stored as it is. A decode that is not an object keeps the
		// previous value.
		Cyrador.Game.HallInfo.instance.quickJoin = msgHT;

	}
	
	public static void analyRateComment(string data)
    {
		// Stores the raw text without decoding it.
		Cyrador.Game.HallInfo.instance.player.comment = data;
	}

	/// <summary>
	/// Linear search that returns the position of the first matching chip value. With coinsList
	/// [10,50,100], a coin of 50 returns 1 and a coin of 20 returns -1.
	/// </summary>
	public static int getCoinIndex(long coin){
		for (int i = 0; i < coinsList.Count; i++) {
			if(coinsList[i] == coin){
				return i;
			}
		}
		return -1;
	}
	//首次充值
	public static void analyfirst_pay_bonus(string data)
    {
		Hashtable msgHT = MiniJSON.jsonDecode (data) as Hashtable;
		if (msgHT == null)
			return;
		Cyrador.Game.HallInfo.instance.first_pay_bonus = new Hashtable ();
        // The new Hashtable is replaced at once by the decoded object.
        Cyrador.Game.HallInfo.instance.first_pay_bonus = msgHT;
	}
	//分析充值神秘大礼
	public static void analyfirst_pay(string data)
	{
		ArrayList jsonArr = MiniJSON.jsonDecode (data) as ArrayList;
		Cyrador.Game.HallInfo.instance.first_pay = new ArrayList ();
		// There is no null check here, so data that is not an array stores null.
		Cyrador.Game.HallInfo.instance.first_pay = jsonArr;
	}




	public static void analysecond_pay(string data)
	{
		ArrayList jsonArr = MiniJSON.jsonDecode (data) as ArrayList;
		Cyrador.Game.HallInfo.instance.second_pay = new ArrayList ();
		Cyrador.Game.HallInfo.instance.second_pay = jsonArr;
	}

	//default chat
	public static void analyDefaultChat(string data)
	{
		Hashtable msgHT = MiniJSON.jsonDecode (data) as Hashtable;
		// There is no null check, so data that is not an object stores null.
		Cyrador.Game.HallInfo.instance.default_chat=msgHT;
	}
	
	/// <summary>
	/// A negative index clears both selections. Any other index must be valid in both roomlist and
	/// channelsInfo. The chat handler is notified with 10 in both cases.
	/// </summary>
	public static void selectRoom (int index)
    {
		if (index < 0) {
			Cyrador.Game.HallInfo.instance.currentRoomInfo = null;
			currentChannelInfo = null;
		} else {
			Cyrador.Game.HallInfo.instance.currentRoomInfo = Cyrador.Game.HallInfo.instance.roomlist [index];
			currentChannelInfo = (ChannelInfo)channelsInfo[index];
		}
        
        GameObject core = GameObject.Find("Socket");
      if (core != null)
      {
		  // Called only when an object named "Socket" exists.
		  core.GetComponent<ChatDataHandler>().CHAT_CHANGE_INFO(10);

      }
	}

	public static void EnterGamblersDuelRoom()
	{	
		// Uses the fixed fifth room, so the lists need more than four entries. With fewer, the
		// game type is reset and the GamblersDuel flag is cleared.
		if(Cyrador.Game.HallInfo.instance.roomlist.Count>4)
		{
			GameTypeScript._gameType = GameTypeScript.GameType.blackjack;
			Cyrador.Game.HallInfo.instance.currentRoomInfo = Cyrador.Game.HallInfo.instance.roomlist[4];
			RoomData.currentChannelInfo = (ChannelInfo)channelsInfo[4];	
			Global.goToGame ();
		}
		else
		{
			GameTypeScript._gameType = GameTypeScript.GameType.none;
			DownloadGameResources.GamblersDuel = false;
		}

	}

	/// <summary>
	/// A valid index selects the baccarat room and enters the game at once. currentChannelInfo is
	/// changed only in the negative branch. The chat handler is notified with 9.
	/// </summary>
	public static void selectBaccRoom (int index)
    {
		if (index < 0) {
			Cyrador.Game.HallInfo.instance.currentBaccRoomInfo = null;
			currentChannelInfo = null;
		} else {
			Cyrador.Game.HallInfo.instance.currentBaccRoomInfo = Cyrador.Game.HallInfo.instance.baccRoomlist [index];
			Global.goToBaccGame ();
		}

		GameObject core = GameObject.Find ("Socket");
		if (core != null) {
			core.GetComponent<ChatDataHandler>().CHAT_CHANGE_INFO(9);

		}
	}
    /// <summary>
    /// Follows the same steps as selectBaccRoom, but uses rouRoomlist and currentRouRoomInfo.
    /// </summary>
    public static void selectRouRoom(int index)
    {
        if (index < 0)
        {
            Cyrador.Game.HallInfo.instance.currentRouRoomInfo = null;
            currentChannelInfo = null;
        }
        else
        {
            Cyrador.Game.HallInfo.instance.currentRouRoomInfo = Cyrador.Game.HallInfo.instance.rouRoomlist[index];
            Global.goToBaccGame();
        }
        GameObject core = GameObject.Find ("Socket");
		if (core != null) {
			core.GetComponent<ChatDataHandler>().CHAT_CHANGE_INFO(9);

		}
    }
	/// <summary>
	/// Follows the same steps as selectRoom, including the shared index into roomlist and
	/// channelsInfo and the chat code 10.
	/// </summary>
	public static void BastChatInfo(int index)
	{
		if (index < 0) {
			Cyrador.Game.HallInfo.instance.currentRoomInfo = null;
			currentChannelInfo = null;
		} else {
			Cyrador.Game.HallInfo.instance.currentRoomInfo = Cyrador.Game.HallInfo.instance.roomlist [index];
			currentChannelInfo = (ChannelInfo)channelsInfo[index];
		}
		GameObject core = GameObject.Find ("Socket");
		if (core != null) {
			core.GetComponent<ChatDataHandler>().CHAT_CHANGE_INFO(10);

		}
	}
	 
}

/// <summary>
/// Host and port pair used by both roomServices and chatServices.
/// </summary>
public class RoomServiceInfo
{
		public string ipAddress;
		/// <summary>
		/// The constructor always overwrites this -1.
		/// </summary>
		public int port = -1;

		public RoomServiceInfo (string inIPAddress, int inPort)
		{
				ipAddress = inIPAddress;
				port = inPort;
		}
}
