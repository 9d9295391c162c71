using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The body of a role: its action, the model in its hand and the muzzle. There are no animation events here, so an
/// attack raises its own open-fire callback a moment after it starts and its open-fire-over callback when it ends.
/// </summary>
public class Actor : MonoBehaviour
{
    public delegate void ActorEventHandler();
    public ActorEventHandler OnOpenFireCallback;
    public ActorEventHandler OnOpenFireOverCallback;

    public Transform myTransform;
    public Transform muzzle;
    public Transform hand;
    public EnumRoleAction curAction = EnumRoleAction.IDLE;
    public bool isWalkAudio;
    // Seconds from the start of an attack to the shot, and to its end.
    public float openFireTime = 0.2f;
    public float openFireOverTime = 0.5f;

    // The models in the hand, by item id; each is named after the item's model.
    Dictionary<string, GameObject> weaponModelDict = new Dictionary<string, GameObject>();
    GameObject curWeaponModel;
    bool isHideModelOnOver;

    void Awake()
    {
        myTransform = transform;
    }

    public void SetAction(EnumRoleAction action)
    {
        CancelInvoke("OpenFire");
        CancelInvoke("OpenFireOver");
        curAction = action;
        if (action == EnumRoleAction.ATTACK || (action >= EnumRoleAction.FORWARD && action <= EnumRoleAction.BACKWARD))
        {
            Invoke("OpenFire", openFireTime);
            Invoke("OpenFireOver", openFireOverTime);
        }
        if (isWalkAudio && Singleton<SoundManager>.Instance != null)
        {
            if (action == EnumRoleAction.RUN)
            {
                Singleton<SoundManager>.Instance.PlayAudioPlayerRunSFX();
            }
            else
            {
                Singleton<SoundManager>.Instance.StopAudioPlayerRunSFX();
            }
        }
    }

    void OpenFire()
    {
        if (OnOpenFireCallback != null)
        {
            OnOpenFireCallback();
        }
    }

    void OpenFireOver()
    {
        if (isHideModelOnOver)
        {
            HideCurWeaponModel();
        }
        if (OnOpenFireOverCallback != null)
        {
            OnOpenFireOverCallback();
        }
    }

    public void AddWeaponModel(string itemId, RoleSex sex)
    {
        if (!weaponModelDict.ContainsKey(itemId))
        {
            ItemData itemData = Singleton<DataManager>.Instance.itemDataList.GetData(itemId);
            GameObject model = new GameObject(sex == RoleSex.Woman ? itemData.model_women : itemData.model);
            model.transform.SetParent(hand, false);
            model.SetActive(false);
            weaponModelDict.Add(itemId, model);
        }
    }

    /// <summary>
    /// Shows the item's model in the hand; with isStay false it goes again when the attack is over.
    /// </summary>
    public void ShowCurWeaponModel(string itemId, RoleSex sex, bool isStay = true)
    {
        HideCurWeaponModel();
        AddWeaponModel(itemId, sex);
        curWeaponModel = weaponModelDict[itemId];
        curWeaponModel.SetActive(true);
        isHideModelOnOver = !isStay;
    }

    public void HideCurWeaponModel()
    {
        if (curWeaponModel != null)
        {
            curWeaponModel.SetActive(false);
        }
    }

    /// <summary>
    /// The muzzle flash of a skill's shot: art only, nothing here draws it.
    /// </summary>
    public void OpenMuzzleEffect(int skillID)
    {
    }
}
