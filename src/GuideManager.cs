/*
 * Walks the player through UI objects named in a text resource, highlighting them one at a time.
 * Init picks the Title or Game resource by GuideType, splits it into names and calls NextStep.
 * NextStep starts a coroutine that polls for the named object, raises the shared mask, and gives
 * the object its own Canvas, raycaster and effect. Clicking the highlighted object strips these
 * and calls NextStep again, so _nowIndex moves one name per click until the list runs out and the
 * mask is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EldaTec;
using UnityEngine.UI;
using EvroLio;

public class GuideManager : MonoBehaviour {

	//箭头父物体
    private Transform _maskTransform;
	//当前走到哪一步
    private int _nowIndex = 0;
    private bool _isFinish = false;
    private string[] _nameArray;
    //高亮特效
    public GameObject effectGuidePrefab;
    private GuideType _guideType;
	//存放高亮物体名字的文本路径
	private string _fileTitlePath = "Data/Guide";
	private string _fileGamePath = "Data/GuideInGame";

	// Use this for initialization
	void Start () {

	}

    public void Init(GuideType type) {
        _guideType = type;
        if (!_isFinish) {
			string text = string.Empty;
			if (type == GuideType.Title) {
				text = Resources.Load<TextAsset>(_fileTitlePath).ToString();	
			} else if(type == GuideType.Game) {
				text = Resources.Load<TextAsset>(_fileGamePath).ToString();
			}
            // Only CRLF separates entries, so a file with bare LF line endings yields one name
            // holding the whole text; blank lines are dropped.
            _nameArray = text.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _nameArray.Length; i++) {
                Debug.Log("i:" + i + "name:" + _nameArray[i]);
            }
            NextStep();
        }
    }

    public void NextStep() {
        if (_nowIndex < _nameArray.Length) {
            ShowHightLight(_nameArray[_nowIndex]);
            _nowIndex++;
        } else {
			_maskTransform.gameObject.SetActive(false);
        }
    }

    private void ShowHightLight(string name,bool checkIsClone = true) {
        StartCoroutine(FindTargetGameObject(name));
    }

    private IEnumerator FindTargetGameObject(string name) {
        GameObject go = GameObject.Find(name);
        // Polls every 0.05 s with no time limit, so the target may be created after the step
        // starts.
        while (go == null) {
            yield return new WaitForSeconds(0.05f);
            go = GameObject.Find(name);
        }

		// The mask is loaded once and kept in _maskTransform for every later step.
		if (_maskTransform == null) {
			GameObject guideMask = ResourceLoader.Load("Prefabs/GuideMask") as GameObject;
			_maskTransform = UITools.AddChild(this.gameObject, guideMask).transform;
		}
        _maskTransform.SetAsLastSibling();

        // The added Canvas with overrideSorting at order 15 on the 2DUI layer sorts the target
        // apart from its parent canvas, and the GraphicRaycaster lets that canvas take clicks.
        go.AddComponent<Canvas>().overrideSorting = true;
        go.AddComponent<GraphicRaycaster>();
        go.GetComponent<Canvas>().sortingOrder = 15;
        go.GetComponent<Canvas>().sortingLayerName = "2DUI";
        GameObject go2 = UITools.AddChild(go, effectGuidePrefab);
        
		// Title and Game place the effect on opposite sides of the target, at x -120 or 100.
		if (_guideType == GuideType.Title) {
			go2.transform.localPosition = new Vector3(-120,0,0);
		} else if (_guideType == GuideType.Game) {
			go2.transform.localPosition = new Vector3(100,0,0);
		}
        EventTriggerListener.GetListener(go).onPointerClick += CancelHightLight;
    }

    private void CancelHightLight(GameObject go) {
        Destroy(go.GetComponent<GraphicRaycaster>());
        Destroy(go.GetComponent<Canvas>());
        // The lookup by this exact name only finds the effect if its instance carries that name.
        if (go.transform.Find("Effect_Guide(Clone)") != null) {            
            Destroy(go.transform.Find("Effect_Guide(Clone)").gameObject);
        }
        NextStep();
        EventTriggerListener.GetListener(go).onPointerClick -= CancelHightLight;
    }
}
