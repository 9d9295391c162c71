/*
 * Shows a role's HP bar and name label.
 */
using UnityEngine;
using EvroLio.RuntimeDataProtection;

public class RoleInfo : MonoBehaviour {
    public UISprite hpSpr;
    public UILabel nameLabel;

	// Use this for initialization
	void Start () {
	
	}

    public void RefeshHp(EncryptInt hp)
    {
        // Multiplying by 1f makes the division floating point, so an hp of 50 with a config value
        // of 200 fills 0.25 rather than 0.
        hpSpr.fillAmount = (int)hp / ((int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("hp") * 1f);
    }
}
