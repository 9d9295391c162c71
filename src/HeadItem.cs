using UnityEngine;
using System.Collections.Generic;

public class HeadItem : MonoBehaviour {
	public List<HeadInfo> headInfoList = new List<HeadInfo>(); 

	// Use this for initialization
	void Start () {
		
	}
	
	public void InitHeadItemData(UIChangeHead changeHead, int id, string itemID)
    {
		// Slots are hidden until filled; id indexes this row's list.
		headInfoList[id].gameObject.SetActive (true);
		headInfoList[id].InitHeadInfo (changeHead, itemID);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
