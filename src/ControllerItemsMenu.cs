/*
 * Registers itself on Awake and holds the equip buttons that BuildDungeon adds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerItemsMenu : MonoBehaviour
{
	public static ControllerItemsMenu Instance;
	public List<ButtonGameItem> list_btnEquipItems = new List<ButtonGameItem>();

	void Awake()
	{
		Instance = this;
	}
}
