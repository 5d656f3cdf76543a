/// <summary>
/// A sprite whose picture can be switched by sprite name.
/// </summary>
public class Button_renderer : tk2dBaseSprite
{
	public void ChangeSpriteByName(string spriteName)
	{
		SetSprite(spriteName);
	}
}
