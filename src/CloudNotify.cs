/*
 * A single notice that registers itself on Awake; SendNotify sets its text and shows it, and
 * KillNotify hides it.
 */
using UnityEngine;

public class CloudNotify : MonoBehaviour
{
	public static CloudNotify Instance;

	void Awake()
	{
		Instance = this;
	}

	public void SendNotify(string text)
	{
		GetComponent<tk2dTextMesh>().text = text;
		gameObject.SetActive(true);
	}

	public void KillNotify()
	{
		gameObject.SetActive(false);
	}
}
