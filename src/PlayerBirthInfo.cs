/*
 * Marks a spawn point with an EnumAIBirthType and hides its birthObj on Start.
 */
using UnityEngine;

public class PlayerBirthInfo : MonoBehaviour
{

    public EnumAIBirthType type;
    public GameObject birthObj;

    // Use this for initialization
    void Start()
    {
        birthObj.SetActive(false);
    }
}
