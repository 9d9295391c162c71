using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill bar: the slot marks 0-6 (where each slot's button sits) and the layer the buttons are added to.
/// </summary>
public class UISkillInfo : MonoBehaviour
{
    public GameObject skillLayer;
    public List<GameObject> iconList = new List<GameObject>();
}
