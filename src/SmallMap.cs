using UnityEngine;

/// <summary>
/// The small map in the corner of the match's screen.
/// </summary>
public class SmallMap : MonoBehaviour
{
}
