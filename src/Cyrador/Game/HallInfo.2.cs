using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using obtarix.framework.data;
namespace Cyrador.Game

{
	/// <summary>
	/// Shared lobby state kept in public fields with no logic of its own, so scripts read and
	/// replace each field directly through the generated wrapper.
	/// </summary>
	public class HallInfo:DependencyObject
	{
		public Dictionary<int,NChatInfo> onlineListSort;//在线玩家排序
		/// <summary>
		/// Static, so every script sees the same object; scripts can only read it because its Lua
		/// member has no setter.
		/// </summary>
		public static HallInfo instance;//数据缓存类实例
		public BetterList<SmileObj> smileArr;//表情列表
		public string sysboard;//系统公告
		public bool isChatLogin;//聊天服务器是否登录
		public Player player;//玩家数据
		public HallHotPointInfo pointInfo;//热点房间数据

		public List<RoomInfo> roomlist;//滚珠房间数据
		public List<RoomInfo> baccRoomlist;//百家乐房间数据
		public List<RoomInfo> rouRoomlist;//轮盘房间数据
		
		public bool quick_in_room;//不提示  直接进房间
		public RoomInfo currentRoomInfo;//当前滚珠房间
		public RoomInfo currentBaccRoomInfo;//当前百家乐房间
		public RoomInfo currentRouRoomInfo;//当前大转轮房间
		public float setVolume;//音量值

		public int mailnum;//邮箱未读数

		/// <summary>
		/// Kept as an int rather than a bool, so scripts may store more than two states here.
		/// </summary>
		public int isSign;//签到
		public int isSignDay;//签到第几天

		public ArrayList rewardArr;//签到奖励

		public bool isFirstLogin;//是否首次登录

		public bool offline;//是否断线重连

		public bool TaskStatus;//任务提示
		public Hashtable fourhour;//4小时有礼
		public Hashtable threehour;//3小时有礼
		public Hashtable quickJoin;//全部游戏快速进入

		public int systime;//服务端系统时间，登录返回
		public int CountDown;//全部游戏快速进入，倒计时

		public Hashtable PreferHash1;//首冲优惠
		public Hashtable PreferHash2;

		public ArrayList growing;

		public Hashtable first_pay_bonus;
		public ArrayList first_pay;
		public ArrayList second_pay;
		
		public Hashtable default_chat;

	}
}
