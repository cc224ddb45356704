/*
 * On click, sends this seat's index to the BJPlayerManager on the GameSceneManager object. At
 * start it shows the English label for en_US and the other label for every other language.
 */
using UnityEngine;
using UnityEngine.UI;

public class BJGameSitDownButton : MonoBehaviour
{
	public Image sit_en;
	public Image sit_ch;
	
	/// <summary>
	/// Stays -1 until a seat index is assigned through pos; the click forwards whatever value it
	/// holds.
	/// </summary>
	private int Pos = -1;

	public int pos
	{
		get { return Pos; }
		set { Pos = value; }
	}

	void Start ()
	{
		UUIEventListener.Get(gameObject).onClick += (go)=>
		{
			GameObject.Find("GameSceneManager").GetComponent<BJPlayerManager>().sitDownButtonClicked(pos);
		};

		FPanelHelper.ButtEnlargeAnim(gameObject,new Vector3(0.95f,0.95f,0.95f),0.07f);

		if (Localization.instance.currentLanguage == "en_US")
		{
			sit_ch.enabled = false;
			sit_en.enabled = true;
		}
		else
		{
			sit_ch.enabled = true;
			sit_en.enabled = false;
		}
	}
}
