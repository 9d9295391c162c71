using UnityEngine;

/// <summary>
/// A house on the map: it blocks a bot's shot (AIActor.IsCanShoot), and a role inside it takes its id.
/// </summary>
public class House : MonoBehaviour
{
    public int houseID;

    void OnTriggerEnter(Collider other)
    {
        Role role = other.GetComponent<Role>();
        if (role != null)
        {
            role.HouseID = houseID;
        }
    }

    void OnTriggerExit(Collider other)
    {
        Role role = other.GetComponent<Role>();
        if (role != null && role.HouseID == houseID)
        {
            role.HouseID = -1;
        }
    }
}
