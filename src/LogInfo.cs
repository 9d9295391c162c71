using UnityEngine;
using System.Collections.Generic;
using EvroLio.Utils;

/// <summary>
/// Rebuilds an NGUI grid with one LogItem per string.
/// </summary>
public class LogInfo : MonoBehaviour {

	public UIGrid grid;
	public GameObject logItem;
	
	// Use this for initialization
	void Start () {
	
	}

	private void ClearAllGridElements()
	{
		// Destroy is deferred to the end of the frame, so indexing children while looping stays
		// valid; the rows then leave the grid at once, so its layout no longer counts them.
		for (int i = 0; i < grid.transform.childCount; i++)
		{
			Destroy(grid.transform.GetChild(i).gameObject);
		}
		grid.transform.DetachChildren();
		grid.Reposition();
	}

	public void InitLogInfo(List<string> list)
	{
		ClearAllGridElements();
		foreach(string s in list)
		{
			// The template may be inactive in the scene, so each clone is switched on explicitly.
			GameObject go = NGUITools.AddChild(grid.gameObject,logItem.gameObject);
			go.SetActive(true);
			LogItem item = go.GetComponent<LogItem>();
			item.InitLogItem(s);
		}
		grid.Reposition();
	}
}
