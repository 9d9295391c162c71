using System.Collections;
using UnityEngine;

/// <summary>
/// Fires the skills: bullets from a muzzle, grenades thrown to the aimed point, and the hit effects.
/// </summary>
public class SkillManager : Singleton<SkillManager>
{
    public GameObject effectInfrared;
    public GameObject effectHit;
    public GameObject bulletPrefab;
    public GameObject fistPrefab;

    /// <summary>
    /// Fires the skill sender.roleData.skillID names from the muzzle along dir; false when there is no such skill.
    /// actionMask (the way a gun fires while moving) changes nothing here.
    /// </summary>
    public bool ShootBullet(Transform muzzle, Vector3 dir, Role sender, int actionMask)
    {
        SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(sender.roleData.skillID);
        if (skillInfo == null)
        {
            return false;
        }
        if (skillInfo.itemId == Const.item_id_grenade)
        {
            StartCoroutine(ThrowGrenade(sender, skillInfo));
            return true;
        }
        GameObject prefab = skillInfo.itemId == Const.item_id_fist ? fistPrefab : bulletPrefab;
        GameObject go = Instantiate(prefab, muzzle.position, Quaternion.LookRotation(dir), GameMain.Instance.bulletRoot.transform);
        go.GetComponent<Bullet>().Shoot(sender, skillInfo, dir, 0);
        return true;
    }

    /// <summary>
    /// The grenade flies to the sender's aimed point and bursts there.
    /// </summary>
    IEnumerator ThrowGrenade(Role sender, SkillInfoData skillInfo)
    {
        Vector3 pos = sender.roleData.scopePosition;
        yield return new WaitForSeconds(Vector3.Distance(sender.transform.position, pos) / skillInfo.speed);
        PlayEffectHit(pos);
        if (sender != null)
        {
            sender.GrenadeHurtLogic(skillInfo.id);
        }
    }

    /// <summary>
    /// A bazooka shell bursts at pos.
    /// </summary>
    public void DoBazookaBullet(Bullet bullet, Vector3 pos)
    {
        PlayEffectHit(pos);
        bullet.sender.BazookaHurtLogic(bullet.skillID, pos);
        bullet.gameObject.SetActive(false);
    }

    public void PlayEffectHit(Vector3 pos)
    {
        GameObject effect = Instantiate(effectHit, pos, Quaternion.identity);
        Destroy(effect, 1f);
    }
}
