using UnityEngine;

/// <summary>
/// A button: a tap on its collider sends methodName to target.
/// </summary>
public class Button_listener : MonoBehaviour
{
	public Button_renderer btn_renderer;
	public GameObject target;
	public string methodName;

	void OnMouseDown()
	{
		target.SendMessage(methodName);
	}
}
