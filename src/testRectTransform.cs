/*
 * Stacks copies of chatItem under grid from the top down. Each copy starts at y 51 and moves 40
 * lower than the one before, so the third copy lands at y -29.
 */
using UnityEngine;

public class testRectTransform : MonoBehaviour {

	public  GameObject grid=null;
	public  GameObject chatItem=null;
	private float totalSpace = 0f;
	private float space = 10f;
	
	private Vector3 startVt3 = new Vector3(0f,51f,0f);
	
	void Start () {
	
	
	
	}
	
	public void AddChatItem(){
		GameObject item = InitObj();
		item.transform.localPosition=startVt3-new Vector3(0f,totalSpace,0f);
		totalSpace = totalSpace+space+30;
	}
	
	public GameObject	 InitObj(){
		GameObject go = Instantiate(chatItem);
		go.transform.parent = grid.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;	
		return go;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
