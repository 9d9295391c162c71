using UnityEngine;

/// <summary>
/// The sniper's aiming line from the player's hand: as long as the sniper's range reaches.
/// </summary>
public class Infrared : MonoBehaviour
{
    public int skillID;

    public void PlayInfrared(int skillId)
    {
        skillID = skillId;
        gameObject.SetActive(true);
    }

    void Update()
    {
        transform.localScale = new Vector3(1, 1, GameMain.Instance.skillAssist.SniperRanage());
    }
}
