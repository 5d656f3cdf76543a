/*
 * Holds the three save slots and the two menu panels. Start initialises every slot, and opening
 * the hero menu hides the slot panel and shows the hero panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public static MainMenu Instance;
	public List<GameSaveSlot> slots = new List<GameSaveSlot>();
	public GameObject obj_slots;
	public GameObject obj_heroMenu;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		foreach (GameSaveSlot slot in slots) {
			slot.InitializeSlot();
		}
	}

	public void OpenHeroChooseMenu()
	{
		obj_slots.SetActive(false);
		obj_heroMenu.SetActive(true);
	}
}
