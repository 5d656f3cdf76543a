using System.Collections;
using UnityEngine;

/// <summary>
/// The menu that a tapped icon opens: the icon, with its item's name and description.
/// </summary>
public class LightInformer : MonoBehaviour
{
	void InitMenu(Hashtable data)
	{
		GameObject icon = (GameObject)data["item"];
		string[] description = icon.GetComponent<IconDescription>().GetDescribableItem().item.iGetDescription(HEXCOLORBASE.dark);
		icon.transform.parent = transform;
		icon.GetComponent<IconDescription>().PopUp();
		transform.FindChild("txt_name").GetComponent<tk2dTextMesh>().text = description[0];
		transform.FindChild("txt_description").GetComponent<tk2dTextMesh>().text = description[1];
	}
}
