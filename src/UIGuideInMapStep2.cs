/*
 * Second map guide step, teaching movement and then a skill. InitData, called from
 * UIGuideInMap.OnClickStep, looks up the joystick and skill button under GameMain and starts a
 * timed sequence: a pointer on the joystick with a prompt, then after 1.5 s the mask drops and
 * isFindItem is set. ShowSkillInfo starts the second phase, clearing the nav path, raising the
 * mask and pointing at the skill button; HideSkillInfo closes the step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EldaTec;
using UnityEngine.UI;

public class UIGuideInMapStep2 : MonoBehaviour {

	//箭头儿
	public GameObject handLeftEffect;
	public GameObject handRightEffect;
	private Joystick _joystick;
	private GameObject _skill;

	public GameObject leftHandEffect;
	public GameObject rightHandEffect;

	public GameObject mask;
	public GameObject dialog;
	public GameObject rightDialog;
	public Text titleText;

	//箭头的区域定位
	private Vector3 _joyHandVec = new Vector3(214f, 73f, 0);
	private Vector3 _skillHandVec = new Vector3(452f, 71f, 0);
	
	// Use this for initialization
	public void InitData () {
		// These paths must match the scene hierarchy under GameMain, or Find returns null and
		// GetComponent throws.
		_joystick = GameMain.Instance.transform.Find("UI/Canvas/Joystick/Joystick").GetComponent<Joystick>();
		_skill = GameMain.Instance.transform.Find("UI/Canvas/GameInfo/SkillInfo/Skill5").gameObject;

		_joystick.SetLighting(1f);
		_joystick.thumbIcon.gameObject.SetActive(true);
		StartCoroutine(ShowLeftHandEffect());
	}

	public IEnumerator ShowLeftHandEffect() {
		yield return new WaitForSeconds(0.5f);
		// The field is replaced by the new instance, which is what UIGuideInMap.HideStep2 later
		// hides.
		leftHandEffect = UITools.AddChild(_joystick.gameObject,handLeftEffect);
		leftHandEffect.SetActive(true);
		leftHandEffect.transform.localPosition = _joyHandVec;
		dialog.SetActive(true);
		titleText.gameObject.SetActive(true);
		titleText.text = Localization.Get("IDS_MESSAGE_GUIDE_8");
		StartCoroutine(LeftHandEffectOver());
	}
	
	private IEnumerator LeftHandEffectOver() {
		yield return new WaitForSeconds(1.5f);
		Singleton<UIGuideInMap>.Instance.isFindItem = true;
		Singleton<UIGuideInMap>.Instance.isFindAIRole = false;
		mask.SetActive(false);
	}

	/// <summary>
	/// Swaps the singleton flags from item search to AI role search and raises the mask again for
	/// 1.5 s.
	/// </summary>
	public void ShowSkillInfo() {
		Singleton<UIGuideInMap>.Instance.isFindItem = false;
		GameMain.Instance.guideItemInfo.ClearNaveMeshPath();
		Singleton<UIGuideInMap>.Instance.isFindAIRole = true;
		mask.SetActive(true);
		StartCoroutine(ShowRightHandEffect());
	}

	/// <summary>
	/// True while the mask is active, that is, during the timed windows after each pointer appears.
	/// </summary>
	public bool IsCanMove () {
		return mask.activeSelf;
	}

	public void HideSkillInfo() {
		this.gameObject.SetActive(false);
		// Null-checked because the skill pointer only exists once ShowRightHandEffect has run.
		if (rightHandEffect != null) {
			rightHandEffect.SetActive(false);
		}
		rightDialog.SetActive(false);
		mask.SetActive(false);
	}

	public IEnumerator ShowRightHandEffect() {
		yield return new WaitForSeconds(0.5f);
		Singleton<UIGuideInMap>.Instance.isCanSkillButton = true;
		rightHandEffect = UITools.AddChild(_skill.gameObject,handRightEffect);
		rightHandEffect.SetActive(true);
		rightHandEffect.transform.localPosition = _skillHandVec;
		rightDialog.SetActive(true);
		titleText.text = Localization.Get("IDS_MESSAGE_GUIDE_10");
		StartCoroutine(RightHandEffectOver());
	}

	private IEnumerator RightHandEffectOver() {
		yield return new WaitForSeconds(1.5f);
		mask.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		dialog.SetActive(false);
		rightDialog.SetActive(false);
		titleText.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
