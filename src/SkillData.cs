/// <summary>
/// A saved skill: its id, which also names its sprite, and a locked flag.
/// </summary>
public class SkillData
{
	public string skillID;
	public bool isLocked;
}
