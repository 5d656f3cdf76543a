using System;
using UnityEngine;

public class ItemRecievedInfo : MonoBehaviour
{
	/// <summary>
	/// Shows the text, closes after the seconds, then calls onClosed.
	/// </summary>
	public void ShowText(string text,float seconds,Action onClosed = null)
	{
		GetComponent<tk2dTextMesh>().text = text;
		Go.Wait(this,seconds,(obj) => {
			Destroy(gameObject);
			if (onClosed != null) {
				onClosed();
			}
		});
	}
}
