// Stand-in for NGUI's UIPopupList: a list of choices and the chosen one.
using System.Collections.Generic;

public class UIPopupList : UnityEngine.MonoBehaviour
{
    public List<string> items = new List<string>();
    public string value;
}
