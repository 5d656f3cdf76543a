using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ControllerSkills : MonoBehaviour
{
	public static ControllerSkills Instance;
	public List<ButtonGameSkill> list_btnSkills = new List<ButtonGameSkill>();

	/// <summary>
	/// The charges held on all the skill buttons.
	/// </summary>
	public int currentAmount {
		get { return list_btnSkills.Sum(btn => btn.charges); }
	}

	void Awake()
	{
		Instance = this;
	}
}
