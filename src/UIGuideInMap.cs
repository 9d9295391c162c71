/*
 * Shared singleton holding the map guide's flags, which the step components set and read;
 * OnClickStep swaps step 1 for step 2 only once step 1 has set isCanNextStep.
 */
using UnityEngine;

public class UIGuideInMap : Singleton<UIGuideInMap> {

	//上一步下一步是否生效
	public bool isCanNextStep = false;
	public UIGuideInMapStep1 guideStep1;
	public UIGuideInMapStep2 guideStep2;

	public bool isFindItem = false;
	public bool isFindAIRole = false;
	public bool isCanSkillButton = false;

	public UIGuideInMap () {
	
	}

	// Use this for initialization
	void Start () {
	}

	public void HideStep2() {
		guideStep2.leftHandEffect.SetActive(false);
		guideStep2.dialog.SetActive(false);
	}

	public void OnClickStep() {
		if (isCanNextStep) {
			guideStep1.gameObject.SetActive(false);
			guideStep2.gameObject.SetActive(true);
			guideStep2.InitData();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
