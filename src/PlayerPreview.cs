/*
 * Runs a preview character's Animator. Each enable sets state 0 and starts a coroutine that sets
 * state 1 after five seconds, and InitWeaponData attaches a weapon prefab under l_hand.
 */
using UnityEngine;
using System.Collections;
using EvroLio;

public class PlayerPreview : MonoBehaviour {

    public Animator animator = null;

    public GameObject l_hand = null;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        EventActionOver();
    }

    IEnumerator PlayerAnimation()
    {
        yield return new WaitForSeconds(5);

        animator.SetInteger("state",1);
    }

    public void EventActionOver()
    {
        animator.SetInteger("state",0);

        // Coroutines from earlier calls keep running, and each one sets state 1 five seconds after
        // it started.
        StartCoroutine(PlayerAnimation());
    }

    public void InitWeaponData()
    {
        if (l_hand != null)
        {
            GameObject weaponPrefab = ResourceLoader.Load("Prefabs/Items/Women/CJ_w_weapon_arrow_model") as GameObject;
            weaponPrefab.layer = 9;

            var weapon = NGUITools.AddChild(l_hand, weaponPrefab);

            // Only the direct children of the new weapon are reset and moved to layer 9, and
            // deeper descendants keep their own values.
            foreach (Transform tf in weapon.transform)
            {
                tf.localScale = Vector3.one;

                tf.localRotation = Quaternion.identity;

                tf.localPosition = Vector3.zero;

                tf.gameObject.layer = 9;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
