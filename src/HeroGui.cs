using UnityEngine;

public class HeroGui : MonoBehaviour
{
	public static HeroGui use;
	public Transform hero_book;

	void Awake()
	{
		use = this;
	}

	/// <summary>
	/// The spell book swells and settles back once.
	/// </summary>
	public void HeroBookBlink()
	{
		Go.to(hero_book,0.15f,new GoTweenConfig().scale(1.3f).setIterations(2,GoLoopType.PingPong));
	}
}
