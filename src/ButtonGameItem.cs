using UnityEngine;

public class ButtonGameItem : MonoBehaviour
{
	public ItemData item;
	public int amount;

	/// <summary>
	/// Shows the item with its durability or amount, or the empty slot.
	/// </summary>
	public void RenderButton()
	{
		GetComponent<tk2dBaseSprite>().SetSprite(item == null ? "slot_empty" : item.picID);
		GetComponent<tk2dTextMesh>().text = item == null ? "" : item.haveDurability ? item.ReturnDurabilityString() : amount.ToString();
	}
}
