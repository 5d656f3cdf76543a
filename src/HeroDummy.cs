/*
 * Shows the hero's picture and registers it on Awake. AnimationTrigger swaps the sprite to
 * "hero_<trigger>", and BlinkHero sets alpha to 0.5 for 0.2 seconds before restoring full opacity.
 */
using UnityEngine;

/// <summary>
/// The hero's picture in the dungeon.
/// </summary>
public class HeroDummy : MonoBehaviour
{
	public static HeroDummy Instance;

	void Awake()
	{
		Instance = this;
	}

	public void AnimationTrigger(string trigger)
	{
		GetComponent<tk2dBaseSprite>().SetSprite("hero_" + trigger);
	}

	public void BlinkHero()
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		sprite.color = new Color(1,1,1,0.5f);
		Go.Wait(this,0.2f,(obj) => {
			sprite.color = new Color(1,1,1,1);
		});
	}
}
