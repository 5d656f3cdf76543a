/*
 * A skill button that adds to its charge count and shows the new total as its text.
 */
using UnityEngine;

public class ButtonGameSkill : MonoBehaviour
{
	public GameSkill skill;
	public int charges;

	public SkillData skillData {
		get { return skill.skillData; }
	}

	public void AddValue(int value)
	{
		charges += value;
		GetComponent<tk2dTextMesh>().text = charges.ToString();
	}
}
