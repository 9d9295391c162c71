/*
 * Stops bullets that enter its trigger unless isAir is set, in which case they pass through
 * untouched.
 */
using UnityEngine;
using System.Collections;

public class Wall : MonoBehaviour {
    public bool isAir;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (!isAir)
        {
            // A bazooka shot goes to SkillManager with its current position. Shotgun pellets are
            // marked stopped and hidden a second later. Any other bullet is hidden at once.
            var bullet = other.transform.GetComponent<Bullet>();
            if (bullet != null)
            {
                if (bullet.skillID == (int)SkillID.BAZOOKA)
                {
                    Singleton<SkillManager>.Instance.DoBazookaBullet(bullet, ((GunBullet)bullet).transform.position);
                }
                else if (bullet.skillID == (int)SkillID.SHOTGUN)
                {
                    bullet.isStop = true;
                    StartCoroutine(HideBullet(bullet.gameObject));
                }
                else
                {
                    bullet.gameObject.SetActive(false);
                }
            }

        }
    }
    IEnumerator HideBullet(GameObject go)
    {
        // The coroutine runs on the wall, so it stops if the wall is disabled or destroyed first.
        yield return new WaitForSeconds(1f);
        go.gameObject.SetActive(false);
    }
}
