using UnityEngine;

public class Rays : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// This has an empty body, so calling it has no effect.
	/// </summary>
	public void RotateRays (){
	
	}
}
