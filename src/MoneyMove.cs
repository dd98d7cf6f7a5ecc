/*
 * Shows a floating money popup. TheStart displays the value after a plus sign with no decimals
 * (12.6 becomes "+13"), then the popup rises and fades every frame.
 */
using UnityEngine;

public class MoneyMove : MonoBehaviour {
	
	public void TheStart (float vall)
	{
		transform.GetComponent<TextMesh>().text = "+"+vall.ToString("F0");
		transform.renderer.enabled = true;
		transform.GetChild (0).renderer.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * Time.deltaTime, Space.World);
		// Rises one world unit per second and loses 1 alpha per second, so it is transparent after
		// about a second; the child and grandchild copy this color.
		transform.renderer.material.color = new Color (transform.renderer.material.color.r,transform.renderer.material.color.g,transform.renderer.material.color.b,transform.renderer.material.color.a - 1*Time.deltaTime);
		transform.GetChild (0).renderer.material.color = transform.renderer.material.color;
		transform.GetChild (0).GetChild (0).renderer.material.color = transform.renderer.material.color;
	}
}
