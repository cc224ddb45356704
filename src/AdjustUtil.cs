/*
 * Reports a purchase amount as a USD revenue event through the Adjust SDK, picking the event token
 * from the app's bundle id.
 */
using UnityEngine;
using com.adjust.sdk;

public class AdjustUtil : MonoBehaviour {
		/// <summary>
		/// 支付埋点
		/// </summary>
		/// <param name="money">Money.</param>
		public static void PayEvent(double money)
		{
				string adjustToken = null;
				if (Configs.bundleid == "com.ixletix.bj")
				{
					adjustToken = "ADJUST_EVENT_TOKEN_1";
				}
				else if (Configs.bundleid == "com.happiplay.blackjack")
				{
					adjustToken = "ADJUST_EVENT_TOKEN_2";
				}
				// Any other bundle id leaves the token null, so no event is tracked.
				if (adjustToken != null)
				{
						AdjustEvent adjustEvent = new AdjustEvent(adjustToken);
						adjustEvent.setRevenue(money, "USD");
						Adjust.trackEvent(adjustEvent);
				}
		}
}
