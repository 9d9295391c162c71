/*
 * Fills one log row's labels, either from a LogData record (time, attacker, target, HP before and
 * after, skill) or from a single string placed in logLabel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogItem : MonoBehaviour {

	public UILabel atkName;
	public UILabel htiName;
	public UILabel prvHp;
	public UILabel curHp;
	public UILabel skillName;
	public UILabel timeLabel;
	public UILabel logLabel;

	// Use this for initialization
	void Start () {
	}

	public void InitLogItem(LogData data)
	{
		timeLabel.text = data.time;
		atkName.text = data.atkName;
		htiName.text = data.hitName;
		prvHp.text = data.prvHp.ToString();
		curHp.text = data.curHp.ToString();
		// The skill name is shown wrapped in parentheses.
		skillName.text = "(" + data.skillName + ")";
	}

	public void InitLogItem(string info)
	{
		logLabel.text = info;
	}

	// Update is called once per frame
	void Update () {
	}
}
