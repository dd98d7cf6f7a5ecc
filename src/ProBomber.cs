/*
 * Runs a bomber enemy that spawns off-screen facing away from the origin and moves toward the
 * origin. When the Colission flag is set and the bomber gets within the player's y scale plus 0.5,
 * it stops and calls ReduceHP every second to damage the player. Hits reach it through
 * ChildCollision, which lowers lifePoints by child and tag, sets the hiteffectshield flag that
 * AnimateHit uses for tint strength, and pays out points on a kill. The destruction flag is shared
 * by ChildCollision and DestroyBomber, so each hit is processed once and a bomber killed by a hit
 * never detonates.
 */
using UnityEngine;
using System.Collections;

public class ProBomber : EnemyScript
{
    private float angle;
	public GameObject drillingPrefab;
	
	/// <summary>
	/// Shared material of the first child of Effects, captured in SetVariables so AnimateHit can
	/// clone it and restore it.
	/// </summary>
	private Material mat2;

	private float drillDmg;



	/// <summary>
	/// drilling makes sure ReduceHP is scheduled only once; drillingTime stays 0 until the player
	/// is reached, and any nonzero value freezes movement in the Colission branch of Move.
	/// </summary>
	private bool drilling;
	private float drillingTime;

	private ParticleSystem TrailEmmiter1;
	private ParticleSystem TrailEmmiter2;

	/// <summary>
	/// A val of -1 restores the untinted materials; any other val paints fresh copies of both with
	/// a grey level on R, G and B. Example: val 0.1 gives 5 − 2 = 3 after a Driller hit, or 2 − 0.5
	/// = 1.5 when hiteffectshield is set.
	/// </summary>
	public override void AnimateHit(float val){
		// Drops the tinted copies of the last call; a kill puts originalMat on both renderers.
		if (Effects.renderer.sharedMaterial != originalMat) Destroy(Effects.renderer.sharedMaterial);
		if (Effects.GetChild(0).renderer.sharedMaterial != mat2 && Effects.GetChild(0).renderer.sharedMaterial != originalMat) Destroy(Effects.GetChild(0).renderer.sharedMaterial);
		if (val != -1f){
			Material affect = new Material(originalMat);
			Material affect1 = new Material(mat2);
			float colorHitAmount;
			if (!hiteffectshield){
				colorHitAmount = 5f - 20f*val;
				
			}
			else{
				colorHitAmount = 2f - 5f*val;
			}
			affect.SetColor("_Color", new Color(colorHitAmount, colorHitAmount, colorHitAmount, 1f));
			affect1.SetColor("_Color", new Color(colorHitAmount, colorHitAmount, colorHitAmount, 1f));
			Effects.renderer.material = affect;
			Effects.GetChild(0).renderer.material = affect1;
		}
		else{
			Effects.renderer.material = originalMat;
			Effects.GetChild(0).renderer.material = mat2;
		}
	}

	public override void StartCorutines(){

	}

	protected override void SetVariables(){
		// X is the x coordinate; a magnitude of 11 to 16 places the spawn off-screen to
		// the left or right.
		float X = Random.Range(11f, 16f);
		// Integer Range excludes its maximum, so 0 to 9 come back and 5 to 9 flip the side, an
		// even split.
		if (Random.Range(0, 10) > 4) X = -X;
		float Y = Random.Range(-11f, 11f);
		
		myTransform.position = new Vector3(X, Y, 0f);
		

		pointValue = Random.Range(15, 20);
		WeaponDmg = 0;


		drillingTime = 0f;


		// Example at Level 11: (11 − 1) / 5 = 2, so 150 + 2 × 27 = 204 life, hitDmg ≈ 10.37,
		// drillDmg 1.55 and Speed 0.62.
		lifePoints = 150 + ((LevelManager.Level - 1) / 5) * 27;

		hitDmg = 10f + (LevelManager.Level / 30f);
		drillDmg = 1f + (LevelManager.Level / 20f);
		Speed = 0.4f + (LevelManager.Level / 50f);

		Speed = Mathf.Clamp(Speed, 0f, 5f);

		angle = Mathf.Atan2(myTransform.position.y, myTransform.position.x) * 360 / (2 * Mathf.PI);
		if (angle < 0) angle = 360f + angle;


		// Net effect is the bearing minus 90, modulo 360: a spawn at (−12, 0) has bearing 180 and
		// gets 90, one at (12, 0) has bearing 0 and gets 270.
		if (angle >= 90){
			angle = angle - 90f;
		}
		else{
			angle = 270f + angle;
		}
		
		
		// A 360-degree step always reaches the target, so this sets the rotation outright.
		myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0f, 0f, angle),360);
		
		Effects = myTransform.FindChild("bomberBot");
		startLife = lifePoints;
		
		originalMat = Effects.renderer.sharedMaterial;
		mat2 = Effects.GetChild(0).renderer.sharedMaterial;
		
		textPos = Vector3.up*1f;
	}
	
	void ReduceHP(){
		if (lifePoints > 0)
		player.SendMessage("Hit", drillDmg);
	}
	
	/// <summary>
	/// LevelManager.inUse2 acts as a shared lock: only a bomber that finds it false emits a
	/// particle from each emitter, then frees it after a zero wait, which still lasts a frame.
	/// </summary>
	IEnumerator Trail(){
		while (true){
			if (lifePoints > 0 && !LevelManager.inUse2){
				LevelManager.inUse2 = true;
				
				TrailEmmiter1.transform.position = myTransform.GetChild(2).position;
				TrailEmmiter2.transform.position = myTransform.GetChild(3).position;
				
				TrailEmmiter1.Emit(1);
				TrailEmmiter2.Emit(1);
				
				yield return new WaitForSeconds(0.00000000000000f);
				LevelManager.inUse2 = false;
			}
			yield return new WaitForSeconds(0.00000000000000000f);
		}
	}
	
	/// <summary>
	/// While paused nothing moves or spins. Without Colission the bomber heads to the origin every
	/// frame. With it, the bomber turns toward the reverse of its spawn facing when closer than 4,
	/// at up to 2 degrees per call.
	/// </summary>
	public override void Move(){
		if (!LevelManager.paused){

		
		Effects.GetChild(0).GetChild(0).Rotate(0, 300*Time.deltaTime,0);

		if (Colission){

			if (distance < 4f){
				myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0f, 0f, angle - 180f), 2f);
				
			}
			
			if (distance != 0f && drillingTime == 0f){
				// Example: a player y scale of 2 stops the bomber at a distance of 2.5 or less;
				// ReduceHP then starts after 0.5 s.
				if (distance > player.transform.localScale.y + 0.5f){
					myTransform.position = Vector3.MoveTowards(myTransform.position, Vector3.zero, Speed * Time.deltaTime);
				}
				else {
					drillingTime = Time.time;

					if (!drilling){
						drilling = true;
						InvokeRepeating("ReduceHP", 0.5f, 1f);

						StopCoroutine("Trail");
					}
				}
			}
		}
		else{
			myTransform.position = Vector3.MoveTowards(myTransform.position, Vector3.zero, Speed * Time.deltaTime);
		}
		}
	}
	

	
	
	void StopParticle(){
		myTransform.FindChild("ParticleSystem1").transform.transform.particleSystem.Stop();
	}
	
	/// <summary>
	/// Renderers are hidden on every call; the explosion, the hitDmg hit on the player and the
	/// removal after 2 s run only while destruction is true, and clearing it makes them run once.
	/// </summary>
	public void DestroyBomber(){
		myTransform.FindChild("bomberBot").renderer.material = originalMat;
		myTransform.FindChild("bomberBot").GetChild(0).renderer.material = originalMat;
		
		myTransform.FindChild("bomberBot").renderer.enabled = false;
		myTransform.FindChild("bomberBot").GetChild(0).renderer.enabled = false;
		myTransform.FindChild("bomberBot").GetChild(0).GetChild(0).renderer.enabled = false;

		if (destruction){
			if (BeginScript.soundOn == true){ExplosionSound.audio.Play ();}
			destruction = false;
			if (addedNumber){
            	Manager.numberOfEnemys --;}
            	expPreff.transform.position = myTransform.position;
				
            Destroy(Object.Instantiate(expPreff), 5);
			player.SendMessage("Hit", hitDmg);
			
			Destroy(myTransform.FindChild("fullHP").gameObject);
			Destroy(myTransform.gameObject, 2f);
			LevelManager.inUse2 = false;
		}
	}
	
	/// <summary>
	/// who holds the hit child's name and the other object's tag, as ProBomberDmg sends them.
	/// destruction is cleared on entry and set again only if the bomber survives, so later hits on
	/// a dead bomber are ignored. The Driller child takes full damage; other children take a third.
	/// </summary>
	void ChildCollision(string[] who){
		hiteffect = Time.time;
		
		if (who[0] == "Driller"){
			hiteffectshield = false;
			
			if (destruction){
				destruction = false;
				float SmallDmgReducer = 1f;
				
				if (PlayerScript.clone){
					SmallDmgReducer = PlayerScript.cloneDmg/100f;
				}
				
				destruction = false;
				
				if (who[1] == "Player")
				{
					// Range(1,100) yields 1 to 99, so a critical value of 25 succeeds on 25 of 99
					// rolls and doubles damage.
					int chance = Random.Range(1,100);
					if (PlayerScript.GetCritical() >= chance){
						lifePoints -= PlayerScript.getDmg() * 2 * SmallDmgReducer * PlayerScript.GetScater();
						criticaltext.transform.position = myTransform.position;
						Instantiate(criticaltext);
					}
					else{
						lifePoints -= PlayerScript.getDmg() * SmallDmgReducer * PlayerScript.GetScater();
					}
					
					chance = Random.Range(1,100);
					if (PlayerScript.GetStun() >= chance){
						stunned = true;
						startStun = Time.time;
						
						stuntxt.transform.position = myTransform.position;
						Instantiate(stuntxt);
					}
				}
				else if (who[1] == "Ice" && !freezed){
					
					lifePoints -= PlayerScript.iceDmg;
					// Only the freezed assignment depends on iceDur being positive; startIce is
					// set either way.
					if (PlayerScript.iceDur / 0.5f > 0)
					freezed = true;
					startIce = Time.time;
				}
				
				if (lifePoints <= 0)
					{expPreff.transform.position = myTransform.position;
						GameObject moneyPopUp = Instantiate(Moneyy, transform.position, Quaternion.identity) as GameObject;
						moneyPopUp.SendMessage("TheStart", pointValue);
						Destroy(moneyPopUp, 2f);
						
						Destroy(Object.Instantiate(expPreff), 5);
						Destroy(gameObject);
                player.SendMessage("AddPoints", pointValue);
                
                if (addedNumber){
                	Manager.numberOfEnemys -= 1;
                }
            }
				else{
					destruction = true;
				}
			}
		}
		else { // different weapon
			if (destruction){
				destruction = false;
				if (who[1] == "Player"){
					hiteffectshield = true;
					lifePoints -= PlayerScript.getDmg()/3;
					
					if (PlayerScript.splashDmg){
						Splashed = true;
						StartCoroutine("ExplosionDmg");
					}
				}
				else if (who[1] == "Fire")
				{
					if (startBurn != 0){
						lifePoints -= PlayerScript.fireDmg/3f;
						startBurn = Time.time;
					}
				}
				else if (who[1] == "Ice")
				{
					if (startIce != 0){
						lifePoints -= PlayerScript.iceDmg/3f;
						startIce = Time.time;
					}
				}
				else if (who[1] == "SuperIce")
				{
					if (!freezed){
						lifePoints -= PlayerScript.iceDmg * PlayerScript.chargedBlast/3f;
						
						if (PlayerScript.iceDur / 0.5f > 0)
						freezed = true;
						startIce = Time.time;
					}
				}
				else if (who[1] == "Scramble")
				{
					if (!scrambled){
						scrambled = true;
						lifePoints -= PlayerScript.ScrambleDmg/3f;
						
					}
				}
				else if (who[1] == "Explosive"){
					if (!Splashed){
						Splashed = true;
						StartCoroutine("ExplosionHit");
					}
				}
				
				
				if (lifePoints <= 0){
					
					expPreff.transform.position = myTransform.position;
					GameObject moneyPopUp = Instantiate(Moneyy, transform.position, Quaternion.identity) as GameObject;
					moneyPopUp.SendMessage("TheStart", pointValue);
					Destroy(moneyPopUp, 2f);
					
					Destroy(Object.Instantiate(expPreff), 5);
					Destroy(gameObject);
					player.SendMessage("AddPoints", pointValue);
					
					if (addedNumber){
						Manager.numberOfEnemys -= 1;
					}
				}
				else{
					destruction = true;
				}
			}
		}
		
	// Example: 90 of 150 life gives 0.6 for the bar width and texture scale; only the width is
	// clamped to 0–1.
	enemyHealth.localScale = new Vector3(Mathf.Clamp01(lifePoints/startLife), 1f,1f);
		enemyHealth.GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints/startLife, 1f);
	}
}
