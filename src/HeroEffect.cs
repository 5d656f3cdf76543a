using UnityEngine;

/// <summary>
/// An effect on the hero that wears off after its turns; with -1 turns it stays.
/// </summary>
public class HeroEffect : MonoBehaviour
{
	public int turns;

	void OnEnable()
	{
		GameController.BattleTurnEvent += Turn;
	}

	void OnDisable()
	{
		GameController.BattleTurnEvent -= Turn;
	}

	void Turn()
	{
		turns--;
		if (turns == 0) {
			Destroy(this);
		}
	}
}
