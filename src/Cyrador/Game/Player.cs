/*
 * Holds one player's state as typed properties, each read through GET with a per-key default and
 * written through SET, with one plain field alongside. Some members are views over another key:
 * chip and golds share "golds", goldStr parses into golds, and gem shares "stones" with stones. A
 * few setters change their input before storing it, and show_agent also writes to the device's
 * PlayerPrefs. HallInfo creates the instance in its init and exposes it as player.
 */
using System.Collections;
using System;
using System.Text.RegularExpressions;
namespace Cyrador.Game{

	/// <summary>
	/// Each getter casts GET's result directly to the property's type, so the value under a key
	/// must keep that exact type, and a key that was never set reads the default given in its
	/// getter.
	/// </summary>
	public class Player : obtarix.framework.data.DependencyObject {
		
		public Player()
		{
			
		}
		
        public int show_agent
        {
			get { return (int)GET("show_agent", 0); }
			// Also saves the value in PlayerPrefs under the same key, but the getter reads only
			// the stored key, so a new Player reads 0 here until something sets it again.
			set {
                UnityEngine.PlayerPrefs.SetInt("show_agent", value);
                SET("show_agent", value); }
		}
		
		public int first_pay_bonus {
			get { return (int)GET ("first_pay_bonus", 0); }
			set { SET ("first_pay_bonus", value); }
		}
		
		//大厅玩牌局数
		public int rounds {
			get { return (int)GET ("rounds", 0); }
			set { SET ("rounds", value); }
		}
		//指定场次
		public int limit_rounds {
			get { return (int)GET ("limit_rounds", 0); }
			set { SET ("limit_rounds", value); }
		}
		//是否购买过首冲商品
		public int first_pay {
			get { return (int)GET ("first_pay", 0); }
			set { SET ("first_pay", value); }
		}
		//首冲充值是否完成
		public int second_pay {
			get { return (int)GET ("second_pay", 0); }
			set { SET ("second_pay", value); }
		}
		
		public int viptusers {
			get { return (int)GET ("viptusers", 0); }
			set { SET ("viptusers", value); }
		}
		public int TcardNum {
			get { return (int)GET ("TcardNum", 0); }
			set { SET ("TcardNum", value); }
		}
		//VIP rebate waiting to be claimed
		public string vipbonus {
			// Kept as a string, and reads "0" rather than an empty string until set.
			get { return (string)GET ("vipbonus", "0"); }
			set { SET ("vipbonus", value); }
		}
		//活动配置
		public int ActiveNew {
			get { return (int)GET ("ActiveNew", 0); }
			set { SET ("ActiveNew", value); }
		}
		//是否转出场
		public int turn_plate {
			get { return (int)GET ("turn_plate", 0); }
			set { SET ("turn_plate", value); }
		}

		public int room_type {
			get { return (int)GET ("room_type", 0); }
			set { SET ("room_type", value); }
		}
		
		public ArrayList roomtype {
			get { return (ArrayList)GET ("roomtype", null); }
			set { SET ("roomtype", value); }
		}

		public ArrayList product {
			get { return (ArrayList)GET ("product", null); }
			set { SET ("product", value); }
		}

		//转盘消耗钻石数
		public int turn_stones {
			get { return (int)GET ("turn_stones", 0); }
			set { SET ("turn_stones", value); }
		}

		/*******************server data begin***************/
		public string goldStr {
			get { 
				// Formats golds, so it reflects whatever golds or chip last stored.
				return this.golds.ToString(); 
			}
			set {
				// long.Parse throws on null, on text that is not a whole number and on values
				// outside the long range, and then golds keeps its old value; "1500" sets golds to
				// 1500.
				this.golds = long.Parse(value); 
			}
		}
		
		public string emailName {
			get { return (string)GET ("emailName", string.Empty); }
			set { SET ("emailName", value); }
		}
			
		public int pos {
			// Reads -1 until set, as do blackjack, fivedragon, seatIndex and groupid, so -1 is
			// what these keys give when never assigned.
			get { return (int)GET ("pos", -1); }
			set { SET ("pos", value); }
		}
		
		public int blackjack {
			get { return (int)GET ("blackjack", -1); }
			set { SET ("blackjack", value); }
		}	
		public int fivedragon {
			get { return (int)GET ("fivedragon", -1); }
			set { SET ("fivedragon", value); }
		}
		
		public int salayNum {
			get { return (int)GET ("salayNum", 0); }
			set { SET ("salayNum", value); }
		}
		
		public string homeurl {
			get { return (string)GET ("homeurl", string.Empty); }
			set { SET ("homeurl", value); }
		}
		
		public int seatIndex {
			get { return (int)GET ("seatIndex", -1); }
			set { SET ("seatIndex", value); }
		}
		
		public string headImageUrl {
			get { return (string)GET ("headImageUrl", string.Empty); }
			set { SET ("headImageUrl", value); }
		}
		
		public string username {
			get { return (string)GET ("username", string.Empty); }
			set { SET ("username", value); }
		}
		
		public string nickname {
			get { return (string)GET ("nickname", string.Empty); }
			set {
            // Decodes the incoming text, then turns each remaining '+' into a space; for example a
            // leftover "Tom+Lee" is stored as "Tom Lee". The setter runs both steps on every
            // assignment, so passing back a name that was already decoded is processed again.
            value = StringTools.urlDecode(value);
				value = Regex.Replace(value, @"\+", " ");
				SET ("nickname", value); 
			}
		}
		
		public string sign {
			get { return (string)GET ("sign", string.Empty); }
			set { SET ("sign", value); }
		}
		
		public int uid {
			get { return (int)GET ("uid", 0); }
			set { SET ("uid", value); }
		}
		
		public int tableid {
			get { return (int)GET ("tableid", 0); }
			set { SET ("tableid", value); }
		}
		
		public string roomid {
			get { return (string)GET ("roomid", string.Empty); }
			set { SET ("roomid", value); }
		}
		
		public string sex {
			get { return (string)GET ("sex", "m"); }
			set { SET ("sex", value); }
		}
		
		public int charms {
			get { return (int)GET ("charms", 0); }
			set { SET ("charms", value); }
		}
		
		public long chip {
			// Alias of golds: reads and writes the same "golds" key, so setting either one changes
			// both.
			get { return (long)GET ("golds", 0L); }
			set { SET ("golds", value); }
		}
		
		public long golds {
			get { return (long)GET ("golds", 0L); }
			set { SET ("golds", value); }
		}

		public long stones {
			get { return (long)GET ("stones", 0L); }
			set { SET ("stones", value); }
		}

		public int jjtimes {
			get { return (int)GET ("jjtimes", 0); }
			set { SET ("jjtimes", value); }
		}
		
		public int state {
            get { return (int)GET("state", 0); }
			set { SET ("state", value); }
		}
		
		public int groupid {
			get { return (int)GET ("groupid", -1); }
			set { SET ("groupid", value); }
		}
		
		public int gem {
			// Shares the "stones" key with stones, which holds a long.
			get { return (int)(long)GET ("stones", 0L); }
			// Widens to long before storing because both stones and gem unbox this key as long; a
			// boxed int under it would make those casts throw InvalidCastException.
			set { SET ("stones", (long)value); }
		}
		public int isbanker {
			get { return (int)GET ("isbanker", 0); }
			set { SET ("isbanker", value); }
		}
		
		public long bank {
			get { return (long)GET ("bank", 0L); }
			set { SET ("bank", value); }
		}
		
		public int chipRank {
			get { return (int)GET ("chipRank", 0); }
			set { SET ("chipRank", value); }
		}

		public int exps {
			get { return (int)GET ("exps", 0); }
			set { SET ("exps", value); }
		}
		
		public int level {
			// Reads 1, not 0, until set.
			get { return (int)GET ("level", 1); }
			set { SET ("level", value); }
		}
		
		public int vip {
			get { return (int)GET ("vip", 0); }
			// Stores 6 whenever seniorVip is above 0 or the value is above 5, and the value as
			// given otherwise: vip = 3 stores 3, vip = 9 stores 6, and vip = 3 with seniorVip = 2
			// stores 6. seniorVip is read at the moment of this assignment, so it has to be set
			// before vip; setting seniorVip afterwards leaves vip unchanged.
			set {
				//vip级别等于高级vip的级别
				if(seniorVip > 0)
					value = 6;
				if(value > 5) 
					value = 6;
				SET ("vip", value); 
			}
		}
		
		public int seniorVip {
			get { return (int)GET ("seniorVip", 0); }
			set { SET ("seniorVip", value); }
		}
		
		public int loginTimes {
			get { return (int)GET ("loginTimes", 0); }
			set { SET ("loginTimes", value); }
		}
		
		public int logindate {
			get { return (int)GET ("logindate", 0); }
			set { SET ("logindate", value); }
		}
		
		public int winInfo {
			get { return (int)GET ("winInfo", 0); }
			set { SET ("winInfo", value); }
		}
		
		public int paynum {
			get { return (int)GET ("paynum", 0); }
			set { SET ("paynum", value); }
		}
		
		public int agentpay {
			get { return (int)GET ("agentpay", 0); }
			set { SET ("agentpay", value); }
		}

		public UnityEngine.Texture MainTexture {
			get { return (UnityEngine.Texture)GET ("MainTexture", null); }
			set { SET ("MainTexture", value); }
		}

        public UnityEngine.Sprite MainSprite
        {
            get { return (UnityEngine.Sprite)GET("MainSprite", null); }
            set { SET("MainSprite", value); }
        }

		
		public ArrayList activity_time {
			get { return (ArrayList)GET ("activity_time", null); }
			set { SET ("activity_time", value); }
		}
		
		//游戏机试开关
		public Hashtable game_switch {
			get { return (Hashtable)GET ("game_switch", null); }
			set { SET ("game_switch", value); }
		}
		
		public string comment {
			get { return (string)GET ("comment", string.Empty); }
			set { SET ("comment", value); }
		}
		
		public int vipdeadline {
			get { return (int)GET("vipdeadline", 0); }
			set { SET("vipdeadline", value);}
		}
		
		public int seniorVipDeadline {
			get { return (int)GET("seniorVipDeadline", 0); }
			set { SET("seniorVipDeadline", value);}
		}
		
		/*******************server data end***************/

        public UnityEngine.GameObject playerGameObject;
	}
}
