/// <summary>
/// A skill in play, wrapping the saved SkillData it was built from.
/// </summary>
public class GameSkill
{
	public SkillData skillData;
}
