using UnityEngine;

/// <summary>
/// A shot in flight: it flies straight from where it left, at its skill's speed, until the skill's distance; what it
/// hits (a role's or a wall's OnTriggerEnter) stops or hides it. A hidden bullet is gone.
/// </summary>
public class Bullet : MonoBehaviour
{
    public bool isStop;
    public Role sender;
    public int skillID;
    public int comboCount;

    Vector3 startPos;
    Vector3 dir;
    float speed;
    float distance;

    public void Shoot(Role role, SkillInfoData skillInfo, Vector3 direction, int combo)
    {
        sender = role;
        skillID = skillInfo.id;
        comboCount = combo;
        speed = skillInfo.speed;
        distance = skillInfo.atkDistance;
        dir = direction.normalized;
        startPos = transform.position;
    }

    void Update()
    {
        if (isStop)
        {
            return;
        }
        transform.position += dir * speed * Time.deltaTime;
        if ((transform.position - startPos).sqrMagnitude >= distance * distance)
        {
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        Destroy(gameObject);
    }
}
