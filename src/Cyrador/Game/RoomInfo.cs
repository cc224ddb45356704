/*
 * Holds one room's settings and live player counts as keyed properties read through GET with a
 * default, plus a few plain fields. coinsListStr and coinsList hold the same chip values in two
 * forms, and handleCoinsList builds the second from the first. Callers therefore set coinsListStr
 * before calling it.
 */
using System.Collections.Generic;
namespace Cyrador.Game{
	public class RoomInfo : obtarix.framework.data.DependencyObject {
		
		public RoomInfo()
		{
		}
		
		public string id {
			get { return (string)GET ("id", string.Empty); }
			set { SET ("id", value); }
		}
		
		public int roomtype {
			get { return (int)GET ("roomtype", 0); }
			set { SET ("roomtype", value); }
		}
		
		public int rid {
			get { return (int)GET ("rid", 0); }
			set { SET ("rid", value); }
		}
		
		public int minbosscoin {
			get { return (int)GET ("minbosscoin", 0); }
			set { SET ("minbosscoin", value); }
		}
		
		public string baseChip {
			get { return (string)GET ("baseChip", string.Empty); }
			set { SET ("baseChip", value); }
		}
		
		public string roomid {
			get { return (string)GET ("roomid", string.Empty); }
			set { SET ("roomid", value); }
		}
		
		public int tableid {
			get { return (int)GET ("tableid", 0); }
			set { SET ("tableid", value); }
		}
		public int roomidx {
			get { return (int)GET ("roomidx", 0); }
			set { SET ("roomidx", value); }
		}
		public int gameid {
			get { return (int)GET ("gameid", 0); }
			set { SET ("gameid", value); }
		}
		
		public string tableName {
			get { return (string)GET ("tableName", string.Empty); }
			set { SET ("tableName", value); }
		}
		
		public int betLeast {
			get { return (int)GET ("betLeast", 0); }
			set { SET ("betLeast", value); }
		}

		public int onlineNumStat {
			get { return (int)GET ("onlineNumStat", 0); }
			set {
				// Negative counts are stored as 0, so -3 becomes 0; onlineNum applies the same
				// clamp, while onlineMaxNum accepts any value.
				if(value < 0)
					value = 0;
				SET ("onlineNumStat", value); 
			}
		}
		
		public int onlineNum {
			get { return (int)GET ("onlineNum", 0); }
			set {
				if(value < 0)
					value = 0;
				SET ("onlineNum", value); 
			}
		}
		
		public int onlineMaxNum {
			get { return (int)GET ("onlineMaxNum", 0); }
			set { SET ("onlineMaxNum", value); }
		}
		
		public int minBringChip {
			get { return (int)GET ("minBringChip", 0); }
			set { SET ("minBringChip", value); }
		}
		
		public string coinsListStr {
			get { return (string)GET ("coinsListStr", string.Empty); }
			set { SET ("coinsListStr", value); }
		}
		
		public List<int> coinsList {
			get { return (List<int>)GET ("coinsList", null); }
			set { SET ("coinsList", value); }
		}
		
		public int maxBringChip {
			get { return (int)GET ("maxBringChip", 0); }
			set { SET ("maxBringChip", value); }
		}
		
		public int maxBanker {
			// Reads 10 until set; type and prop_times read 1.
			get { return (int)GET ("maxBanker", 10); }
			set { SET ("maxBanker", value); }
		}
		
		public int type {
			get { return (int)GET ("type", 1); }
			set { SET ("type", value); }
		}
		
		public int prop_times {
			get { return (int)GET ("prop_times", 1); }
			set { SET ("prop_times", value); }
		}
		
		public long lchip {
			get { return (long)GET ("lchip", 0L); }
			set { SET ("lchip", value); }
		}
		
		public void handleCoinsList(){
			// Replaces the list before parsing, so "10|50|100" yields [10, 50, 100] whatever
			// coinsList held before. Every piece must parse as an int: an empty coinsListStr
			// splits into one empty piece, and that or a trailing '|' makes int.Parse throw,
			// leaving coinsList holding only the pieces parsed so far.
			coinsList = new List<int>();
			string[] coins = coinsListStr.Split ('|');
			for(int i = 0; i < coins.Length; i++){
				coinsList.Add(int.Parse(coins[i]));
			}
		}
		
		/// <summary>
		/// Plain field, like in_limit, out_limit, LessBet and MaxBet below, so changing it raises
		/// no property notification.
		/// </summary>
		public bool onlineNumByChatUpdate = false;
		public override string ToString ()
		{
			// Leaves out prop_times, lchip and the plain fields, and coinsList is printed through
			// List<int>.ToString, which gives the type name rather than the values.
			return string.Format ("[RoomInfo: id={0}, roomtype={1}, rid={2}, minbosscoin={3}, baseChip={4}, roomid={5}, tableid={6}, tableName={7}, betLeast={8}, onlineNumStat={9}, onlineNum={10}, onlineMaxNum={11}, minBringChip={12}, coinsListStr={13}, coinsList={14}, maxBringChip={15}, maxBanker={16}, type={17},roomidx={18},gameid=P{19}]", id, roomtype, rid, minbosscoin, baseChip, roomid, tableid, tableName, betLeast, onlineNumStat, onlineNum, onlineMaxNum, minBringChip, coinsListStr, coinsList, maxBringChip, maxBanker, type , roomidx, gameid);
		}
		
		public long in_limit = 0;
		public long out_limit = 0;
		public long LessBet = 0;
		public long MaxBet = 0;
	}
}
