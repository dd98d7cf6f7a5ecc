/*
 * Relays particle hits on a mothership part to the object two levels up through a ChildCollision
 * message, passing the part's name and the tag of the particle's object; it also stores a weapon
 * damage value.
 */
using UnityEngine;
using System.Collections;

public class MothershipPartsScript : MonoBehaviour {

	private bool hit = false;
	private GameObject stuntxt;
	private GameObject insttext;
	private GameObject cann;
	public GameObject expPreff;
	private int WeaponDmg = 0;
	
	public int getWeaponDmg()
	{
		return WeaponDmg;
	}
	
	public void setWeaponDmg(int val)
	{
		WeaponDmg = val;
	}

	public void SuperIce () {
	}

	void Start (){
	}

	private IEnumerator OnParticleCollision (GameObject som)
	{
		if(!hit)
		{
			hit = true;
			string[] par = new string[2];
			par[0] = transform.name;
			par[1] = som.tag;
			transform.parent.parent.SendMessage ("ChildCollision",par);
			// While hit stays true during this 0.01 second wait, further particle collisions on
			// this part are ignored.
			yield return new WaitForSeconds(.01f);
			hit = false;
		}
		yield return new WaitForSeconds(.00001f);
		
	}
}
