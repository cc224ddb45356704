/*
 * On Start, writes each entry of the hall player's product list into the label at the same index,
 * stopping at whichever runs out first.
 */
using UnityEngine;

using Cyrador.Game;

public class TurnTableGifts : MonoBehaviour {
	public UILabel[] labels;
	// Use this for initialization
	void Start () {
		GiftPriceLabel ();
	}

	/// <summary>
	///顶部礼包的页面信息；
	/// </summary>
	void GiftPriceLabel(){

		for( int i = 0; i < labels.Length; i++)
		{
			if(HallInfo.instance.player.product.Count <= i)
				break;
			labels[i].Text = System.Convert.ToString(HallInfo.instance.player.product[i]);

			Debug.Log("labels [i].Text="+labels[i].Text);
		}
	}
}
