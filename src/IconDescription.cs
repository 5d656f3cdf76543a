/*
 * DescriptionArgs pairs a describable item with its colours. IconDescription is a tk2d icon that
 * displays such args. INI sets the sprite, args, ID and tapping flag and starts the icon at scale
 * zero. PopUp then grows it to 0.75, and UnPopUp shrinks it and destroys it. When tapping is
 * allowed, a click that raycasts onto this object looks up the DungeonEventData by ID. It then
 * spawns a fresh event icon and opens the "LightInformer" menu with it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DescriptionArgs : EventArguments{
	public IDescribable item;
	public Color[] cols;
	public DescriptionArgs(IDescribable item,Color[] cols){
		this.item = item;
		this.cols = cols;
	}
}

public class IconDescription : MonoBehaviour 
{
	
	[SerializeField]
	private bool allowTaping;
	public tk2dBaseSprite spr_icon;

	public tk2dBaseSprite spr_border;
	[SerializeField]
	DescriptionArgs args;
	
	public string ID;
	
	[SerializeField]
	List<tk2dBaseSprite> sprList = new List<tk2dBaseSprite>();
	
	public DescriptionArgs GetDescribableItem(){
		return args;
	}
	
	/// <summary>
	/// Call before PopUp: the icon starts at zero scale and stays invisible until popped.
	/// </summary>
	public void INI (IDescribable item,Color[] cols,string sprID,string ID = "",bool allowTaping = false){
		spr_icon.SetSprite(sprID);
		args = new DescriptionArgs(item,cols);
		this.ID = ID;
		this.allowTaping = allowTaping;
		transform.localScale = new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Applies the same layer and order to every sprite in sprList; an empty list changes nothing.
	/// </summary>
	public void SetOrder(int layer,int order){
		for(int i=0;i<sprList.Count;i++){
			sprList[i].SortingOrder = order;
			sprList[i].renderer.sortingLayerID = layer;
		}
	}
	
	public void PopUp(){
		Go.to(transform,0.4f,new GoTweenConfig().scale(0.75f, false).setEaseType(GoEaseType.BackOut));
	}
	
	public void UnPopUp(){
		Go.to(transform,0.2f,new GoTweenConfig().scale(0, false).setEaseType(GoEaseType.BackIn));
		// The 0.35 s wait outlasts the 0.2 s shrink, so destruction happens after the icon has
		// vanished.
		Go.Wait(this,0.35f,(obj) => {
			Destroy(gameObject);
		});
		
	}
	
	
	private void Update(){
		if(allowTaping == true){
			if (Input.GetMouseButtonDown(0)) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// Uses 3D physics, so this object needs a 3D collider to be hit.
				if (Physics.Raycast(
					ray, 
					out hit, 
					Mathf.Infinity)) {
					
					if(hit.collider.gameObject == gameObject){
						// Precondition: ID names an event registered in DungeonEventData.DataList.
						DungeonEventData data = DungeonEventData.ReturnItem(ID);
						
						Hashtable menuData = new Hashtable();
						GameObject icon = Instantiate(Resources.Load("EventIcon"),new Vector3(0,60,0),Quaternion.identity) as GameObject;
						// The copy gets an empty ID and tapping off, so clicking it does not open
						// another menu.
						icon.GetComponent<IconDescription>().INI(data,data.colors,data.spriteID,string.Empty,false);
						menuData.Add("item",icon);
						menuData.Add("itemID",ID);
						AdvanceSingleton<GlobalController>.Instance.AddMenu("LightInformer",menuData,true,"Menus");
					}
				}
			}
			
		}
	}
	

}
