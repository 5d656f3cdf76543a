using UnityEngine;

public class BossController : MonoBehaviour
{
	public static BossController Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Opens the portal: pops up a tappable icon of the dungeon event "Portal".
	/// </summary>
	public void AddPortalEvent()
	{
		DungeonEventData data = DungeonEventData.ReturnItem("Portal") ?? new DungeonEventData("Portal","event_portal",new Color[] { new Color(0.5f,0.3f,0.9f,1) });
		GameObject icon = (GameObject)Instantiate(Resources.Load("EventIcon"),new Vector3(0,0,0),Quaternion.identity);
		icon.GetComponent<IconDescription>().INI(data,data.colors,data.spriteID,data.EventName,true);
		icon.GetComponent<IconDescription>().PopUp();
	}
}
