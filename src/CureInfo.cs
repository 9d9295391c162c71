/*
 * Runs a timed progress bar for drinking a potion or opening a box. StartCure and StartLoadBox
 * both arm it through Begin, each with its own finish action, and Update fills the bar every
 * frame. When the time is up, Update stops the bar, hides it, sets the local player idle and calls
 * that action. InterruptionSupply stops and hides the bar without ever calling the action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The progress bar of drinking a potion or opening a box. A finished cure gives the local player the potion's hp
/// (its var1, up to full) for one potion; a finished box runs the action it was given.
/// </summary>
public class CureInfo : MonoBehaviour
{
    public Image progress;
    public bool isRunning;
    public EnumLoadItemType type;

    float totalTime;
    float elapsedTime;
    Action onFinish;

    public void StartCure(float time, EnumLoadItemType loadType)
    {
        Begin(time, loadType, FinishCure);
    }

    public void StartLoadBox(float time, EnumLoadItemType loadType, Action handleOpenBox)
    {
        Begin(time, loadType, handleOpenBox);
    }

    /// <summary>
    /// Resets the elapsed time and the bar on each start, so a second start replaces the first load
    /// rather than adding to it.
    /// </summary>
    void Begin(float time, EnumLoadItemType loadType, Action finish)
    {
        totalTime = time;
        elapsedTime = 0;
        type = loadType;
        onFinish = finish;
        isRunning = true;
        progress.fillAmount = 0;
    }

    public void InterruptionSupply()
    {
        isRunning = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        elapsedTime += Time.deltaTime;
        // If time is zero or less, the first running frame already meets the finish test.
        progress.fillAmount = Mathf.Clamp01(elapsedTime / totalTime);
        if (elapsedTime >= totalTime)
        {
            // isRunning is cleared before onFinish runs, so the action runs once even if the
            // object stays active.
            isRunning = false;
            GameMain.Instance.HideCureInfo();
            GameMain.Instance.localPlayerActor.actor.SetAction(EnumRoleAction.IDLE);
            onFinish();
        }
    }

    void FinishCure()
    {
        PlayerActor player = GameMain.Instance.localPlayerActor;
        RoleData roleData = player.roleData;
        string itemId = Const.cure_item_id;
        // Worked case: max hp 100, hp 90 and a potion var1 of 30 give Min(100, 120), which is 100.
        int maxHp = (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("hp");
        roleData.propDict[RolePropKey.Hp] = Mathf.Min(maxHp, roleData.propDict[RolePropKey.Hp] + Singleton<DataManager>.Instance.itemDataList.GetData(itemId).var1);
        player.roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp]);
        roleData.itemNumDict[itemId] -= 1;
        PlayerData.Instance.potionUseNum++;
        roleData.uiButtonDict[itemId].RefreshNum(roleData.itemNumDict[itemId]);
        if (roleData.itemNumDict[itemId] <= 0)
        {
            // When the last potion is used, this finds the first slot whose icon state holds the
            // cure item and clears it.
            int slot = 0;
            while (roleData.weaponIconStateDict[slot] != itemId)
            {
                slot++;
            }
            GameMain.Instance.ClearWeaponData(itemId, slot);
        }
    }
}
