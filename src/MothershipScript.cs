/*
 * Runs a boss enemy with three damage pools: a left pod, a right pod and a body. The shared
 * lifePoints is rebuilt from those pools after each hit. MotherShipStuff loops for the whole
 * fight. While a pod lives, it runs SpawnHelpers, which opens the pods, sets vurnable and spawns
 * minion waves. Once both pods are gone, it charges and fires the cannon through FireWeapon. The
 * vurnable string gates which parts ChildCollision and ASD may damage, and What records the last
 * part hit so AnimateHit can tint it. Move follows cubic Bezier segments taken from DefPath until
 * both pods die, then switches to screen-crossing dashes and Hurl; MirrorImage clones the boss and
 * initialises each clone through setLots.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Mothership script basically duplicates and expands on normal GenerikEnemyclass
/// </summary>
public class MothershipScript : EnemyScript 
{

	/// <summary>
	/// Supporting variables that are missing in normal class that Mothership needs
	/// </summary>
	public GameObject WeaponPrefab;
	/// <summary>
	/// Sound and music objects found by name in SetVariables; DingSound plays when a hit lands on a
	/// part that is not currently exposed.
	/// </summary>
	GameObject BossSteamSound;
	GameObject DingSound;
	GameObject BossMusic;
	/// <summary>
	/// The "Cannon" child; each Emit(1) on its particle emitter fires one shot, from FireWeapon and
	/// from the bursts in Bite.
	/// </summary>
	GameObject weap;
	ParticleSystem SteamRight;
	ParticleSystem SteamLeft;
	
	/// <summary>
	/// Separate pools for the left pod, right pod and body. At level 1 SetVariables gives 101, 101
	/// and 1600, so startLife is 1802. After any damage, lifePoints becomes L + R + B + 1.
	/// </summary>
	float lifePointsL;
	float lifePointsR;
	float lifePointsB;
	
	/// <summary>
	/// path1 to path8 are handed to small enemies in SpawnHelpers, picked by the quadrant of the
	/// active spawn point; the path's first point is moved onto the spawn position first.
	/// </summary>
	public GameObject path1;
	
	public GameObject path2;
	
	public GameObject path3;
	
	public GameObject path4;
	
	public GameObject path5;
	
	public GameObject path6;
	
	public GameObject path7;
	
	public GameObject path8;
	
	/// <summary>
	/// Paths for the bigger enemy, picked in SpawnHelpers by the same quadrant test as path1 to
	/// path8.
	/// </summary>
	public GameObject pathC1;
	
	public GameObject pathC2;
	
	public GameObject pathC3;
	
	public GameObject pathC4;
	
	/// <summary>
	/// Scene paths found by name; SpawnHelpers rotates them toward the spawn point and moves their
	/// start onto it before handing them to a charger.
	/// </summary>
	GameObject pathChargL;
	
	GameObject pathChargR;
	
	public GameObject smallennemy;
	
	public GameObject biggerennemy;
	
	Transform spawnR;
	
	Transform spawnL;
	
	/// <summary>
	/// Glow renderers over each spawn point; ChargeSpawn fades the active one in, and they are
	/// hidden when a wave ends or a pod dies.
	/// </summary>
	Renderer SpawnerLeft;
	
	Renderer SpawnerRight;
	
	/// <summary>
	/// Particle effects played while MirrorImage builds clones and when setLots starts a clone.
	/// </summary>
	public ParticleSystem Poz;
	
	public ParticleSystem Poz2;
	
	bool life90 = false;
	
	bool life60 = false;
	
	bool life30 = false;

	public GameObject Chargerennemy;
	
	public GameObject Dopler;
	
	/// <summary>
	/// Names of the parts that can take damage right now, tested with Contains.
	/// "leftSide1rightSide1" therefore exposes both pods at once, "BodyHead" exposes only the body,
	/// and empty exposes nothing.
	/// </summary>
	string vurnable = string.Empty;
	
	/// <summary>
	/// -1 means the ship is still flying to the path's first start point. Otherwise it is the index
	/// of the next DefPath segment for GetNewPoints to load.
	/// </summary>
	int currentPoint = -1;
	
	ParticleSystem StunedAnim2;
	
	/// <summary>
	/// Set when BAM1_group has no children left, or when a particle hits a ship with no children;
	/// Move then teleports the ship off screen and destroys it.
	/// </summary>
	bool runAway = false; //stop mothership spawning and run away
	
	/// <summary>
	/// SpawnL and SpawnR found at setup; each is destroyed together with its pod.
	/// </summary>
	Transform spn1;
	
	Transform spn2;
	
	public bool dontDuplicate;
	
	/// <summary>
	/// True on clones made by MirrorImage. Clones skip the music fades and life setup, and
	/// lightning in ASD kills a clone's body outright.
	/// </summary>
	public bool isImage = false;
	
	float OldSpeed;

	float angle;

	/// <summary>
	/// True while SpawnHelpers runs a wave. MotherShipStuff waits on it, and Move pauses Bezier
	/// stepping while it is set.
	/// </summary>
	bool stop = false;
	
	/// <summary>
	/// The part named by the last damaging hit; AnimateHit tints that part. It is cleared when the
	/// part is destroyed, so later tint calls return early.
	/// </summary>
	string What = string.Empty;
	
	/// <summary>
	/// The four points of the current cubic Bezier segment (DefPath segment children 0 to 3);
	/// SetPoints caches their x and y in the floats below.
	/// </summary>
	Transform StartP;
	
	Transform ControlP;
	
	Transform ControlP2;
	
	Transform EndP;
	
	float StartX;
	
	float StartY;
	
	float ControlX;
	
	float ControlY;
	
	float ControlX2;
	
	float ControlY2;
	
	float EndX;
	
	float EndY;
	
	float CurveX;
	
	float CurveY;
	
	float BezierDistance;
	
	/// <summary>
	/// Curve parameter t of the current segment; when it reaches 1, Move resets it to 0 and loads
	/// the next segment.
	/// </summary>
	float BezierTime;
	
	float OneMinus;
	
	/// <summary>
	/// Flash is a private copy of the muzzle flash's material made in SetVariables, so the alpha
	/// changes made through it reach only GunFlash.
	/// </summary>
	Material Flash;
	
	Material Flash2;
	
	Material originalMat1;
	
	Material originalMat2;	
	
	Renderer GunFlash;

	public GameObject Dirigible;

	/// <summary>
	/// This ship's own script; MirrorImage passes it to each clone so setLots can copy its curve
	/// state.
	/// </summary>
	MothershipScript skripta;
	
	public int imageNumber;
	
	/// <summary>
	/// Dashes done since the last Hurl, compared against actionRepeatCount in Move.
	/// </summary>
	int actionRepeatCurrent = 0;
	
	/// <summary>
	/// Set by READI; Move's final-phase dashes do not start until it is true.
	/// </summary>
	bool readyToStart;
	
	/// <summary>
	/// True from the start of Hurl until runAway2 releases it; Move does no dashes while it is set.
	/// </summary>
	bool dontMove = false;
	
	bool sombool = false;
	
	/// <summary>
	/// Set once both pods are dead; it switches Move off the path-following branch for good.
	/// </summary>
	bool movingCrazy;
	
	float stunTajmer;
	
	/// <summary>
	/// Vector3.back is (0,0,-1), so the sentinel is (0,0,723). Move compares Goal with this exact
	/// value to tell whether a dash is in progress.
	/// </summary>
	public Vector3 Goal = Vector3.back * -723f; //Position to move to once it is there it returns to default movement

	/// <summary>
	/// Move adds one after each Hurl, so the first cycle has 2 dashes, the next 3, and so on.
	/// </summary>
	int actionRepeatCount = 2;//defines how many normal moves boss can do before it chooses to charge
	
	
	/// <summary>
	/// Renderers hidden on clones in setLots.
	/// </summary>
	public GameObject in1;
	
	public GameObject in2;
	
	/// <summary>
	/// Alternative path that setLots gives a clone in 4 of 10 cases.
	/// </summary>
	public GameObject DefPath2;

	public MothershipScript parent;

	/// <summary>
	/// MotherShipStuff sets this to true and waits until FireWeapon sets it back to false at its
	/// end.
	/// </summary>
	bool firing = true;

	/// <summary>
	/// Changes the material below indicate hits
	/// </summary>
	/// <param name="val">Val.</param>
	public override void AnimateHit(float val)  
	{
		// With no recorded part there is nothing to tint. Both pod branches use originalMat, the
		// BodyHead material captured in SetVariables.
		if (What == string.Empty)
			return;
		else if (What == "leftSide1")
		{
			// A new material is created on every tinting call; the copy it replaces is destroyed.
			if (myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").renderer.sharedMaterial != originalMat) Destroy(myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").renderer.sharedMaterial);
			// -1 restores the original material; any other value tints a copy with c = 5 - 20 *
			// val. For example, val 0 gives c = 5 (overbright) and val 0.2 gives c = 1 (normal).
			if(val != -1)
			{
				Material mat = new Material(originalMat);
				float c = 5-20 * val;
				mat.SetColor("_Color",new Color(c,c,c,1));
				myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").renderer.material = mat;
				myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodySideLeft").renderer.material = mat;
			}
			else
			{
				myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").renderer.material = originalMat;
				myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodySideLeft").renderer.material = originalMat;
			}
		}
		else if (What == "rightSide1")
		{
			if (myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").renderer.sharedMaterial != originalMat) Destroy(myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").renderer.sharedMaterial);
			if(val != -1)
			{
				Material mat = new Material(originalMat);
				float c = 5-20 * val;
				mat.SetColor("_Color",new Color(c,c,c,1));
				myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").renderer.material = mat;
				myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodySideRight").renderer.material = mat;
			}
			else
			{
				myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").renderer.material = originalMat;
				myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodySideRight").renderer.material = originalMat;
			}
		}
		else
		{
			// Reached for any other What value, "BodyHead" included; it tints the assaultBot mesh
			// with originalMat2.
			if (myTransform.FindChild("Holder").FindChild("assaultBot").renderer.sharedMaterial != originalMat2) Destroy(myTransform.FindChild("Holder").FindChild("assaultBot").renderer.sharedMaterial);
			if(val != -1)
			{
				Material mat = new Material(originalMat2);
				float c = 5-20 * val;
				mat.SetColor("_Color",new Color(c,c,c,1));
				myTransform.FindChild("Holder").FindChild("assaultBot").renderer.material = mat;
			}
			else
			{
				myTransform.FindChild("Holder").FindChild("assaultBot").renderer.material = originalMat2;
			}
		}
	}
	
	/// <summary>
	/// Lightning modification
	/// </summary>
	public void SuperIceM()
	{
		
		// Lightning damage lands one second after the call; Invoke finds ASD by its name.
		Invoke("ASD",1);
	}
	
	/// <summary>
	/// Delayed lightning proccess
	/// </summary>
	void ASD()
	{
		// The real boss takes damage on each exposed part; a clone (else branch) is killed at
		// once.
		if (isImage == false)
		{
			SpawnerLeft.enabled = false;
			SpawnerRight.enabled = false;
			if (vurnable != string.Empty)
			{
				// Lightning damage is iceDmg times chargedBlast, applied once to each exposed
				// part.
				float Damage = 1f * PlayerScript.iceDmg * PlayerScript.chargedBlast;
				// Lightning damages every part listed in vurnable, so a spawn phase that opens
				// both pods hurts both of them with one strike, but not a pod already destroyed.
				if (vurnable.Contains("leftSide1") == true && this.lifePointsL > 0)
				{
					this.lifePointsL -= Damage;
					// The SpawnL check keeps the destruction from running twice. If the right pod
					// is already dead as well, Transformation starts.
					if (this.lifePointsL <= 0 && this.myTransform.FindChild("SpawnL") != null)
					{
						if(lifePointsR <=0)
						{
							Speed = 2;
							StartCoroutine("Transformation");
						}
						this.lifePointsL = 0;
						expPreff.transform.position = myTransform.FindChild("SpawnL").position;
						if (vurnable.Contains("leftSide1") == true)
						{
							What = string.Empty;
						}
						SpawnerLeft.enabled = false;
						SpawnerRight.enabled = false;
						Destroy(spn1.gameObject);
						Destroy(myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
						Destroy(Instantiate(expPreff), 5);
					}
				}
				if (vurnable.Contains("rightSide1") == true && this.lifePointsR > 0)
				{
					this.lifePointsR -= Damage;
					if (this.lifePointsR <= 0 && this.myTransform.FindChild("SpawnR") != null)
					{
						if(lifePointsL <= 0)
						{
							Speed = 2;
							StartCoroutine("Transformation");
						}
						this.lifePointsR = 0;
						expPreff.transform.position = myTransform.FindChild("SpawnR").position;
						if (vurnable.Contains("rightSide1") == true)
						{
							What = string.Empty;
						}
						SpawnerLeft.enabled = false;
						SpawnerRight.enabled = false;
						Destroy(spn2.gameObject);
						Destroy(myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
						Destroy(Instantiate(expPreff), 5);		
					}
				}
				if (vurnable.Contains("BodyHead") == true)
				{
					this.lifePointsB -= Damage;
					
					if (this.lifePointsB <= 0)
					{
						SpawnerLeft.enabled = false;
						SpawnerRight.enabled = false;
						myTransform.FindChild("Holder").FindChild("assaultBot").renderer.enabled = false;
						this.lifePointsB = 0;
						expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
						if (vurnable.Contains("BodyHead") == true)
						{
							What = string.Empty;
						}
						Destroy(myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
						Destroy(Instantiate(expPreff), 5);				
					}
					
				}
				// The +1 keeps the total above zero through pod damage. With all three pools at 0
				// it is still 1.
				this.lifePoints = lifePointsL + lifePointsR + lifePointsB + 1;
				
			}
		}
		else
		{
			// The clone branch zeroes lifePoints and then rebuilds it at the end as L + R + B + 1.
			// Clones have L = R = 0 from setLots and B is set to 0 here, so the result is 1.
			this.lifePoints -= this.lifePoints;
			this.lifePointsB = 0;
			myTransform.FindChild("Holder").FindChild("assaultBot").renderer.enabled = false;
			expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
						
			if (What == "BodyHead")
			{
				What = string.Empty;
			}
			
			StopCoroutine("ChargeSpawn");
			Destroy(myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
			if (BeginScript.soundOn)
			{
				ExplosionSound.audio.Play();
			}
			Destroy(Instantiate(expPreff), 5);		
			this.lifePoints = lifePointsL + lifePointsR + lifePointsB + 1;
			// The bar's width is lifePoints / startLife, clamped to [0,1], with the texture scaled
			// to match.
			if (enemyHealth != null && startLife != 0)
			{
				if(enemyHealth.GetChild(0) != null)
				{
					enemyHealth.localScale = new Vector3(Mathf.Clamp01(lifePoints / startLife), 1, 1);
					enemyHealth.GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints / startLife, 1);
				}
			}
		}
	}

	/// <summary>
	/// variable Vurnable is here for specific armor system x(DAMAGE POINT) SYSTEM
	/// </summary>
	public override void StartCorutines()
	{
		// Restarts the main loop. Any pod not named exactly in vurnable plays its idle clip
		// backwards from the end and holds, which closes it. "leftSide1rightSide1" matches neither
		// test, so both pods close and vurnable is cleared.
		StartCoroutine("MotherShipStuff");
		if (vurnable != "leftSide1")
		{
			myTransform.FindChild("BAM1_group").animation["idle0"].speed = -1.0f;
			myTransform.FindChild("BAM1_group").animation["idle0"].time = myTransform.FindChild("BAM1_group").animation["idle0"].length;
			myTransform.FindChild("BAM1_group").animation["idle0"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle0", PlayMode.StopSameLayer);
		}
		if (vurnable != "rightSide1")
		{
			myTransform.FindChild("BAM1_group").animation["idle1"].speed = -1.0f;
			myTransform.FindChild("BAM1_group").animation["idle1"].time = myTransform.FindChild("BAM1_group").animation["idle1"].length;
			myTransform.FindChild("BAM1_group").animation["idle1"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle1", PlayMode.StopSameLayer);
		}
		if (vurnable != "BodyHead")
		{
			vurnable = string.Empty;
		}
	
	}
	
	/// <summary>
	/// Loops the charge glow through alpha 0.4, 0.5 and 0.9 every 0.05 s until FireWeapon stops it
	/// by name.
	/// </summary>
	IEnumerator ChargeFlash() 
	{
		GunFlash.enabled = true;
		Flash.color = new Color(1,1,1,0.1f);
		GunFlash.sharedMaterial = Flash;
		
		while (true) 
		{
			Flash.color = new Color(1,1,1,0.4f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.5f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	/// <summary>
	/// Makes the body's first child hittable. If the spawn glow is hidden, it shows the glow and
	/// ramps alpha from 0.1 to 1 over about 0.25 s; if the glow is already visible, it does nothing
	/// more.
	/// </summary>
	IEnumerator ChargeSpawn(Renderer wwhat)
	{
		
		myTransform.FindChild("BAM1_group").GetChild(0).collider.enabled = true;
		if (wwhat.renderer.enabled == false)
		{
			wwhat.enabled = true;
			Flash2 = wwhat.material;
			Flash2.color = new Color(1,1,1,0.1f);
			wwhat.sharedMaterial = Flash2;			
			Flash2.color = new Color(1,1,1,0.2f);
			wwhat.sharedMaterial = Flash2;
			yield return new WaitForSeconds(0.05f);
			Flash2.color = new Color(1,1,1,0.4f);
			wwhat.sharedMaterial = Flash2;
			yield return new WaitForSeconds(0.05f);
			Flash2.color = new Color(1,1,1,0.6f);
			wwhat.sharedMaterial = Flash2;
			yield return new WaitForSeconds(0.05f);
			Flash2.color = new Color(1,1,1,0.8f);
			wwhat.sharedMaterial = Flash2;
			yield return new WaitForSeconds(0.05f);
			Flash2.color = new Color(1,1,1,1f);
			wwhat.sharedMaterial = Flash2;
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	/// <summary>
	/// this is messy  for crossfading between music
	/// </summary>
	/// <returns>The in out.</returns>
	IEnumerator FadeInOut()
	{
		// AudioSource volume is clamped to [0,1], so the first loop reaches exactly 0 (about 2 s
		// at 0.5 per second). Boss music then rises at 0.25 per second, about 4 s to full volume.
		while(GameObject.Find("MusicRegular").audio.volume != 0)
		{
			GameObject.Find("MusicRegular").audio.volume -= 0.5f * Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}
		while(GameObject.Find("MusicBoss").audio.volume <1)
		{
			GameObject.Find("MusicBoss").audio.volume += 0.25f * Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
	
	/// <summary>
	/// this is messy  for crossfading between music
	/// </summary>
	/// <returns>The in out2.</returns>
	IEnumerator FadeInOut2()
	{
		// The reverse fade: boss music falls to 0, then regular music rises back to 1 at the same
		// rates as FadeInOut.
		while(GameObject.Find("MusicBoss").audio.volume != 0)
		{
			GameObject.Find("MusicBoss").audio.volume -= 0.5f * Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}
		while(GameObject.Find("MusicRegular").audio.volume <1)
		{
			GameObject.Find("MusicRegular").audio.volume += 0.25f * Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Sets the variables.
	/// </summary>
	protected override void SetVariables()
	{
		// Looks up children and scene objects, then sets stats from the level. At level 20, Speed
		// = 0.8 + 20/40 = 1.3 and each pod has 2001 life. Clones skip the life setup and take
		// copied values in setLots.
		skripta = myTransform.GetComponent<MothershipScript>();
		
		StunedAnim2 = myTransform.FindChild("Stuned2").transform.particleSystem;

		SpawnerLeft = myTransform.FindChild("spawn_glowL").renderer;
		SpawnerRight = myTransform.FindChild("spawn_glowR").renderer;
		PlayerScript.Boss = true;
		if (isImage == false)
		{
			StartCoroutine("FadeInOut");
		}

		pathChargL = GameObject.Find("PathMotherL");
		pathChargR = GameObject.Find("PathMotherR");
		spawnL = myTransform.FindChild("SpawnL").transform;
		spawnR = myTransform.FindChild("SpawnR").transform;
		SteamRight = myTransform.FindChild("SteamRight").transform.particleSystem;
		SteamLeft = myTransform.FindChild("SteamLeft").transform.particleSystem;
		BossMusic = GameObject.Find("MusicBoss");
		BossSteamSound = GameObject.Find("BossSteamSound");
		DingSound = GameObject.Find("DingSound");
		GunFlash = myTransform.FindChild("Flash").renderer;
		// Copies of the shared materials, so alpha changes made through Flash and Flash2 stay on
		// this ship.
		Flash = new Material(GunFlash.sharedMaterial);
		Flash2 = new Material(SpawnerRight.sharedMaterial);
		
		pointValue = 100;
		WeaponDmg = 0 + LevelManager.Level;
		Speed = 0.8f + (LevelManager.Level / 40f); 
		
		if (isImage == false)
		{
			lifePointsL = lifePointsR = (1 + LevelManager.Level * 100); 
		}
		
		if (isImage == false)
		{
			lifePointsB = (1500 + LevelManager.Level * 100); ;
		}
		
		if (isImage == false)
		{
			lifePoints =  lifePointsB + lifePointsL + lifePointsR; ;
		}
		
		if (isImage == false)
		{
			startLife = lifePoints;
			hitDmg = 2f;
			myTransform.collider.enabled = true;
		}
		
		// With currentPoint still -1, this loads only StartP, the point Move flies to first.
		GetNewPoints();
		
		originalMat = myTransform.FindChild("BAM1_group").FindChild("BodyHead").renderer.sharedMaterial;
		
		originalMat2 = myTransform.FindChild("Holder").FindChild("assaultBot").renderer.sharedMaterial;

		spn1 = myTransform.Find("SpawnL");
		spn2 = myTransform.Find("SpawnR");
		
		StartCoroutine("MotherShipStuff");
		
		weap = myTransform.transform.FindChild("Cannon").gameObject;

		textPos = new Vector3(0.6f, 3.82f, -5.251973f);

		if (isImage == false)
		{
			myTransform.collider.enabled = true;
			myTransform.FindChild("BAM1_group").GetChild(0).collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Readies starts movement of boss(he stops at a special position to give pausing room to player)
	/// </summary>
	void READI()
	{
		// Lets the final-phase dashes in Move begin and hides the FullHP bar.
		readyToStart = true;
		FullHP.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// spawns small normal enemies at close spawn nodes before he actually goes for his attack
	/// </summary>
	/// <returns>The minions.</returns>
	IEnumerator SpawnMinions()
	{
		// After 2 s, drops 3 + Level/20 chargers at the ship's position (5 at level 40), 1 to 3.1
		// s apart; Move stops this when a dash reaches its goal.
		yield return new WaitForSeconds(2);
		int spawnn = 0;
		while(spawnn < 3 + LevelManager.Level / 20)//higher level more spawns
		{	
			GameObject nov;
			
			nov = Instantiate(Chargerennemy) as GameObject;
			
			nov.transform.position = myTransform.position;
			
			nov.GetComponent<ChargerScript>().chargerL = true;
			
			nov.transform.FindChild("Particle System").particleSystem.Play();
			
			nov.transform.FindChild("Particle System2").particleSystem.Play();

			spawnn++;
		
			yield return new WaitForSeconds((Random.Range(1f,3.1f)));

		}
	}
	
	/// <summary>
	/// Runs the away stunning player cannot attack(picks side and waits for main body to be close to modcinity
	/// </summary>
	/// <returns>The away2.</returns>
	IEnumerator Hurl()
	{
		// Teleports the boss to x = +7 or -7 at y = 0 facing inward, starts runAway2 to watch the
		// damage taken, creeps to x = ±5, waits 100 frames, then starts the Bite bursts.
		FullHP.gameObject.SetActive(true);
		FullHP.transform.localPosition = new Vector3(0.0177f, 1.01f, -0.3229f);
		Effects.renderer.material.color = Color.white;
		myTransform.localScale = Vector3.one;
		dontMove = true;
		float helpY = 0f;
		float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 7;
		Vector3 newPosition = new Vector3(helpX, helpY, 0);
		myTransform.position = newPosition;
		myTransform.eulerAngles = new Vector3(0f, 0f, (helpX < 0f? 90 : 270));
		Goal = new Vector3(-helpX, helpY, 0);
		// StartCoroutine runs this up to its first yield, so Move's collider.enabled = true, which
		// runs after StartCoroutine returns, overrides this line and leaves the boss hittable.
		collider.enabled = false;
		StartCoroutine("runAway2");
		// Moves from |x| = 7 to 5 at Speed units per second.
		while(Mathf.Abs(myTransform.position.x) > 5)
		{
			myTransform.position = Vector3.MoveTowards(myTransform.position, Vector3.right * 5 * Mathf.Sign(helpX), Speed * Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		float x = 0f;
		while(x < 100)
		{
			yield return new WaitForEndOfFrame();
			x++;
		}
        
		StartCoroutine("Bite");
	}
	
	/// <summary>
	/// this does procesed shotgun blast
	/// </summary>
	/// <returns>The away2.</returns>
	IEnumerator Bite()
	{
		// Each pass fires three shots, each after a short flash ramp, hides the flash, then pauses
		// about 1 s; it repeats until runAway2 stops it.
		while(true)
		{
			GunFlash.enabled = true;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			

			Flash.color = new Color(1,1,1,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
			weap.particleEmitter.Emit(1);
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.3f);
			GunFlash.sharedMaterial = Flash;
			
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			
			Flash.color = new Color(1,1,1,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
			weap.particleEmitter.Emit(1);
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.3f);
			GunFlash.sharedMaterial = Flash;
			
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			
			Flash.color = new Color(1,1,1,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
			weap.particleEmitter.Emit(1);
			Flash.color = new Color(1,1,1,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0.3f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1,1,1,0f);
			GunFlash.sharedMaterial = Flash;
			GunFlash.enabled = false;
			yield return new WaitForEndOfFrame();
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>
	/// escame back after 25% damage taken
	/// </summary>
	/// <returns>The away2.</returns>
	IEnumerator runAway2()
	{
		// Snapshots life when Hurl starts and waits until a quarter of startLife is lost since
		// then; with startLife 1802, that is 450.5 damage.
		float lifeVal = lifePoints;
		while((lifeVal - lifePoints) < startLife * 0.25f) yield return null;
		// If the boss survived, Hurl and Bite stop and dashing resumes. The ship then darkens and
		// shrinks from 1 toward 0.7 in steps of 0.03, one step every two frames.
		if(lifePoints > 0)
		{
			myTransform.collider.enabled = false;
			FullHP.gameObject.SetActive(false);
			StopCoroutine("Hurl");
			StopCoroutine("Bite");

			dontMove = false;
			float val = 1f;
			Effects.renderer.material.color = Color.white;
			while(val > 0.7f)
			{
                Effects.renderer.material.color = new Color(val, val, val, 1);
				myTransform.localScale = Vector3.one * val;
				val -= 0.03f;
				yield return new WaitForEndOfFrame();
	            yield return new WaitForEndOfFrame();
                
			}
		}
	}
	
	
	/// <summary>
	/// Defines how boss is actually oving to make him work
	/// </summary>
	public override void Move()
	{
		
		// Final phase: both pods are dead.
		if (lifePointsL <= 0 && lifePointsR <= 0)
		{
			movingCrazy = true;			
			if (readyToStart == true && dontMove == false)
			{				
				// A dash is in progress: fly to Goal, and on arrival stop the minion spawns and
				// clear Goal back to the sentinel.
				if (Goal != Vector3.back * -723)
				{
					if (sombool == false)
					{
						myTransform.position = Vector3.MoveTowards(myTransform.position, Goal, Speed * Time.deltaTime);
						if (myTransform.position == Goal)
						{
							Debug.Log("End" + Goal);
							StopCoroutine("SpawnMinions");
							Goal = Vector3.back * -723;
						}
					}
				}
				else if (actionRepeatCount != actionRepeatCurrent) 
				{
					actionRepeatCurrent++;
					Vector3 newPosition;
					int ch1 = Random.Range(0, 10);
					if (ch1 < 5)
					{
						float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 10;
						float helpY = (Random.Range(0, 10) < 5 ? 1 : -1) * Random.Range(2.2f, 4.2f);
						newPosition = new Vector3(helpX, helpY, 0);
						myTransform.position = newPosition;
						myTransform.eulerAngles = new Vector3(0f, 0f, (helpX < 0f? 90 : 270));
						Goal = new Vector3(-helpX, helpY, 0);
						StartCoroutine("SpawnMinions");
						Debug.Log("st" + Goal);
						Debug.Log("st" + Goal);
						collider.enabled = false;
					}
					else
					{
						// Vertical dash, with the axes swapped. For example, helpX = -10, helpY =
						// 3 starts at (3,-10) facing 180° and heads for (3,10).
						float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 10;
						float helpY = (Random.Range(0, 10) < 5 ? 1 : -1) * Random.Range(2.5f, 5f);
						newPosition = new Vector3(helpY, helpX, 0);
						myTransform.position = newPosition;
						myTransform.eulerAngles = new Vector3(0f, 0f,  ( helpX < 0f ? 180 : 0));
						Goal = new Vector3(helpY, -helpX, 0);
						StartCoroutine("SpawnMinions");
						Debug.Log("st" + Goal);
						collider.enabled = false;
					}
				}
				else 
				{
					Debug.Log("hurrrl");
					actionRepeatCount += 1;
					actionRepeatCurrent = 0;
					StartCoroutine("Hurl");
					collider.enabled = true;
				}
			}
		}
		
		// With every part destroyed, BAM1_group has no children. All coroutines stop, and the
		// regular music fades back unless this is a clone.
		if (myTransform.FindChild("BAM1_group").GetChildCount() <= 0)
		{
			runAway = true;
			StopAllCoroutines();
			if(isImage == false)
			{
				StartCoroutine("FadeInOut2");
			}
		}
		
		// Forces the music volumes at once, teleports to (0,9,20), and destroys the ship since y
		// is then exactly 9.
		if (runAway == true)
		{
			GameObject.Find("MusicBoss").audio.volume = 0;
			GameObject.Find("MusicRegular").audio.volume = 1;
			myTransform.position = new Vector3(0, 9, 20);
			if(myTransform.position.y == 9)
			{
				Destroyy();
			}
			StopCoroutine("MotherShipStuff");
		}
		else if (movingCrazy == false)
		{
			if (freezed == true)
			{
				StopCoroutine("MotherShipStuff");
			}
			if (LevelManager.paused == false)
			{
				// With no path, the ship drifts to the origin and turns to face it.
				if (DefPath == null)
				{
					myTransform.position = Vector3.MoveTowards(myTransform.position, Vector3.zero, Speed * Time.deltaTime);
					
					// Rad2Deg converts radians to degrees. The next two lines map the angle to
					// [0, 360) and then turn it by -90 so the ship faces the origin; example: a
					// position straight above (90°) gives 0.
					angle = Mathf.Atan2 (myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
					if (angle < 0){angle = 360 + angle;}
					if ( angle >= 90 ){angle = angle - 90;} else {angle = 270 + angle;}
					myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, angle), 360);
				}
				else
				{
					// Until StartP is reached, the ship flies straight to it. On arrival,
					// GetNewPoints loads segment 0 and advances currentPoint to 1.
					if (currentPoint == -1)
					{
						myTransform.position = Vector3.MoveTowards(myTransform.position, StartP.position, Speed * Time.deltaTime);
						if (myTransform.position == StartP.position)
						{
							currentPoint = 0;
							GetNewPoints();
						}
						angle = Mathf.Atan2 (myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
						if (angle < 0){angle = 360 + angle;}
						if ( angle >= 90 ){angle = angle - 90;} else {angle = 270 + angle;}
						myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, angle), 360);
					}
					else
					{
						if (stop == false)
						{
							bool helperr = true;
							// Advances t by Speed times deltaTime squared until the curve point
							// lies at least Speed times deltaTime minus 0.005 from the ship. The
							// frame's step therefore roughly matches Speed units per second. With
							// Speed 1 and deltaTime 0.02, t grows 0.0004 per try until the gap
							// reaches 0.015.
							while (helperr)
							{
								BezierTime = BezierTime + ((Time.deltaTime * Speed ) * Time.deltaTime); 
								if (BezierTime >= 1)
								{
									BezierTime = 0;
									GetNewPoints();
								}
								OneMinus = (1 - BezierTime);
								CurveX = Mathf.Pow(OneMinus,3)*StartX + 3*Mathf.Pow(OneMinus,2)*BezierTime * ControlX + 3*OneMinus*Mathf.Pow(BezierTime,2) * ControlX2 + Mathf.Pow(BezierTime,3)*EndX;  
								CurveY = Mathf.Pow(OneMinus,3)*StartY + 3*Mathf.Pow(OneMinus,2)*BezierTime * ControlY + 3*OneMinus*Mathf.Pow(BezierTime,2) * ControlY2 + Mathf.Pow(BezierTime,3)*EndY;  
								float nw = Mathf.Sqrt( Mathf.Pow( (myTransform.position.x - CurveX), 2) + Mathf.Pow( (myTransform.position.y - CurveY), 2) );
								if ( nw < Speed * Time.deltaTime - 0.005f )
								{
									helperr = true;
								}
								else {helperr = false; }
							}
							// The heading comes from the position before this frame's move, using
							// the same origin-facing mapping as above.
							angle = Mathf.Atan2 (myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
							if ( angle < 0 ){angle = 360 + angle; }
							if ( angle >= 90){ angle = angle - 90;} else {angle = 270 + angle;}
							myTransform.position = new Vector3(CurveX, CurveY, 0);
							myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, angle), 360);
						}
					}
				}
			}
			else
			{
				StopCoroutine("FireWeapon");
			}
		}

	}
	
	/// <summary>
	/// create mirror image condition that behaves the same way as boss(only for 1 mirror image because he needs to go to the same target that it started so he had to copy path)
	/// </summary>
	/// <returns>The image.</returns>
	IEnumerator MirrorImage()
	{
		// While waitImMirroring is set, ChildCollision ignores every hit. The boss goes still with
		// its colliders off, plays crazyAnim, then spawns four clones 0.4, 0.4, 0.2 and 0.2 s
		// apart.
		PlayerScript.waitImMirroring = true;
		vurnable = string.Empty;
		OldSpeed = Speed;
		Flash.color = new Color(1,1,1,0);
		GunFlash.sharedMaterial = Flash; 
		yield return new WaitForSeconds(1f);
		StopCoroutine("FireWeapon");
		Flash.color = new Color(1,1,1,0);
		myTransform.collider.enabled = false;
		myTransform.FindChild("BAM1_group").GetChild(0).collider.enabled = false;
		GunFlash.sharedMaterial = Flash;
		Speed = 0f;

		myTransform.FindChild("Holder").animation.Play("crazyAnim");
		Poz.Play();
		
		yield return new WaitForSeconds(1f);

		imageNumber = 4;
		yield return new WaitForSeconds(0.4f);
		Poz.Stop();
		Speed = OldSpeed * 47f;
		// Each clone is a copy of this object. setLots then gives it this ship's segment index and
		// curve state, so it continues along the same curve.
		GameObject help = Instantiate(gameObject) as GameObject;
		help.GetComponent<MothershipScript>().setLots(currentPoint, true, skripta);
		yield return new WaitForSeconds(0.4f);
		help = Instantiate(gameObject) as GameObject;
		help.GetComponent<MothershipScript>().setLots(currentPoint, true, skripta);
		yield return new WaitForSeconds(0.4f);
		help = Instantiate(gameObject) as GameObject;
		help.GetComponent<MothershipScript>().setLots(currentPoint, true, skripta);
		yield return new WaitForSeconds(0.2f);
		help = Instantiate(gameObject) as GameObject;
		help.GetComponent<MothershipScript>().setLots(currentPoint, true, skripta);
		yield return new WaitForSeconds(0.2f);
		Poz2.Play();

		myTransform.FindChild("Holder").animation.Stop();
        myTransform.FindChild("Holder").animation.Play("DopplerSpawn");

		// Speed was raised 47-fold while the clones were made; it is restored once they are all
		// out.
		Speed = OldSpeed;
        while (myTransform.FindChild("Holder").animation.IsPlaying("DopplerSpawn") == true)
            { 
                yield return null;
                yield return new WaitForSeconds(0.01f);
            }
		// Colliders come back only after DopplerSpawn ends, and the body is exposed 1 to 3 s after
		// that.
		myTransform.collider.enabled = true;
		myTransform.FindChild("BAM1_group").GetChild(0).collider.enabled = true;
		yield return new WaitForSeconds(Random.Range(1, 4));		
		StartCoroutine("FireWeapon");
		vurnable = "BodyHead";
		PlayerScript.waitImMirroring = false;

		yield return new WaitForSeconds(Random.Range(1, 4));
		vurnable = "BodyHead";
	}

	/// <summary>
	/// General stuff for mothership mostly firing patterns
	/// </summary>
	/// <returns>The ship stuff.</returns>
	IEnumerator MotherShipStuff()
	{
		// Random.Range on ints excludes the maximum, so the wait below is always 2 s and the one
		// in the pod branch is 3 to 5 s.
		yield return new WaitForSeconds(4f);
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(2, 3));
			// The body runs unless both freezed and stunned are true.
			if (freezed == false || stunned == false)
			{
				// With both pods gone, the body becomes the target and Speed rises to 2 +
				// Level/40; level 20 gives 2.5.
				if (lifePointsR <= 0 && lifePointsL <= 0)
				{
					vurnable = "BodyHead";
					Speed = 2 + LevelManager.Level / 40f;
				}

				if (lifePointsR > 0 || lifePointsL > 0)
				{
					// SpawnHelpers sets stop before its first yield, so the wait loop below sees
					// it and holds until the wave ends.
					StartCoroutine("SpawnHelpers");
					while (stop)
					{
						yield return null;
						yield return new WaitForSeconds(0.01f);
					}
					yield return new WaitForSeconds(Random.Range(3, 6));
				}
				else
				{
					firing = true;
					StartCoroutine("FireWeapon");
					while (firing)
					{
						yield return new WaitForSeconds(0.01f);
						yield return null;
					}
				}
				
			}
			// Each cycle ends with nothing exposed and a 7 s rest.
			vurnable = string.Empty;
			yield return new WaitForSeconds(7);
			yield return new WaitForSeconds(0.00001f);
		}
	}
	
	IEnumerator FireWeapon()
	{
		// Charges for 1 to 2.5 s, fires one shot unless scrambled, then after 1 s releases stop
		// and firing for MotherShipStuff.
		StartCoroutine("ChargeFlash");
		yield return new WaitForSeconds(Random.Range(1f,2.5f));
		StopCoroutine("ChargeFlash");
		Flash.color = new Color(1, 1, 1, 0);
		GunFlash.sharedMaterial = Flash;
		if(scrambled == false)
		{
			weap.particleEmitter.Emit(1);
		}
		yield return new WaitForSeconds(1);
		stop = false;
		yield return new WaitForSeconds(0.0001f);
		firing = false;
	}
	
	/// <summary>
	/// stuned effect duration
	/// </summary>
	/// <returns>The Co.</returns>
	/// <param name="forlong">Forlong.</param>
	IEnumerator StunCo(int forlong)
	{
		
		// Both freeze and stun clear together after forlong seconds.
		yield return new WaitForSeconds(forlong);
		
		freezed = stunned = false;
	}
	
	/// <summary>
	/// Child collision for armor sytem or big boss mode
	/// </summary>
	/// <param name="who">Who.</param>
	private void ChildCollision(string[] who)
	{
		// who[0] names the part hit and who[1] the source. Damage stays 1 unless the source is
		// "Player".
		if (PlayerScript.waitImMirroring == false)
		{
			if ( vurnable.Contains(who[0])){
				hiteffect = Time.time;//for animation on hit
				What = who[0];
				float Damage = 1.0f;
				if (who[1] == "Player")
				{
					float c = 1;
					if( BeginScript.soundOn){HittingSound.audio.Play();}
					if (PlayerScript.clone == true)
					{
						// Clone shots deal cloneDmg percent of normal damage.
						c = PlayerScript.cloneDmg / 100;
					}
					// The int roll is 1 to 99. A critical hit doubles damage when GetCritical() is
					// at least the roll; GetCritical() = 25 crits on 25 of 99 rolls.
					int criti = UnityEngine.Random.Range(1,100);
					if (PlayerScript.GetCritical() >= criti)
					{
						Damage = PlayerScript.getDmg() * 2 * c * PlayerScript.GetScater();
						criticaltext.transform.position = this.transform.position;
						Instantiate(criticaltext);
					}
					else
					{
						Damage = PlayerScript.getDmg() * c * PlayerScript.GetScater();
					}
					criti = UnityEngine.Random.Range(1,100);
					
				}
				
				hiteffectshield = false;
				if ( What == "leftSide1"){
					lifePointsL -= Damage;
					// When a pod dies and the other is already dead, Transformation starts. The
					// pod, its spawn point and its glow are removed, and an explosion is left for
					// 5 s.
					if (lifePointsL <= 0){
						if(lifePointsR <= 0)
						{
							Speed =2;
							StartCoroutine("Transformation");
						}
						lifePointsL = 0;
						expPreff.transform.position = myTransform.FindChild("SpawnL").position;
						if ( What == "leftSide1")
						{
							What = string.Empty;
						}
						Destroy(spn1.gameObject);
						StopCoroutine("ChargeSpawn");
						SpawnerLeft.enabled = false;
						Destroy(myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
						if(BeginScript.soundOn){ExplosionSound.audio.Play();}
						Destroy(Instantiate(expPreff), 5);
						SpawnerLeft.renderer.enabled = false;						
					}
				}
				if ( What == "rightSide1"){
					lifePointsR -= Damage;
					if (lifePointsR <= 0){
						if(lifePointsL <= 0)
						{
							Speed =2;
							StartCoroutine("Transformation");
						}
						lifePointsR = 0;
						expPreff.transform.position = myTransform.FindChild("SpawnR").position;
						if ( What == "rightSide1")
						{
							What = string.Empty;
						}
						Destroy(spn2.gameObject);
						StopCoroutine("ChargeSpawn");
						SpawnerRight.enabled = false;
						Destroy(myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
						if(BeginScript.soundOn){ExplosionSound.audio.Play();}
						Destroy(Instantiate(expPreff), 5);
						SpawnerRight.renderer.enabled = false;
					}	
				}
				if ( What == "BodyHead"){
					lifePointsB -= Damage;
					
					if (lifePointsB <= 0){
						lifePointsB = 0;
						myTransform.FindChild("Holder").FindChild("assaultBot").renderer.enabled = false;
						expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
						if ( What == "BodyHead")
						{
							What = string.Empty;
						}
						StopCoroutine("ChargeSpawn");
						Destroy(myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
						if(BeginScript.soundOn){ExplosionSound.audio.Play();}
						Destroy(Instantiate(expPreff), 5);
					}
				}
				// Rebuilds the total and the health bar the same way ASD does.
				this.lifePoints = lifePointsL + lifePointsR + lifePointsB + 1;
				
				if (enemyHealth != null && startLife != 0)
				{
					if(enemyHealth.GetChild(0) != null)
					{
						enemyHealth.localScale = new Vector3(Mathf.Clamp01(lifePoints / startLife), 1, 1);
						enemyHealth.GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints / startLife, 1);
					}
				}
				
			}
			else if(lifePointsL <= 0 && lifePointsR <= 0 && who[0] == "BodyHead")
			{
				vurnable = "BodyHead";
				Speed = 2 + LevelManager.Level / 40f;
				hiteffect = Time.time;//for animation on hit
				What = who[0];
				float Damage = 1.0f;
				if (who[1] == "Player")
				{
					float c = 1;
					if(	BeginScript.soundOn){HittingSound.audio.Play();}
					if (PlayerScript.clone == true)
					{
						c = PlayerScript.cloneDmg / 100;
					}
					int criti = UnityEngine.Random.Range(1,100);
					if (PlayerScript.GetCritical() >= criti)
					{
						Damage = PlayerScript.getDmg() * 2 * c * PlayerScript.GetScater();
						criticaltext.transform.position = this.transform.position;
						Instantiate(criticaltext);
					}
					else
					{
						Damage = PlayerScript.getDmg() * c * PlayerScript.GetScater();
					}
					criti = UnityEngine.Random.Range(1,100);
					
				}
				
				hiteffectshield = false;
				if ( What == "leftSide1"){
					lifePointsL -= Damage;
					if (lifePointsL <= 0){
						if(lifePointsR <= 0 && lifePointsL <= 0)
						{
							Debug.Log(11111);
							GameObject.Find("TransformBamToDoppler").animation.Play();
						}
						lifePointsL = 0;
						expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("leftSide1").position;
						Destroy(spn1.gameObject);
						Destroy(myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
						Destroy(Instantiate(expPreff), 5);						
					}
				}
				if ( What == "rightSide1"){
					lifePointsR -= Damage;
					if (lifePointsR <= 0){
						if(lifePointsR <= 0 && lifePointsL <= 0)
						{
							Debug.Log(11111);
							GameObject.Find("TransformBamToDoppler").animation.Play();
						}
						lifePointsR = 0;
						expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("rightSide1").position;
						Destroy(spn2.gameObject);
						Destroy(myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
						Destroy(Instantiate(expPreff), 5);
					}	
				}
				if ( What == "BodyHead"){
					lifePointsB -= Damage;
					
					if (lifePointsB <= 0){
						lifePointsB = 0;
						myTransform.FindChild("Holder").FindChild("assaultBot").renderer.enabled = false;
						expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
						Destroy(myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
						Destroy(Instantiate(expPreff), 5);				
					}
				}
				this.lifePoints = lifePointsL + lifePointsR + lifePointsB + 1;
				
				if (enemyHealth != null && startLife != 0)
				{
					if(enemyHealth.GetChild(0) != null)
					{
						enemyHealth.localScale = new Vector3(Mathf.Clamp01(lifePoints / startLife), 1, 1);
						enemyHealth.GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints / startLife, 1);
					}
				}
			}
			else
			{
				// A hit on a part that is not exposed only plays the ding sound.
				if(BeginScript.soundOn){DingSound.audio.Play();}
			}
		}
	}

	/// <summary>
	/// Sets the lots meant for creating "mirror images" it is special function wich could have been done throug constructor but came as a afterthought
	/// </summary>
	/// <param name="a1">A1.</param>
	/// <param name="b2">If set to <c>true</c> b2.</param>
	/// <param name="d">D.</param>
	public void setLots(int a1, bool b2, MothershipScript d)
	{
		// Turns a fresh copy into a mirror image. a1 is the segment index, b2 marks it as an image
		// and d is the source ship, whose curve state and life are copied. With both pod pools at
		// 0, Move treats the clone as a boss with no pods.
		Poz.Stop();
		Speed=0;
        myTransform.FindChild("Holder").animation.Play("DopplerSpawn");
		in1.renderer.enabled = false;
		in2.renderer.enabled = false;
		myTransform.FindChild("BAM1_group").FindChild("BodyHead").renderer.enabled = false;
		vurnable = "BodyHead";
		currentPoint = a1;
		isImage = b2;
		
		if(b2)
		{
			parent = d;
		}
		
		OneMinus = d.OneMinus;
		CurveX = d.CurveX;
		CurveY = d.CurveY;
		
		BezierTime = d.BezierTime;
		
		BezierDistance = d.BezierDistance;
		
		StartX = d.StartX;
		StartY = d.StartY;
		StartP = d.StartP;
		EndX = d.EndX;
		EndY = d.EndY;
		EndP = d.EndP;
		
		lifePoints = d.lifePoints;
		
		startLife = d.startLife;
		
		lifePointsL = lifePointsR = 0;
		
		// Int Random.Range(0, 10) gives 0 to 9, so values 6 to 9 switch the clone to DefPath2 in 4
		// of 10 cases.
		if (Random.Range(0,10) > 5)
		{
			DefPath = DefPath2;
			Colission = true;
		}
		
		myTransform.collider.enabled = true;
		Poz2.Play();
		
		// The clone's own bar starts from the copied life ratio.
		myTransform.FindChild("fullHP").FindChild("HealthHolder").localScale = new Vector3(Mathf.Clamp01(lifePoints / startLife), 1, 1);
		myTransform.FindChild("fullHP").FindChild("HealthHolder").GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints / startLife, 1);
		StartCoroutine("SpeedFunk");
		
        myTransform.collider.enabled = true;
        myTransform.FindChild("BAM1_group").GetChild(0).collider.enabled = true;
	}
	
	/// <summary>
	/// Sets the speed of mothership to value based on level
	/// </summary>
	/// <returns>The func.</returns>
	IEnumerator SpeedFunk()
	{
        // Waits for the spawn animation to finish. Speed then becomes 2.1 + Level/25, clamped to 5
        // (level 50 gives 4.1, level 100 gives 5), and the cannon starts.
        while (myTransform.FindChild("Holder").animation.IsPlaying("DopplerSpawn") == true)
            {
            yield return null;
            yield return new WaitForSeconds(0.01f);
        }
        Speed = 2.1f + (LevelManager.Level / 25f);
        OldSpeed = Speed = Mathf.Clamp(Speed, 0, 5);
		StartCoroutine("FireWeapon");
	}
	
	IEnumerator Transformation()
	{	
		// Calls Destroyy, then places two Dirigible objects at (0,7,0).
		Destroyy();
		GameObject tempObj = Instantiate(Dirigible) as GameObject;
		tempObj.transform.position = Vector3.up * 7;
		tempObj = Instantiate(Dirigible) as GameObject;
		tempObj.transform.position = Vector3.up * 7;
		yield return new WaitForSeconds(1);
	}
	void OnParticleCollision(GameObject som)
	{
		// A particle hit on a ship with no children left sends it away, as in Move.
		if (transform.childCount == 0)
		{
			runAway = true;
			if (isImage == false)
			{
				StartCoroutine("FadeInOut2");
			}
		}
	}
	
	/// <summary>
	/// Sets path points based on the bezier lines that define path scripted movement
	/// </summary>
	void SetPoints()
	{
		// Caches the x and y of the four segment points that Move's Bezier formula reads every
		// frame.
		StartX = StartP.position.x;
		StartY = StartP.position.y;
		EndX = EndP.position.x;
		EndY = EndP.position.y;
		ControlX = ControlP.position.x;
		ControlY = ControlP.position.y;
		ControlX2 = ControlP2.position.x;
		ControlY2 = ControlP2.position.y;
		calculateDistance();
	}
	
	/// <summary>
	/// Gets the new points from child array
	/// </summary>
	void GetNewPoints()
	{
		// At -1 only StartP is loaded, from segment 0. Otherwise the index wraps to 0 past the
		// last segment (3 segments: index 3 becomes 0), and children 0 to 3 of that segment give
		// the four points.
		if (DefPath != null)
		{
			if (currentPoint == -1)
			{
				StartP = DefPath.transform.GetChild(0).GetChild(0);
			}
			else 
			{
				
				if (DefPath.transform.GetChildCount() <= currentPoint)
				{
					currentPoint = 0;
				}
				StartP = DefPath.transform.GetChild(currentPoint).GetChild(0);
				ControlP = DefPath.transform.GetChild(currentPoint).GetChild(1);
				ControlP2 = DefPath.transform.GetChild(currentPoint).GetChild(2);
				EndP = DefPath.transform.GetChild(currentPoint).GetChild(3);
				SetPoints();
				currentPoint++;
				
			}
		}
	}
	
	/// <summary>
	/// Calculates the distance for bezier line path
	/// </summary>
	/// <returns>The distance.</returns>
	float calculateDistance()
	{
		// Estimates the curve length by summing 20 chords between 21 samples at t = 0, 0.05, …, 1.
		// A straight curve from (0,0) to (10,0) with both control points on that line gives 10.
		float t;
		float high = 0 ;
		float deltax = 0;
		float deltay = 0;
		float fx;
		float fy;
		float segments =0;
		float prevx = 0;
		float prevy = 0;
		float length=0;
		int val = 20;
		for(segments=val, high=0;high<=val;high++)
		{         
			t=high/segments; 
			fx = Mathf.Pow((1-t),3)*StartX + 3 * Mathf.Pow((1-t),2) * t * ControlX  
				+ 3 * (1-t) * Mathf.Pow(t,2) * ControlX2 + Mathf.Pow(t,3)*EndX;  
			fy = Mathf.Pow((1-t),3)*StartY + 3 * Mathf.Pow((1-t),2) * t * ControlY  
				+ 3 * (1-t) * Mathf.Pow(t,2) * ControlY2 + Mathf.Pow(t,3)*EndY;  
			if (high > 0) 
			{    
				deltax = fx - prevx;     
				deltay = fy - prevy;     
				length +=  Mathf.Sqrt(deltax*deltax + deltay*deltay); 
			}    
			prevx = fx;     
			prevy = fy; 
		}
		return length;
	}
	
	void SetPath(GameObject path)
	{
		// Sets the path read by Move and GetNewPoints.
		DefPath = path;
	}
	
	IEnumerator SpawnHelpers()
	{
		// Set before the first yield so MotherShipStuff can wait on it; cleared when the wave
		// ends.
		stop = true;
		
		GameObject pathCopter = pathC1;
		GameObject path = path1;
		float Number = Random.Range(0f, 10f);
		
		yield return new WaitForSeconds(1.0f);
		
		// Each living pod opens by playing its idle clip forward from 0 on its own layer and
		// releases steam.
		if (lifePointsR > 0){
			myTransform.FindChild("BAM1_group").animation["idle0"].speed = 1.0f;
			myTransform.FindChild("BAM1_group").animation["idle0"].time = 0;
			myTransform.FindChild("BAM1_group").animation["idle0"].layer = 1;
			myTransform.FindChild("BAM1_group").animation["idle0"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle0", PlayMode.StopSameLayer);
			SteamRight.Play();
		}
		
		if(lifePointsL > 0){
			myTransform.FindChild("BAM1_group").animation["idle1"].speed = 1.0f;
			myTransform.FindChild("BAM1_group").animation["idle1"].time = 0;
			myTransform.FindChild("BAM1_group").animation["idle1"].layer = 2;
			myTransform.FindChild("BAM1_group").animation["idle1"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle1", PlayMode.StopSameLayer);
			SteamLeft.Play();
		}
		if( BeginScript.soundOn){BossSteamSound.audio.Play();}
		
		int i =0;
		
		// Five waves. Each waits out any stun or freeze, then picks a side. A dead left pod forces
		// Number into 6 to 10 (right side), and a dead right pod forces 0 to 4 (left side).
		while (i < 5 )
		{
			while(stunned == true || freezed == true)
			{
				yield return null;
			}
			
			Number = Random.Range(0f, 10f);
			if (lifePointsL <= 0)
			{
				Number = Random.Range(6f, 10f);
			}
			if (lifePointsR <= 0)
			{
				Number = Random.Range(0f, 4f);
			}
			
			Vector3 spawnPosition = myTransform.position;
			Quaternion rott = myTransform.rotation;
			if (Number > 5)
			{
				if( BeginScript.soundOn && vurnable == string.Empty){BossSteamSound.audio.Play();}
				// Whichever side spawns, both pods are exposed.
				vurnable = "leftSide1rightSide1";
				StartCoroutine("ChargeSpawn", SpawnerRight);
				
				SpawnerLeft.enabled = false;
				if (myTransform.FindChild("SpawnR") != null)
				{
					spawnPosition = spawnR.position;
					rott = spawnR.rotation;
					angle = Mathf.Atan2 (myTransform.FindChild("SpawnR").position.y, myTransform.FindChild("SpawnR").position.x) * Mathf.Rad2Deg;
					// Paths are picked by the quadrant of the spawn point's world position; for
					// example, SpawnR at x > 0, y < 0 uses path4 and pathC3.
					if (myTransform.FindChild("SpawnR").position.x > 0)
					{
						if (myTransform.FindChild("SpawnR").position.y > 0)
						{
							pathCopter = pathC4;
							path = path2;
						}
						else
						{
							pathCopter = pathC3;
							path = path4;
						}
					}
					else
					{
						if (myTransform.FindChild("SpawnR").position.y > 0)
						{
							pathCopter = pathC2;
							path = path3;
						}
						else
						{
							pathCopter = pathC1;
							path = path1;
						}
					}
					
				}
			}
			else
			{
				vurnable = "leftSide1rightSide1";
				stunTajmer = Time.time;
				StartCoroutine("ChargeSpawn", SpawnerLeft);
				SpawnerRight.enabled = false;
				if (myTransform.FindChild("SpawnL") != null)
				{
					angle = Mathf.Atan2 (myTransform.FindChild("SpawnL").position.y, myTransform.FindChild("SpawnL").position.x) * Mathf.Rad2Deg;
					spawnPosition = spawnL.position;
					rott = spawnL.rotation;
					if (myTransform.FindChild("SpawnL").position.x > 0)
					{
						if (myTransform.FindChild("SpawnL").position.y > 0)
						{
							pathCopter = pathC1;
							path = path7;
						}
						else
						{
							pathCopter = pathC2;
							path = path6;
						}
					}						
					else
					{
						if (myTransform.FindChild("SpawnL").position.y > 0)
						{
							pathCopter = pathC3;
							path = path5;
						}
						else
						{
							pathCopter = pathC4;
							path = path8;
						}
					}
				}
			}
			GameObject nn;
			nn = Instantiate(smallennemy) as GameObject;
			nn.transform.position = spawnPosition;
			
			if (angle < 0){angle = 360 + angle;}
			if ( angle >= 90 ){angle = angle - 90;} else {angle = 270 + angle;}
			
			// The small enemy's path starts exactly at the spawn point.
			path.transform.GetChild(0).GetChild(0).position = spawnPosition;
			
			nn.SendMessage("SetPath", path);
			
			yield return new WaitForSeconds(0.01f);
			// The charger is instantiated below from this same object, and Instantiate gives the
			// copy the source's position.
			Chargerennemy.transform.position = spawnPosition;

			GameObject pathtoBe = gameObject;
			
			if (Number > 5)
			{
				if (myTransform.FindChild("SpawnR") != null)
				{
					// Turns the charger path to face the spawn point, using the same origin-facing
					// angle as Move, and moves its first point onto the spawn.
					angle = Mathf.Atan2 (myTransform.FindChild("SpawnR").position.y, myTransform.FindChild("SpawnR").position.x) * Mathf.Rad2Deg;
					if (angle < 0){angle = 360 + angle;}
					if ( angle >= 90 ){angle = angle - 90;} else {angle = 270 + angle;}
					pathChargR.transform.rotation = Quaternion.RotateTowards(pathChargR.transform.rotation, Quaternion.Euler(0, 0, angle), 360);
					pathChargR.transform.GetChild(0).GetChild(0).position = myTransform.FindChild("SpawnR").position;
				}
				pathtoBe = pathChargR;
			}
			else 
			{
				if (myTransform.FindChild("SpawnL") != null)
				{
					angle = Mathf.Atan2 (myTransform.FindChild("SpawnL").position.y, myTransform.FindChild("SpawnL").position.x) * Mathf.Rad2Deg;
					if (angle < 0){angle = 360 + angle;}
					if ( angle >= 90 ){angle = angle - 90;} else {angle = 270 + angle;}
					pathChargL.transform.rotation = Quaternion.RotateTowards(pathChargL.transform.rotation, Quaternion.Euler(0, 0, angle), 360);
					pathChargL.transform.GetChild(0).GetChild(0).position = myTransform.FindChild("SpawnL").position;
				}
				pathtoBe = pathChargL;
			}
			GameObject nov = Instantiate(Chargerennemy) as GameObject;

			nov.GetComponent<ChargerScript>().SettPath(pathtoBe, rott);

			yield return new WaitForSeconds(0.01f);
			GameObject bigger;
			bigger = Instantiate(biggerennemy) as GameObject;
			bigger.transform.position = spawnPosition;
			bigger.SendMessage("SetPath", pathCopter);
			yield return new WaitForSeconds(1.2f);
			i++;
		}
		// After 7 to 10 s, living pods play their clips backwards from the end to close. Nothing
		// stays exposed, and the glows are hidden.
		yield return new WaitForSeconds(Random.Range(7f, 10f));
		
		if (lifePointsR > 0){
			myTransform.FindChild("BAM1_group").animation["idle0"].speed = -1.0f;
			myTransform.FindChild("BAM1_group").animation["idle0"].time = myTransform.FindChild("BAM1_group").animation["idle0"].length;
			myTransform.FindChild("BAM1_group").animation["idle0"].layer = 1;
			myTransform.FindChild("BAM1_group").animation["idle0"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle0", PlayMode.StopSameLayer);
		}
		if(lifePointsL > 0){
			myTransform.FindChild("BAM1_group").animation["idle1"].speed = -1.0f;
			myTransform.FindChild("BAM1_group").animation["idle1"].time = myTransform.FindChild("BAM1_group").animation["idle1"].length;
			myTransform.FindChild("BAM1_group").animation["idle1"].layer = 2;
			myTransform.FindChild("BAM1_group").animation["idle1"].wrapMode = WrapMode.ClampForever;
			myTransform.FindChild("BAM1_group").animation.Play("idle1", PlayMode.StopSameLayer);
		}
		vurnable = string.Empty;
		stop = false;
		
		yield return new WaitForSeconds(0.00001f);
		SpawnerLeft.enabled = false;
		SpawnerRight.enabled = false;
	}
	
	
}
