/// <summary>
/// One hit in the combat log: when, who hit whom, the target's hp before and after, and the skill.
/// </summary>
public class LogData
{
    public string time;
    public string atkName;
    public string hitName;
    public int prvHp;
    public int curHp;
    public string skillName;
}
