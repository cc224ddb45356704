using System.Collections.Generic;
using System.Collections;
using Cyrador.Game;
namespace Cyrador.Game{
	
	/// <summary>
	/// Shared hall state read by both C# and Lua; every property is stored through GET/SET on the
	/// DependencyObject base under a string key equal to its own name.
	/// </summary>
	[SLua.CustomLuaClass]
	public class HallInfo: obtarix.framework.data.DependencyObject {
		private static HallInfo _instance;
		
		/// <summary>
		/// Each construction replaces the static instance, so code holding an older HallInfo keeps
		/// stale data after a new one is built.
		/// </summary>
		public HallInfo()
		{
			if(_instance !=null){
			}
			_instance = this;
			
			// init runs after _instance is assigned, so the Player and emoticon list always exist
			// on whatever instance the accessor returns.
			init();
		}
		
		/// <summary>
		/// Lazily creates the shared instance on first access; the check is not locked, so first
		/// use is expected from a single thread.
		/// Static, so every script sees the same object; scripts can only read it because its Lua
		/// member has no setter.
		/// </summary>
		//数据缓存类实例
		public static HallInfo instance{
			get{
				if(_instance == null){
					_instance = new HallInfo();
				}
				return _instance;
			}
		} 

		//表情列表
		public BetterList<SmileObj> smileArr {
			get { return (BetterList<SmileObj>)GET ("smileArr", null); }
			set { SET ("smileArr", value); }
		}

		//系统公告
		public string sysboard {
			get { return (string)GET ("sysboard", string.Empty); }
			set { SET ("sysboard", value); }
		}
		
		//聊天服务器是否登录
		public bool isChatLogin {
			get { return (bool)GET ("isChatLogin", false); }
			set { SET ("isChatLogin", value); }
		}
		
		//玩家数据
		public Cyrador.Game.Player player {
			get { return (Player)GET ("player", null);}
			set { SET ("player", value); }
		}

        //热点房间数据
        public Cyrador.Game.HallHotPointInfo pointInfo
        {
            get { return (HallHotPointInfo)GET("pointInfo", null); }
            set { SET("pointInfo", value); }
        }

		//滚珠房间数据
		public List<RoomInfo> roomlist {
			get { return (List<RoomInfo>)GET ("roomlist", null);}
			set { SET ("roomlist", value); }
		}

		//百家乐房间数据
		public List<RoomInfo> baccRoomlist {
			get { return (List<RoomInfo>)GET ("baccRoomlist", null);}
			set { SET ("baccRoomlist", value); }
		}

		//轮盘房间数据
		public List<RoomInfo> rouRoomlist {
			get { return (List<RoomInfo>)GET ("rouRoomlist", null);}
			set { SET ("rouRoomlist", value); }
		}
		
		//不提示  直接进房间
		public bool quick_in_room {
			get { return (bool)GET ("quick_in_room", false); }
			set { SET ("quick_in_room", value); }
		}
		
		//当前滚珠房间
		public RoomInfo currentRoomInfo {
			get { return (RoomInfo)GET ("currentRoomInfo", null);}
			set { SET ("currentRoomInfo", value); }
		}
		//当前百家乐房间
		public RoomInfo currentBaccRoomInfo {
			get { return (RoomInfo)GET ("currentBaccRoomInfo", null);}
			set { SET ("currentBaccRoomInfo", value); }
		}
		//当前大转轮房间
		public RoomInfo currentRouRoomInfo {
			get { return (RoomInfo)GET ("currentRouRoomInfo", null);}
			set { SET ("currentRouRoomInfo", value); }
		}
		
		//音量值
		public float setVolume {
			get { return (float)GET ("setVolume", 0.0f);}
			set { SET ("setVolume", value); }
		}

		//邮箱未读数
		public int mailnum {
			get { return (int)GET ("mailnum", 0);}
			set { SET ("mailnum", value); }
		}
		
		/// <summary>
		/// Kept as an int rather than a bool, so scripts may store more than two states here.
		/// </summary>
		//签到
		public int isSign {
			get { return (int)GET ("isSign", 0);}
			set { SET ("isSign", value); }
		}
		
		//签到第几天
		public int isSignDay {
			get { return (int)GET ("isSignDay", 0);}
			set { SET ("isSignDay", value); }
		}
		
		//签到奖励
		public ArrayList rewardArr {
			get { return (ArrayList)GET ("rewardArr", null);}
			set { SET ("rewardArr", value); }
		}
		
		//是否首次登录
		public bool isFirstLogin {
			// Defaults to true, so a fresh hall counts as a first login until the flag is set.
			get { return (bool)GET ("isFirstLogin", true); }
			set { SET ("isFirstLogin", value); }
		}
		
		//是否断线重连
		public bool offline {
			get { return (bool)GET ("offline", false); }
			set { SET ("offline", value); }
		}
		
		//任务提示
		public bool TaskStatus {
			get { return (bool)GET ("TaskStatus", false); }
			set { SET("TaskStatus", value);}
		}
		
		//4小时有礼
		public Hashtable fourhour {
			get { return (Hashtable)GET ("fourhour", null); }
			set { SET ("fourhour", value); }
		}
		
		//3小时有礼
		public Hashtable threehour {
			get { return (Hashtable)GET ("threehour", null); }
			set { SET ("threehour", value); }
		}
		
		//全部游戏快速进入
		public Hashtable quickJoin {
			get { return (Hashtable)GET ("quickJoin", null); }
			set { SET ("quickJoin", value); }
		}
		
		/// <summary>
		/// Real time at which systime was last set, used to advance the stored server time locally.
		/// </summary>
		private float _nowtime;
		
		/// <summary>
		/// Returns the last server time plus whole seconds elapsed since it was set; e.g. set to
		/// 1000 at realtime 50.2, read at 53.9 gives 1000 + 3 = 1003.
		/// </summary>
		//服务端系统时间，登录返回
		public int systime {
			get { return (int)GET ("systime", 0)+(int)(UnityEngine.Time.realtimeSinceStartup-_nowtime); }
			set { 
				SET ("systime", value);
				_nowtime = UnityEngine.Time.realtimeSinceStartup;
			}
		}
		
		//全部游戏快速进入，倒计时
		public int CountDown {
			get { return (int)GET ("CountDown", 0); }
			set { SET ("CountDown", value); }
		}
		
		//首冲优惠
		public Hashtable PreferHash1 {
			get { return (Hashtable)GET ("PreferHash1", null); }
			set { SET ("PreferHash1", value); }
		}

		public Hashtable PreferHash2 {
			get { return (Hashtable)GET ("PreferHash2", null); }
			set { SET ("PreferHash2", value); }
		}
		
		public ArrayList growing {
			get { return (ArrayList)GET ("growing", null); }
			set { SET ("growing", value); }
		}

		/// <summary>
		/// Plain field, not stored through SET, so changes to it raise no property notification.
		/// </summary>
		//在线玩家排序
		public Dictionary<int,NChatInfo> onlineListSort = new Dictionary<int,NChatInfo>();
		//消息同步大厅聊天列表
		protected void init(){
			player = new Player();
			smileArr = new BetterList<SmileObj>();
		}
		
		//首冲奖励状态
		public Hashtable first_pay_bonus {
			get { return (Hashtable)GET ("first_pay_bonus", null); }
			set { SET ("first_pay_bonus", value); }
		}
		
		public ArrayList first_pay {
			get { return (ArrayList)GET ("first_pay", null); }
			set { SET ("first_pay", value); }
		}
		
		public ArrayList second_pay {
			get { return (ArrayList)GET ("second_pay", null); }
			set { SET ("second_pay", value); }
		}
		
		public Hashtable default_chat {
			get { return (Hashtable)GET ("default_chat", null); }
			set { SET ("default_chat", value); }
		}
	}
}
