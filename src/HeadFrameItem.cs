using UnityEngine;
using System.Collections.Generic;

public class HeadFrameItem : MonoBehaviour
{
    public List<HeadFrameInfo> headInfoList = new List<HeadFrameInfo>();

    // Use this for initialization
    void Start()
    {

    }

    public void InitHeadItemData(UIChangeHeadFrame changeHeadFrame, int id, string itemID)
    {
        // id is the slot index within this row and must be inside headInfoList's range.
        headInfoList[id].gameObject.SetActive(true);
        headInfoList[id].InitHeadInfo(changeHeadFrame, itemID);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
