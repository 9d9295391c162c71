/*
 * First map guide step: Start hides both hands, both dialogs and the continue text, then a chain
 * of coroutines reveals them on a timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGuideInMapStep1 : MonoBehaviour {

	public GameObject leftHand;
	public GameObject rightHand;
	public GameObject leftDialog;
	public GameObject rightDialog;
	public Text continueText;

	// Use this for initialization
	void Start () {
		leftHand.SetActive(false);
		rightHand.SetActive(false);
		leftDialog.SetActive(false);
		rightDialog.SetActive(false);
		continueText.gameObject.SetActive(false);

		// Timeline: the left hand and dialog appear at 0.5 s, the right side at 2.5 s and the
		// continue text at 4.5 s, when isCanNextStep is set so a click can advance.
		StartCoroutine(DoLeftLogic());
	}

	private IEnumerator DoLeftLogic() {
		yield return new WaitForSeconds(0.5f);
		leftHand.SetActive(true);
		leftDialog.SetActive(true);
		StartCoroutine(DoRightLogic());
	}

	private IEnumerator DoRightLogic() {
		yield return new WaitForSeconds(2f);
		rightHand.SetActive(true);
		rightDialog.SetActive(true);
		StartCoroutine(ShowContinueText());
	}

	private IEnumerator ShowContinueText() {
		yield return new WaitForSeconds(2f);
		continueText.gameObject.SetActive(true);
		// Until this runs, UIGuideInMap.OnClickStep ignores clicks.
		Singleton<UIGuideInMap>.Instance.isCanNextStep = true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
