// Stand-in for 2D Toolkit, a sprite renderer: sprites and text meshes only keep what they would show.
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName;
	public tk2dSpriteCollectionData collection;
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;

	public void SetSprite(string name)
	{
		spriteName = name;
	}

	public void SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		this.collection = collection;
		spriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
