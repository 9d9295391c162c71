/*
 * Drives one combat slot on the HUD. It shows an item from DataManager's item table, fires it
 * through a skill joystick or a plain button, spends its count, runs a cooldown, and swaps it for
 * a pickup from the map. InitSkillInfo must run first: it sets itemId and, in joystick mode, hooks
 * the Press, MoveStart, Holding and MoveEnd handlers, which run in that order during one drag.
 * GameMain's isPressSkill flag, shared by every slot, is held from press to release so that one
 * slot aims at a time. SetReplaceWeaponInfo stores a pickup, which OnClickRepalce or the fist case
 * then swaps in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using InJoy.RuntimeDataProtection;
public class UISkillButton : MonoBehaviour {
    public Button btnSkill;
    public Image cdImg;
    public Text numText;
    public GameObject btnReplace;
    /// <summary>
    /// Seconds for the cooldown fill to drain from 1 to 0 in Update. It is taken from the skill's
    /// coolDown for Skill items; other items keep the previous value.
    /// </summary>
    EncryptFloat countDownTime = 0.1f;  //冷却时间
    bool isCDing;  //是否正在冷却
    bool isJoystick; //是否摇杆
    public Joystick joystick;
    public string itemId;
    /// <summary>
    /// Denominator of the count label and the armor bar: the caller's or stack value, replaced by
    /// var1 for Armor items.
    /// </summary>
    EncryptInt maxNum = 0;
    /// <summary>
    /// Slot index, used as the key into roleData.weaponIconStateDict and passed to ClearWeaponData.
    /// </summary>
    EncryptInt pos = 0;

    /// <summary>
    /// Pending swap from SetReplaceWeaponInfo: the item now in the slot, its count to drop back on
    /// the map, and the map cell holding the new item.
    /// </summary>
    string replaceId;
    EncryptInt replaceNum;
    MapCell replaceMapCell;
    /// <summary>
    /// True only between an accepted press and its release in this slot; it gates MoveStart,
    /// Holding and MoveEnd.
    /// </summary>
    bool isPress = false;
    bool isCarom = false;//是否反弹
    /// <summary>
    /// When isCarom is set, releases made at caromTimes 0 and 1 skip the cooldown, and Update
    /// clears the counter when a cooldown ends.
    /// </summary>
    int caromTimes = 0;
    /// <summary>
    /// Set once a drag starts after this press; Holding aims only after it.
    /// </summary>
    bool isMoveStart;
    public Image armorHp;
    public Image[] armorLevel;
    void Start () {
        cdImg.fillAmount = 0;
        SetReplaceIcon (false);
    }

    void AddJoystickListener () {
        joystick.OnSkillJoystickPress += OnJoystickPress;
        joystick.OnSkillJoystickMoveStart += OnJoystickMoveStart;
        joystick.OnSkillJoystickHolding += OnJoystickHolding;
        joystick.OnSkillJoystickMoveEnd += OnJoystickMoveEnd;
    }

    void RemoveJoystickListener () {
        joystick.OnSkillJoystickPress -= OnJoystickPress;
        joystick.OnSkillJoystickMoveStart -= OnJoystickMoveStart;
        joystick.OnSkillJoystickHolding -= OnJoystickHolding;
        joystick.OnSkillJoystickMoveEnd -= OnJoystickMoveEnd;
    }

    /// <summary>
    /// Reloads the display for the pickup in replaceMapCell. Unlike InitSkillInfo, it takes maxNum
    /// from the item's stack and can both show and hide the count label. RepalceItem must call it
    /// before RefreshNum, which reads the itemId and maxNum set here.
    /// </summary>
    private void ResetSkillInfo () {
        itemId = replaceMapCell.itemData.id;
        // The count label shows unless the item is a Skill whose var2 is -1, which IsCanAttack
        // also treats as costing nothing.
        numText.gameObject.SetActive (DataManager.Instance.itemDataList.itemDict[itemId].type != EnumItemType.Skill || float.Parse (DataManager.Instance.itemDataList.itemDict[itemId].var2) != -1);

        if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Skill) {
            int skillId = DataManager.Instance.itemDataList.itemDict[itemId].var1;
            countDownTime = DataManager.Instance.skillInfoList.GetData (skillId).coolDown;
        }
        maxNum = DataManager.Instance.itemDataList.itemDict[itemId].stack;
        if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Armor) {
            maxNum = DataManager.Instance.itemDataList.itemDict[itemId].var1;
        }
        // Loads the sprite from Resources/UI/ugui/SkillIcon by the item's icon name; SetNativeSize
        // then sizes the image to that sprite.
        btnSkill.image.sprite = Resources.Load ("UI/ugui/SkillIcon/" + DataManager.Instance.itemDataList.itemDict[itemId].icon, typeof (Sprite)) as Sprite;
        btnSkill.image.SetNativeSize ();
    }

    public void InitSkillInfo (string id, Vector3 position, int _maxNum, int _pos, bool _isJoystick = true) {

        itemId = id;
        pos = _pos;

        if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Skill) {
            int skillId = DataManager.Instance.itemDataList.itemDict[itemId].var1;
            countDownTime = DataManager.Instance.skillInfoList.GetData (skillId).coolDown;
            // This method only hides the label, so for other items it keeps its current state.
            if (float.Parse (DataManager.Instance.itemDataList.itemDict[itemId].var2) == -1) {
                numText.gameObject.SetActive (false);
            }
        }
        else if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Armor) {

            // Lights one level icon per var3, so armorLevel needs at least var3 entries.
            for (int i = 0; i < DataManager.Instance.itemDataList.itemDict[itemId].var3; i++) {
                armorLevel[i].gameObject.SetActive (true);
            }
        }
        isJoystick = _isJoystick;
        maxNum = _maxNum;
        if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Armor) {
            maxNum = DataManager.Instance.itemDataList.itemDict[itemId].var1;
        }
        btnSkill.image.sprite = Resources.Load ("UI/ugui/SkillIcon/" + DataManager.Instance.itemDataList.itemDict[itemId].icon, typeof (Sprite)) as Sprite;
        btnSkill.image.SetNativeSize ();

        transform.localPosition = position;

        // Joystick mode disables the Button component so input arrives only through the joystick
        // events. Button mode hides the joystick and leaves the Button active.
        if (isJoystick) {
            AddJoystickListener ();
            btnSkill.enabled = false;
            joystick.gameObject.SetActive (true);
        }
        else {
            btnSkill.enabled = true;
            joystick.gameObject.SetActive (false);
        }

    }

    /// <summary>
    /// A non-armor pickup the player already holds is not swapped: the prompt just closes. Armor,
    /// or an item not yet held, goes through RepalceItem, and the old item is dropped.
    /// </summary>
    public void OnClickRepalce () {
        if (DataManager.Instance.itemDataList.GetData (replaceMapCell.itemData.id).type != EnumItemType.Armor && GameMain.Instance.localPlayerActor.roleData.itemNumDict.ContainsKey (replaceMapCell.itemData.id)) {
            SetReplaceIcon (false);
            return;
        }
        RepalceItem (false);
    }

    /// <summary>
    /// Acts only on the hp potion with a count above 0. It is ignored while any slot is aiming, the
    /// player is rolling, or a supply is already running; the parsed var2 is passed to
    /// ShowCureInfo.
    /// </summary>
    public void OnClickSKill () {
        if (GameMain.Instance.isPressSkill || GameMain.Instance.localPlayerActor.actor.curAction == EnumRoleAction.ROLL)
            return;

        if (itemId == "potion_hp_1" && (int)GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId] > 0) {

            if (GameMain.Instance.IsSupplying()) {
                return;
            }
            Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX ("Audio/sfx/eat_hp_potion");
            GameMain.Instance.UMSetCurUseWeaponData (itemId);
            GameMain.Instance.ShowCureInfo (itemId, float.Parse (DataManager.Instance.itemDataList.itemDict[itemId].var2));

        }
    }
    /// <summary>
    /// Same checks and effect as the parameterless overload; the clicked object is ignored.
    /// </summary>
    private void OnClickSKill (GameObject go) {
        if (GameMain.Instance.isPressSkill || GameMain.Instance.localPlayerActor.actor.curAction == EnumRoleAction.ROLL)
            return;
        if (itemId == "potion_hp_1" && (int)GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId] > 0) {

            if (GameMain.Instance.IsSupplying()) {
                return;
            }
            Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX ("Audio/sfx/eat_hp_potion");
            GameMain.Instance.UMSetCurUseWeaponData (itemId);
            GameMain.Instance.ShowCureInfo (itemId, float.Parse (DataManager.Instance.itemDataList.itemDict[itemId].var2));

        }
    }

    private void OnClickRepalce (GameObject go) {
        if (DataManager.Instance.itemDataList.GetData (replaceMapCell.itemData.id).type != EnumItemType.Armor && GameMain.Instance.localPlayerActor.roleData.itemNumDict.ContainsKey (replaceMapCell.itemData.id)) {
            SetReplaceIcon (false);
            return;
        }
        RepalceItem (false);
    }



    /// <summary>
    /// isAutoReplce true, used for the fist, skips dropping the old item back on the map.
    /// </summary>
    private void RepalceItem (bool isAutoReplce = false) {
        ResetSkillInfo ();
        RefreshNum (replaceMapCell.num);
        SetReplaceIcon (false);
        ItemData tmpItemData = replaceMapCell.itemData;
        if (tmpItemData.type == EnumItemType.Skill) {
            Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX ("Audio/sfx/getGun");
        }
        else {
            Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX ("Audio/sfx/getItem");
        }
        // pos holds comma-separated slot indices, so "0,1" becomes [0, 1]. For each slot, the item
        // recorded there is looked up and its button's replace prompt is hidden, since this pickup
        // is being taken.
        int[] posArray = System.Array.ConvertAll (tmpItemData.pos.Split (new char[] { ',' }), s => int.Parse (s));
        foreach (var item in posArray) {
            string key = GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[item];
            if (GameMain.Instance.localPlayerActor.roleData.uiButtonDict.ContainsKey (key)) {
                GameMain.Instance.localPlayerActor.roleData.uiButtonDict[key].SetReplaceIcon (false);
            }
        }

        // The old id leaves both dictionaries before this button is added under the new id, so
        // lookups by the old id no longer reach this slot.
        GameMain.Instance.localPlayerActor.roleData.itemNumDict.Remove (replaceId); //移除被替换武器
        GameMain.Instance.localPlayerActor.roleData.uiButtonDict.Remove (replaceId); //移除被替换武器
        GameMain.Instance.localPlayerActor.roleData.uiButtonDict.Add (replaceMapCell.itemData.id, this); //添加UI信息
        GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[(int)pos] = replaceMapCell.itemData.id; //添加武器记录
        // Armor passes OnClickRepalce even when already held, so its id may already have a count
        // entry; the count is therefore added or overwritten.
        if (!GameMain.Instance.localPlayerActor.roleData.itemNumDict.ContainsKey (replaceMapCell.itemData.id)) {
            GameMain.Instance.localPlayerActor.roleData.itemNumDict.Add (replaceMapCell.itemData.id, replaceMapCell.num);
        }
        else {
            GameMain.Instance.localPlayerActor.roleData.itemNumDict[replaceMapCell.itemData.id] = replaceMapCell.num;
        }
        // All three level icons are cleared before var3 of them are lit again, so a lower-level
        // armor does not keep extra icons; armorLevel needs at least three entries.
        if (replaceMapCell.itemData.type == EnumItemType.Armor) {
            for (int i = 0; i < 3; i++) {
                armorLevel[i].gameObject.SetActive (false);
            }
            for (int i = 0; i < replaceMapCell.itemData.var3; i++) {
                armorLevel[i].gameObject.SetActive (true);
            }
            GameMain.Instance.RefreshDurability (GameMain.Instance.localPlayerActor.roleData.id, replaceMapCell.itemData.id, replaceMapCell.num);
        }
        GameMain.Instance.RemoveItemToMap (replaceMapCell.id);

        // The old item drops at the player's position with the count it had when the swap was
        // offered.
        if (!isAutoReplce) {
            GameMain.Instance.DropReplaceWeapon (GameMain.Instance.localPlayerActor.transform.position, replaceId, replaceNum);
        }

    }

    public void SetReplaceIcon (bool isVisible) {
        btnReplace.SetActive (isVisible);
    }

    /// <summary>
    /// The itemId parameter is the slot's current item, not the pickup. A current "fist" is
    /// replaced at once, with no prompt and no drop; anything else shows the replace button and
    /// waits for OnClickRepalce.
    /// </summary>
    public void SetReplaceWeaponInfo (string itemId, int num, MapCell cell) {
        replaceId = itemId;
        replaceNum = num;
        replaceMapCell = cell;
        if (itemId == "fist") { //自动替换拳头

            SetReplaceIcon (false);
            RepalceItem (true);
        }
        else {
            SetReplaceIcon (true);
        }

    }

    /// <summary>
    /// Writes "n/max" only while the label is visible. For Armor the bar fill is (maxNum - n) /
    /// maxNum, so maxNum 100 and n 30 give 0.7.
    /// </summary>
    public void RefreshNum (int n) {

        if (numText.gameObject.activeSelf) {
            numText.text = n.ToString () + "/" + maxNum;
        }
        if (DataManager.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Armor) {
            armorHp.fillAmount = ((int)maxNum - n) * 1f / (int)maxNum;

        }

    }

    /// <summary>
    /// Fails during cooldown or when the held count is below the cost. The cost is var3, or 0 when
    /// var2 is -1; so var3 2 with 1 held fails, while a var2 -1 item passes even with 0 held.
    /// </summary>
    bool IsCanAttack (out int consumeNum) {
        consumeNum = 0;
        if (isCDing) {
            return false;
        }
        if (float.Parse (DataManager.Instance.itemDataList.itemDict[itemId].var2) != -1) {
            consumeNum = DataManager.Instance.itemDataList.itemDict[itemId].var3;
        }
        if ((int)GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId] < consumeNum) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Inclusive rectangle test of the current touch. With cancelSkillPos (100, 50) and size (80,
    /// 40), it accepts x from 100 to 180 and y from 50 to 90.
    /// </summary>
    bool IsInCancelSkillRanage () {
        if (joystick.GetCurrentTouchPos ().x >= GameMain.Instance.cancelSkillPos.x && joystick.GetCurrentTouchPos ().x <= GameMain.Instance.cancelSkillPos.x + GameMain.Instance.cancelSkillSize.x &&
            joystick.GetCurrentTouchPos ().y >= GameMain.Instance.cancelSkillPos.y && joystick.GetCurrentTouchPos ().y <= GameMain.Instance.cancelSkillPos.y + GameMain.Instance.cancelSkillSize.y) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Aiming starts only after this slot accepted the press; the Joystick fire model lets Holding
    /// steer the assist.
    /// </summary>
    private void OnJoystickMoveStart (Joystick joystick) {
        if (joystick.joystickType == EnumJoystickType.Skill) {

            if (isCDing || !isPress || GameMain.Instance.localPlayerActor.actor.curAction == EnumRoleAction.ROLL)
                return;
            isMoveStart = true;
            GameMain.Instance.localPlayerActor.SetOpenFireOpModel (EnumAttackDir.Joystick);
        }
    }

    // 持续按下
    private void OnJoystickHolding (Joystick joystick) {

        if (joystick.joystickType == EnumJoystickType.Skill) {

            if (!isMoveStart || isCDing || !isPress || GameMain.Instance.localPlayerActor.actor.curAction == EnumRoleAction.ROLL)
                return;

            // Any aiming drag interrupts a running supply. The assist follows the stick only while
            // the fire model is still Joystick, with stick x and y mapped to world x and z.
            GameMain.Instance.InterruptionSupply ();
            if (GameMain.Instance.localPlayerActor.opModel == EnumAttackDir.Joystick) {
                GameMain.Instance.SkillAssistScope (joystick.joystickAxis);
                GameMain.Instance.SetSkillAssistDir (Quaternion.LookRotation (new Vector3 (joystick.JoystickAxis.x, 0f, joystick.JoystickAxis.y)), itemId == "awm");
            }
        }
    }
    /// <summary>
    /// Clears isMoveStart so this press needs its own drag before Holding aims. The press is
    /// refused while another slot holds isPressSkill or the player rolls; during the guide, it is
    /// also refused unless the guide allows the skill button.
    /// </summary>
    private void OnJoystickPress (Joystick joystick) {
        isMoveStart = false;
        if (joystick.joystickType == EnumJoystickType.Skill) {

            if (GameMain.Instance.isPressSkill || GameMain.Instance.localPlayerActor.actor.curAction == EnumRoleAction.ROLL)
                return;

            if (PlayerData.Instance.isGuiding && Singleton<UIGuideInMap>.Instance != null) {
                if (!Singleton<UIGuideInMap>.Instance.isCanSkillButton) {
                    joystick.SetLighting (0.0f);
                    joystick.thumbIcon.gameObject.SetActive (false);
                    return;
                }
                else {
                    Singleton<UIGuideInMap>.Instance.guideStep2.HideSkillInfo ();
                }
            }

            if (isCDing) {
                joystick.SetLighting (0.0f);
                joystick.thumbIcon.gameObject.SetActive (false);
                return;
            }
            // Set even when the checks below return, so the release still passes through MoveEnd,
            // which clears the shared flag.
            isPress = true;
            GameMain.Instance.isPressSkill = true;

            if (GameMain.Instance.localPlayerActor == null) {
                return;
            }

            int consumeNum;
            if (!IsCanAttack (out consumeNum)) {
                return;
            }
            GameMain.Instance.UMSetCurUseWeaponData (itemId);
            joystick.SetLighting (1.0f);
            btnSkill.image.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
            int skillId = DataManager.Instance.itemDataList.itemDict[itemId].var1;
            // awm enters the sniper start action with its model, an infrared sight and a camera
            // stretch; grenade enters the cast action; every item gets the skill assist.
            if (itemId == "awm") {
                GameMain.Instance.localPlayerActor.actor.SetAction (EnumRoleAction.ATK_SNIPER_START);
                GameMain.Instance.localPlayerActor.actor.ShowCurWeaponModel (itemId, GameMain.Instance.localPlayerActor.roleData.sex, false);
                ShowSnipeInfrared (skillId);
                GameMain.Instance.PlayCameraStretch ();
            }
            else if (itemId == "grenade") {
                GameMain.Instance.localPlayerActor.actor.SetAction (EnumRoleAction.CAST);
                GameMain.Instance.localPlayerActor.actor.ShowCurWeaponModel (itemId, GameMain.Instance.localPlayerActor.roleData.sex, false);

            }

            GameMain.Instance.localPlayerActor.ShowSKillAssist (skillId);

        }
    }

    /// <summary>
    /// The effect is parented to the actor with zero local offset and rotation so it moves with the
    /// actor, then it plays for the skill.
    /// </summary>
    private void ShowSnipeInfrared (int skillID) {
        GameObject go = GameObject.Instantiate (Singleton<SkillManager>.Instance.effectInfrared);
        go.transform.parent = GameMain.Instance.localPlayerActor.actor.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;

        Infrared infrared = go.GetComponent<Infrared> ();
        infrared.PlayInfrared (skillID);

    }

    /// <summary>
    /// A release fires unless the touch ends in the cancel area, which cancels without spending
    /// count. The shot direction is the stick axis laid on the ground plane and normalized.
    /// </summary>
    private void OnJoystickMoveEnd (Joystick joystick) {

        if (joystick.joystickType == EnumJoystickType.Skill) {

            if (!isPress)
                return;

            isPress = false;
            GameMain.Instance.isPressSkill = false;
            ItemData itemData = DataManager.Instance.itemDataList.itemDict[itemId];
            int skillId = itemData.var1;
            SkillInfoData skillInfoData = DataManager.Instance.skillInfoList.GetData (skillId);
            if (IsInCancelSkillRanage ()) {
                GameMain.Instance.OnCancelSkill (skillId);
                return;
            }
            int consumeNum;
            if (!IsCanAttack (out consumeNum)) {
                return;
            }

            GameMain.Instance.OnPlaySkill (skillInfoData, new Vector3 (joystick.joystickAxis.x, 0.0f, joystick.joystickAxis.y).normalized);
            GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId] -= consumeNum;
            RefreshNum (GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId]);
            // When the count runs out, the slot is cleared and the method returns before the scale
            // reset and the cooldown.
            if (GameMain.Instance.localPlayerActor.roleData.itemNumDict[itemId] <= 0) {
                GameMain.Instance.ClearWeaponData (itemId, pos);
                return;
            }
            btnSkill.image.rectTransform.localScale = new Vector3 (1f, 1f, 1f);

            // With isCarom, releases made at caromTimes 0 and 1 raise the counter without
            // cooldown, and the release made at 2, the third in a row, starts it.
            if (isCarom) {
                if (caromTimes >= 2) {
                    isCDing = true;
                    cdImg.fillAmount = 1;
                }
                else {
                    caromTimes++;
                }
            }
            else {
                isCDing = true;
                cdImg.fillAmount = 1;
            }

        }
    }
    void OnPress (GameObject go, bool state) {
        Debug.Log (go.name + "state:" + state);
    }

    /// <summary>
    /// Listeners were added only in joystick mode, so they are removed only then.
    /// </summary>
    void OnDestroy () {
        if (isJoystick) {
            RemoveJoystickListener ();
        }
    }

    /// <summary>
    /// The fill drains by deltaTime / countDownTime per frame, so a 2-second cooldown drains 0.5
    /// per second. Image.fillAmount clamps to 0..1, so the exact comparison with 0 is reached; a
    /// countDownTime of 0 gives an infinite step that clamps to 0 within one frame.
    /// </summary>
    void Update () {
        if (isCDing) {
            cdImg.fillAmount -= 1.0f / countDownTime * Time.deltaTime;
            if (cdImg.fillAmount == 0) {
                isCDing = false;
                if (isCarom) {
                    caromTimes = 0;
                }
            }
        }
    }

}
