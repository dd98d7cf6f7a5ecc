/*
 * Forwards each particle hit to the parent's ChildCollision as this child's name and the other
 * object's tag, ignoring repeats for 0.01 s.
 */
using UnityEngine;
using System.Collections;

public class ProBomberDmg : MonoBehaviour {
	
	
	bool hit;
	Material originalMat;

	
	IEnumerator OnParticleCollision(GameObject som){
		if (!hit){
			hit = true;
			string[] par = new string[2];
			par[0] = transform.name;
			par[1] = som.tag;
			transform.parent.SendMessage("ChildCollision", par);
			yield return new WaitForSeconds(0.01f);
			hit = false;
		}
		yield return new WaitForSeconds(0.00001f);
	}
	
	
}
