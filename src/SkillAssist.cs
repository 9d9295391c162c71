using UnityEngine;

/// <summary>
/// The aiming aid on the ground around the local player while a skill button is held: the skill's range, the
/// direction arrow (dirParent) and, for a thrown skill, the scope the stick moves within the range.
/// </summary>
public class SkillAssist : MonoBehaviour
{
    public GameObject dirParent;
    public GameObject scope;
    public GameObject range;
    public SkillInfoData skillInfo;

    public bool IsCanMoveScope
    {
        get { return skillInfo != null && skillInfo.itemId == Const.item_id_grenade; }
    }

    public void InitSkillAssistInfo(SkillInfoData data)
    {
        skillInfo = data;
        range.transform.localScale = new Vector3(data.atkDistance, data.atkDistance, 1);
        scope.transform.localPosition = Vector3.zero;
        scope.SetActive(IsCanMoveScope);
        dirParent.SetActive(!IsCanMoveScope);
    }

    /// <summary>
    /// axis is the stick (x, y) from -1 to 1; the scope goes that share of the range along the ground.
    /// </summary>
    public void MoveScope(Vector3 axis)
    {
        scope.transform.localPosition = new Vector3(axis.x, 0, axis.y) * skillInfo.atkDistance;
    }

    public Vector3 GetScopePosition()
    {
        return scope.transform.position;
    }

    /// <summary>
    /// How far the sniper's shot goes the way the local player faces: its distance, or less where a wall or a house
    /// is in the way.
    /// </summary>
    public float SniperRanage()
    {
        Transform actor = GameMain.Instance.localPlayerActor.actor.myTransform;
        Ray ray = new Ray(actor.position + Vector3.up, actor.forward);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo, skillInfo.atkDistance))
        {
            Wall wall = hitInfo.transform.GetComponent<Wall>();
            if (hitInfo.transform.GetComponent<House>() != null || (wall != null && !wall.isAir))
            {
                return hitInfo.distance;
            }
        }
        return skillInfo.atkDistance;
    }
}
