/*
 * Stretches the attached GUITexture's pixel inset to cover the whole screen on start.
 */
using UnityEngine;

public class bckgCameraScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		transform.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	
	}
}
