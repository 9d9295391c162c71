/// <summary>
/// One weapon a bot carries: its skill, the shots left (-1: unlimited) and the cooldown before the next.
/// </summary>
public class AIWeaponData
{
    public string itemID;
    public int count;
    public SkillInfoData skillInfo;
    public float coolDownTime;

    public void InitData(string itemId, int num)
    {
        itemID = itemId;
        count = num;
        skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(Singleton<DataManager>.Instance.itemDataList.GetData(itemId).var1);
        coolDownTime = 0;
    }

    public void Update(float deltaTime)
    {
        if (coolDownTime > 0)
        {
            coolDownTime -= deltaTime;
        }
    }

    public bool IsCanShoot()
    {
        return coolDownTime <= 0 && count != 0;
    }

    public void Shoot()
    {
        if (count > 0)
        {
            count--;
        }
        coolDownTime = skillInfo.coolDown;
    }
}
