/*
 * Plays the particle system on the object named Particle System.
 */
using UnityEngine;

public class GradeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void PlayPArticle()
	{
		GameObject.Find ("Particle System").transform.particleSystem.Play ();
	}
	
}
