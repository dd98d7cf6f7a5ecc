using UnityEngine;
using System.Collections;

 // reacts to: collision with weapons


 /* This script is used to define basic acticities of enemy bots: incoming animation, attack weapons,
  * attacking patterns, reacting to certain weapons activities (like freeze or flash) and the outgoing animation
  * 
  * It mantains a running timer and finishes when all the player's lifes are lost or the player quits;
  * 
  * The kind of activite it does at a certain time is randomly choosen out of several options, some of which act in 
  * case of unexpected events (like beeing hit by player's weapon)
  */

  

public abstract class EnemyScript : MonoBehaviour
{
	/// <summary>
	/// Serves both as the alive flag and as a lock: each hit handler sets it false while it applies
	/// damage, and sets it back to true only if the bot survives.
	/// </summary>
	public bool destruction = true;						//if the bot's alive - this var is just one condition used by this system for this check
	public GameObject expPreff,ArrowPr,DefPath;			//explosion it emmits when destroyed, the arrow that points to it when incoming, the Path's prefab
	protected GameObject ExplosionSound, HittingSound, StunSound; 	//corespondent sounds' game objects
	protected GameObject cameraP, player;				//objects representing the main camera and the player in game	
	/// <summary>
	/// Set true once the bot becomes visible. Hit handlers ignore damage until then, so off-screen
	/// bots cannot be damaged.
	/// </summary>
	public bool Colission;								//variable showing if the bot has collided with the player, to trigger near player mechanisms
	public float lifePoints;							//current life value of the bot
	/// <summary>
	/// Set only in Start. Destruction paths decrement Manager.numberOfEnemys only when this is
	/// true, so a bot never lowers the count unless it raised it.
	/// </summary>
	protected bool addedNumber;							//variable used to check if the number of enemies in one wave was decreased once(for corectness)
	/// <summary>
	/// Sent to the player through the "Hit" message when the bot reaches the player in Destroyy.
	/// </summary>
	protected float hitDmg;								//amount of life that will be decreased at the next hit - when the bot is destroyed
	protected int WeaponDmg;							//amount of damage this bot's attacking weapon inflicts at every hit
	public float distance;								//distance between player's position and bot's position
	protected float pointValue;							//number of points that the bot is worthing when being destroyed
	private float cameraH, cameraW;						//variables representing the dimensions of the screen 
	protected Transform myTransform;					//the bot's transform component
	protected bool hiteffectshield;						//bool to check if the player has shield or Mothership has mirroring active
	public float Speed= 0.5f;							//bot's current speed(variable that helps the bot to acheive it's needed walking speed)
	public GameObject Moneyy;							//gameobject representing the money that the bot is worth of
	protected LevelManager Manager;						//atatched level manager(used to keep track of how many bots are alive and other purpose)
	/// <summary>
	/// The fields burned, burning, iced and scrambled are not read in this class. freezed and
	/// stunned decide whether Move runs.
	/// </summary>
	protected bool burned, burning, iced, freezed, scrambled;			//variables that are triggerd by player's weapons, showing a certain status
	public GameObject particle; 						//particle of demage that grenade formation bots deal when destroyed
	protected bool Splashed;							//bool that helps particle to splash only once
	/// <summary>
	/// startIce is set when the freeze takes hold, which is after the slowdown in StuningStop. The
	/// freeze timeout in Update is measured from that moment, not from the hit.
	/// </summary>
	protected float startBurn, startIce, startScrambled;// variables that kepp track of the moment of time's when a specific weapon was triggerd
	protected float startStun;
	private float helpSpeed;							//speed that the slowdowns of StuningStop restore
	private int slowdowns;								//StuningStop slowdowns still to restore the speed
	protected float hiteffect;							//variable to show if bot was hit
	protected bool stunned;								//variable that takes flash(stun) special effect into account
	public GameObject criticaltext,stuntxt;				//strings that shows on screen when a critical or stun hit is achived
	private GameObject insttext;						//instantiate variable for the strings that appear on screen
	private GameObject cann;							//instantiate variable for the cannon that alwayes destroy with the bot that had it as a variable
	protected Transform Effects;						//variable reprezenting a certain status of the bot - gameobjects used - fire,flash,ice
	/// <summary>
	/// Each derived class sets this in SetVariables. Every health-bar update divides by it.
	/// </summary>
	public float startLife;								//variable that keeps track of bot's life at the moment of it's creation(for correctnes)
	protected Transform enemyHealth,FullHP;				//plane - componente for the plane that represents the equipped life bar
	protected Quaternion fixedrot;						//rotation variable for equiped health bar
	protected Vector3 textPos;							//position to respect when having an attacking weapon that needs text(name and lifebar)
	protected Material originalMat;						//material that has to be restored for all the elements on a bot when it's destroyed
	protected ParticleSystem StunedAnim;				//particle used as special effect - a combination of flash and starsOrbiting
	/// <summary>
	/// Hit handlers and Update do nothing while this is false.
	/// </summary>
	public bool state = true;							//if the bot takes part in the level's activity
	 

	//values specific to each kind of bot
	protected abstract void SetVariables();
	//movement of the bot at every frame
	public abstract void Move();
	//restarts the bot's attacking routines after a stun or freeze
	public abstract void StartCorutines();
	//animation of the bot being hit; -1 ends it
	public abstract void AnimateHit(float val);

	
	/*---MONO_BEHAVIORS_SECTION---*/

	//getWeaponDmg
	//returns the attacking capacity of this bot's specific attacking weapon
	public int getWeaponDmg() {
		// Lets other objects read how much damage this bot's weapon deals per hit.
		return WeaponDmg;
	}

	//Stop
	//stops all the bot's activities - it is called when the player quits the game
	public void Stop(){
		// Stops coroutines and pending Invoke calls on this component only. Child objects and
		// spawned objects keep running.
		StopAllCoroutines ();
		CancelInvoke ();
	}

	//Awake
	//called before the initializations
	void Awake () {
		// Expects an object named "Manager" with a LevelManager component in the scene. Without
		// it, Start fails when it increments the enemy count.
		Manager = GameObject.Find ("Manager").GetComponent<LevelManager> ();
		cameraP = Camera.main.gameObject;
		myTransform = transform;
	}

	//Start MonoBehavior
	//initializez the variables defined above, increments the counter of the alive bots on the level
	void Start () {
		ExplosionSound = GameObject.Find ("ExplosionSound");
		HittingSound = GameObject.Find ("HittingSound");
		StunSound = GameObject.Find ("StunSound");
		
		// state is forced to true here, so the check below always passes and every bot is counted
		// once when it spawns.
		state = true;
		Colission = false;
		//numberOfEnemys++ to see how many enemies are left on each level => to be able to pass to the next 
		//one
		if (state) {
			Manager.numberOfEnemys ++;
			addedNumber=true;
			// maxEnemys is static, so it adds up across every bot spawned. numberOfEnemys belongs
			// to the manager instance and goes back down when bots die.
			LevelManager.maxEnemys++;
		}
		cameraH = cameraP.camera.orthographicSize;
		// The orthographic half-width equals the half-height times the aspect ratio. For example,
		// a size of 5 on a 1920x1080 screen gives 5 * 1920 / 1080 ≈ 8.89.
		cameraW = cameraP.camera.orthographicSize * (float)Screen.width / (float)Screen.height;
		player = Manager.pivot;
		FullHP=myTransform.FindChild ("fullHP").transform;
		fixedrot = Quaternion.identity;
		// SetVariables must run before the health bar is sized, because it provides startLife and
		// lifePoints.
		SetVariables ();
		enemyHealth = FullHP.FindChild ("HealthHolder").transform;
		// The bar's scale is clamped to the range 0..1, but the texture scale on the next line
		// uses the raw ratio. Overheal or negative life only affects the texture tiling.
		enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
		enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
		StunedAnim=myTransform.FindChild ("Stuned").transform.particleSystem;
		// Swarmer prefabs need their first child particle system and its first child made visible
		// when they spawn.
		if(name.Contains("Swarmer")){
			myTransform.GetComponentInChildren<ParticleSystem>().renderer.enabled=true;
			myTransform.GetComponentInChildren<ParticleSystem>().transform.GetChild(0).renderer.enabled=true;
		}
	}

	/*---ARROW_LOGIC_SECTION---*/

	protected void HideArrow(){
	}

	protected void ShowArrow(){
	}

	//when the player stops taking the bot in vision frustum - maybe this function is not needed
	//and never called, but it is also usefull to see if the script worked in all cases
	void OnBecameInvisible() {
	}

	//when the bot is in the player's vision cone, it is a sign for the start of the fight

	void OnBecameVisible() {
		// Becoming visible turns on damage handling. Nothing resets this flag when the bot goes
		// off-screen.
		Colission = true;
	}

	//UPDATE MONO_BEHAVIOR 
	void Update () { 
		//in this function, the bot activity is controlled: we take all the situation in wich a
		//bot could be at a time and take the decisions


		//if state is equal to 0, bot takes no action because just because is not yet his time
		if (!PlayerScript.Gameover && state && !LevelManager.paused) {

			//animation of bot being hit
			if (hiteffect != 0){
				// The hit animation runs for 0.2 s after the last hit. Calling AnimateHit with -1
				// tells it to end.
				if (Time.time - hiteffect < 0.2f)
					AnimateHit (Time.time - hiteffect);
				else {
					hiteffect = 0;
					AnimateHit(-1);
				}
			}
			// This is the distance from the world origin, not from the player object's position. A
			// bot at (3, 4) gives 5. Once it is closer than PlayerScript.plscale, the bot explodes
			// on the player.
			distance = Mathf.Sqrt(Mathf.Pow(myTransform.position.x,2)+Mathf.Pow(myTransform.position.y,2));
			if(distance<PlayerScript.plscale)
				Destroyy();

			//after a certain amount of time, if bot is not already dead, has iced or stun effects,
			//their activities are stopped
			if (freezed && Time.time - startIce > PlayerScript.iceDur){
				
				StunedAnim.Stop ();
				freezed = false;
				
				StartCorutines ();
			}
			// A stun always lasts 2 s after it takes hold, whatever weapon values are set.
			if (stunned && Time.time - startStun > 2) {
				
				StunedAnim.Stop ();
				stunned = false;
				
				StartCorutines ();
			}
			// Move runs only while the bot is alive and neither frozen nor stunned. A bot that is
			// mid-hit (destruction is false for that moment) also skips its move.
			if (destruction && !freezed && !stunned)
					Move();
			
		}
	}
	//IENUMERATOR_StuningStop
	//it is an interval function that is procesed when a bot has flash or ice effect; it slows the bot
	//down step by step, then marks it stunned or frozen and restores its speed after 0.5 seconds
	private IEnumerator StuningStop(int val){

		// The speed before the first of overlapping slowdowns is kept here; the last of them to
		// end restores it.
		if (slowdowns++ == 0) helpSpeed = Speed;
		// Each step removes a fixed 10% of the starting speed. For example, at 0.5 the speed drops
		// by 0.05 every 0.1 s and stops at 0.05 after 9 steps, so the slowdown takes about 1 s.
		float step = Speed * 0.1f;
		bool someboolean = true;
		while (someboolean) {
			// Never lets the speed reach zero or go below it. A starting speed of 0 gives a step
			// of 0, so the loop exits after one wait.
			if(Speed-step > 0)
				Speed = Speed-step;
			else 
				someboolean = false;
			yield return new WaitForSeconds(0.1f);
		}
		// A val of 1 means a stun and a val of 2 means a freeze. Any other value only slows the
		// bot and never restores its speed.
		if (val == 1) {
			stunned = true;
			startStun = Time.time;
			yield return new WaitForSeconds (0.5f); 
			// The speed comes back 0.5 s after the flag is set. Move is already suspended by the
			// flag, so the bot resumes at full speed once the stun or freeze ends.
			if (--slowdowns == 0) Speed = helpSpeed;
		}
		if (val == 2) {
			startIce = Time.time;
			freezed = true;
			yield return new WaitForSeconds (0.5f); 
			if (--slowdowns == 0) Speed = helpSpeed;
		}
	}


	/*---BEHAVIOR_SECTION---*/

	//THIS SECTION REPRESENTS THE SECTIONS WERE THE ATTACKING BOT RESPONDES TO PLAYERS WEAPONS
	//EACH METHOD REPRESENT EACH MODULE RESPONSE

	//LateUpdate
	//in this function we correct location of text and a rotationAngle so that the text always remain human readable
	void LateUpdate (){
		
		// The bar is only repositioned while the bot is alive. Once the bot dies, the fullHP
		// object is destroyed.
		if (destruction) {
			// Names containing "mother" treat textPos as an absolute world position. All other
			// bots treat it as an offset from the bot.
			if(name.Contains("mother")){
				FullHP.gameObject.transform.rotation = fixedrot;
				FullHP.gameObject.transform.position = textPos;
			}else{
				FullHP.gameObject.transform.rotation = fixedrot;
				FullHP.gameObject.transform.position = myTransform.position + textPos;
			}
		}
	}

	//ExplosionDmg
	//when destroyed by an explosive weapon, the bot emmits a particle that inflicts some damage to the player
	private IEnumerator ExplosionDmg(){
		// The prefab itself is moved before it is copied, so the copy appears at the bot.
		particle.transform.position = myTransform.position;
		GameObject g = Instantiate (particle) as GameObject;
		// Emits 150 particles in one burst. The copy is removed after 1 s.
		g.particleEmitter.Emit (150);
		yield return new WaitForSeconds(1);
		Destroy(g);
		Splashed = false;
		yield return new WaitForSeconds(0.00001f);
	}

	//ExplosionHit
	//when hit by an explosive blast, the bot loses half of the player's damage
	private IEnumerator ExplosionHit(){
		// Deals half of the player's current damage. With getDmg returning 10, the bot loses 5
		// life.
		lifePoints -= (PlayerScript.getDmg () / 2);
		yield return new WaitForSeconds(1);
		Splashed = false;
		yield return new WaitForSeconds(0.00001f);
	}

	//RegularBlast
	//the bot is hit by a blast when it lies within 45 degrees of the blast's angle
	protected void RegularBlast(float Someangle){

		// A disabled collider means the bot has already been destroyed, so blasts skip it.
		if(!myTransform.collider.enabled){
			return;
		}

		// Converts the bot's position to an angle measured around the world origin.
		float angle = Mathf.Atan2(myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
		// Wraps the angle into the range 0..360.
		if(angle < 0)
			angle = 360 + angle;
		// Rotates the angle so that 0 points straight up (+y) and increases anticlockwise. For
		// example, (0, 1) gives 0, (-1, 0) gives 90, and (1, 0) gives 270.
		if(angle >= 90)
			angle -= 90;
		else
			angle = 270 + angle;

		// The ±45° window is open at both ends and wraps around 0/360. With Someangle at 10, a
		// bot at 350 is inside the window.
		if (Mathf.Abs(Mathf.DeltaAngle(angle, Someangle)) < 45 && state) {
			
			if (Colission && destruction) {
				if(BeginScript.soundOn)
					HittingSound.audio.Play();

				// Blocks other hit handlers while this one applies damage.
				destruction=false;

				// Dopler images lose a third of their starting life per hit, so three hits destroy
				// one. The real Dopler takes ice damage instead.
				if(name.Contains("DoplerPrefab")){
					if(name.Contains("Hard")){
						if(myTransform.GetComponent<DoplerScriptHard>().isImage){
							lifePoints-=startLife/3;
						}else{
							lifePoints-=PlayerScript.iceDmg;
						}
					}else{
						if(myTransform.GetComponent<DoplerScript>().isImage){
							lifePoints-=startLife/3;
						}else{
							lifePoints-=PlayerScript.iceDmg;
						}
					}
				}else{
					// The hard charger variant loses half of its starting life per hit, so two
					// hits destroy it.
					if(name.Contains("NewEnemyPrefabHard")){
						lifePoints-=startLife/2;
					}else{
						lifePoints-=PlayerScript.iceDmg;
					}
				}

				// Dividing by 0.5 does not change the sign, so this is true whenever iceDur is
				// positive. Names containing "other" are never frozen here.
				if(PlayerScript.iceDur/0.5f > 0 && !name.Contains("other")){
					StartCoroutine(StuningStop(2));
					// Coroutines started by name are stopped by name. A derived attack routine
					// with any other name keeps running through the freeze.
					StopCoroutine ("FireWeapon");
					StopCoroutine ("Teleporter");
					StopCoroutine ("SpawnHelpers");
					StopCoroutine ("ChargeFlash");
					
					StunedAnim.Play ();
					if(BeginScript.soundOn)
						StunSound.audio.Play();
				}

				//here the bot is destroyed or not
				if(lifePoints<=0)
				{ 
					// Removes the tag so that searches for tagged objects no longer return this
					// bot.
					myTransform.tag="Untagged";
					// Achievement counters only advance outside the story scene.
					if(Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[0]++;
						// Each counter goes up by one per kill, so an exact equality check fires
						// each unlock exactly once.
						if(BeginScript.achievements[0] == 200){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Blaster!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon0").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[0] == 400){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Mega\nBlaster";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon1").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[0] == 600){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Master\nBlaster";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon2").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
					}
					
					// The body is hidden and its collider is turned off at once, while the object
					// itself is destroyed 2 s later. Different bot types hide different child
					// meshes.
					destruction = false;
					if(name.Contains("Swarmer")){
						// Clears the shared static flag so the level can use the Swarmer slot
						// again.
						LevelManager.inUse =false;
						myTransform.FindChild("swarmer").renderer.material = originalMat;
						myTransform.FindChild("swarmer").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dopler")){
						StopCoroutine ("FireWeapon");
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								// Lowers the parent's image count so the parent knows one of its
								// images is gone.
								myTransform.GetComponent<DoplerScriptHard>().parent.imageNumber--;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								myTransform.GetComponent<DoplerScript>().parent.imageNumber--;
							}
						}
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Copter")){
						StopCoroutine ("FireWeapon");
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dirig")){
						myTransform.FindChild("phazer").renderer.material = originalMat;
						myTransform.FindChild("phazer").renderer.enabled=false;
						myTransform.collider.enabled = false;
						foreach(Renderer r in myTransform.GetComponentsInChildren<Renderer>())
							r.enabled =false;
					}
					if(name.Contains("NewEnemy")){
						myTransform.FindChild("Particle System").particleSystem.Stop();
						myTransform.FindChild("Particle System").renderer.enabled = false;
						myTransform.FindChild("Particle System2").particleSystem.Stop();
						myTransform.FindChild("Particle System2").renderer.enabled = false;
						myTransform.FindChild("chargerBot").renderer.material = originalMat;
						myTransform.FindChild("chargerBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("ProBomber")){
						LevelManager.inUse2 = false;
						myTransform.FindChild("bomberBot").renderer.material = originalMat;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.material = originalMat;
						myTransform.FindChild("bomberBot").renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).GetChild(0).renderer.enabled=false;
					}
					if(name.Contains("Copter")){
						// The cannon is detached so it is not destroyed together with the bot,
						// then it is removed separately after 2 s.
						cann=myTransform.FindChild("Cannon").gameObject;
						if(cann != null) { 
							cann.transform.parent=null;
							Destroy(cann,2);
						}
					}
					if(name.Contains("Dirigible")){
						cann=myTransform.FindChild("Cannon1").gameObject;
						GameObject cann2=myTransform.FindChild("Cannon2").gameObject;
						if(cann != null) {
							cann.transform.parent=null;
							cann2.transform.parent=null;
							Destroy(cann,2);
							Destroy(cann2,2);
						}
					}
					destruction = false;
					//Instantiate the part with the money
					expPreff.transform.position = myTransform.position;
					GameObject spawned=Instantiate(Moneyy,transform.position, Quaternion.identity) as GameObject;
					// The money object receives the point value through "TheStart" and removes
					// itself after 2 s.
					spawned.SendMessage("TheStart",pointValue);
					Destroy(spawned,2.0f);
					player.SendMessage("AddPoints",pointValue);

					// Destroying a Dirigible, a Dopler or a Mothership plays a camera "GameOver"
					// clip. Images play clip 2 and originals play clip 1.
					if(name.Contains("Diri"))
					Camera.main.animation.Play("GameOver 1");
					if(name.Contains("Dopl")){
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								Camera.main.animation.Play("GameOver 2");
							}else{
								Camera.main.animation.Play("GameOver 1");
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								Camera.main.animation.Play("GameOver 2");
							}else{
								Camera.main.animation.Play("GameOver 1");
							}
						}
					}
					if(name.Contains("other")){
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<MothershipScriptHard>().isImage){
								Camera.main.animation.Play("GameOver 2");
							}else{
								Camera.main.animation.Play("GameOver 1");
							}
						}else{
							if(myTransform.GetComponent<MothershipScript>().isImage){
								Camera.main.animation.Play("GameOver 2");
							}else{
								Camera.main.animation.Play("GameOver 1");
							}
						}
					}
					//instatiate explosion
					Destroy(Instantiate (expPreff),5);
					//explosion sound effect
					if(BeginScript.soundOn)
						ExplosionSound.audio.Play();

					// Moves the bot 50 units back along its local z axis while the delayed 2 s
					// destroy is pending.
					myTransform.Translate(new Vector3(0,0,-50));
					//destroy the bot after 2 seconds
					Destroy (gameObject, 2);
					// The health bar is removed at once rather than with the 2 s delay.
					Destroy (myTransform.FindChild("fullHP").gameObject);
					if(addedNumber){
						Manager.numberOfEnemys--;
					}
				}
				else {
					// The bot survived, so the hit lock is released.
					destruction = true;}
			}
			
			// The bar is updated only when the bot survived, because the fullHP object was already
			// destroyed if it did not.
			if (destruction) {
				enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
				enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
			}
		}
	}


	//OnParticleCollision
	//in this method our bot reacts depending on the weapon that hits it: decreases it's lifeline when hit or freezes or flashes it.
	//also the bot can be destroyed, in which case a lot of of conditions have to kick in
	void OnParticleCollision(GameObject som){
		
		// Marks hits from turret clones, which count toward a separate kill achievement.
		bool chainDmger = false;
		
		if (state) {
			
			// Hits are ignored until the bot has been seen, and while another handler holds the
			// lock.
			if (Colission && destruction) {
				//making a sound effect is more easy this way: don't need to load the sound or destroy it, with only 1 line
				//of code :D
				if(BeginScript.soundOn)
					HittingSound.audio.Play();
				//once the bot is hit, the status of hit is declared, and a lot of conditions are checked
				float helpDmg = 1;
				if (PlayerScript.clone){
					// cloneDmg is a percentage. For example, a value of 60 scales damage by 0.6.
					helpDmg = PlayerScript.cloneDmg/100f;
					// Assumes the hitting particle object has a parent. A null parent throws an
					// exception here.
					if(som.transform.parent.name=="turet(Clone)"){
						chainDmger = true;
					}
				}

				destruction=false;
				if(som.tag=="Laser"){

					// A laser hit always deals a flat 0.5, whatever the player's damage.
					lifePoints-=0.5f;
				}


				
			    else if(som.tag=="Player"){	
					
					//criticalHit when you have different weapons equipped
					//in this case a string is displayed for a while above the bot
					
					int randomValue = Random.Range(1,100);
					if(PlayerScript.GetCritical() >= randomValue){
						if(Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[7]++;
						if(BeginScript.achievements[7] == 50){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Deadly\nStriker!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon18").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[7] == 250){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Sniper!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon19").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[7] == 500){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "One In The\nMillon!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon20").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						}
						if(name.Contains("DoplerPrefab")){
							if(name.Contains("Hard")){
								if(myTransform.GetComponent<DoplerScriptHard>().isImage){
									lifePoints-=startLife/3;
								}else{
									// A critical hit doubles the normal damage. For example,
									// damage 10 with a clone factor of 0.6 and a scatter of 1
									// deals 12.
									lifePoints-=PlayerScript.getDmg()* 2 * helpDmg * PlayerScript.GetScater();
								}
							}else{
								if(myTransform.GetComponent<DoplerScript>().isImage){
									lifePoints-=startLife/3;
								}else{
									lifePoints-=PlayerScript.getDmg()* 2 * helpDmg * PlayerScript.GetScater();
								}
							}
						}else{
							if(name.Contains("NewEnemyPrefabHard")){
								lifePoints-=startLife/2;
							}else{
								lifePoints-=PlayerScript.getDmg()* 2 * helpDmg * PlayerScript.GetScater();
							}
						}
						criticaltext.transform.position = myTransform.position;
						Instantiate (criticaltext);
					}else{


						if(name.Contains("DoplerPrefab")){
							if(name.Contains("Hard")){
								if(myTransform.GetComponent<DoplerScriptHard>().isImage){
									lifePoints-=startLife/3;
								}else{
									lifePoints-=PlayerScript.getDmg()* helpDmg * PlayerScript.GetScater();
								}
							}else{
								if(myTransform.GetComponent<DoplerScript>().isImage){
									lifePoints-=startLife/3;
								}else{
									lifePoints-=PlayerScript.getDmg()* helpDmg * PlayerScript.GetScater();
								}
							}
						}else{
							if(name.Contains("NewEnemyPrefabHard")){
								lifePoints-=startLife/2;
							}else{
								lifePoints-=PlayerScript.getDmg()* helpDmg * PlayerScript.GetScater();
							}
						}
					}
					//Stun string if we achieve the hit
					randomValue = Random.Range(1,100);
					if(PlayerScript.GetStun() >= randomValue){
						StartCoroutine(StuningStop(1));
						if(Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[2]++;
						if(BeginScript.achievements[2] == 50){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Shocking!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon6").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[2] == 100){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Storm is\nComing!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon7").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[2] == 250){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "God of\nThunder!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon8").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						}
						stuntxt.transform.position = myTransform.position;
						StunedAnim.Play ();
						if(BeginScript.soundOn)
							StunSound.audio.Play();
						StopCoroutine ("FireWeapon");
						StopCoroutine ("Teleporter");
						StopCoroutine ("SpawnHelpers");
						StopCoroutine ("ChargeFlash");

						Instantiate (stuntxt);
					}
					// Starts the 0.2 s hit flash that Update plays back.
					hiteffect = Time.time;
					//preman if bot is hit, the shield is not active anymore
					hiteffectshield = false; 
			    }


				else if(som.tag=="Ice"){
					// Ice does nothing to a bot that is already frozen, so a freeze cannot be
					// extended or stacked.
					if(!freezed){

						if(name.Contains("DoplerPrefab")){
							if(name.Contains("Hard")){
								if(myTransform.GetComponent<DoplerScriptHard>().isImage){
									lifePoints-=startLife/3;
								}else{
									lifePoints-=PlayerScript.iceDmg;
								}
							}else{
								if(myTransform.GetComponent<DoplerScript>().isImage){
									lifePoints-=startLife/3;
								}else{
									lifePoints-=PlayerScript.iceDmg;
								}
							}
						}else{
							if(name.Contains("NewEnemyPrefabHard")){
								lifePoints-=startLife/2;
							}else{
								lifePoints-=PlayerScript.iceDmg;
							}
						}

						// The same as iceDur > 0. With a zero duration, ice still deals damage but
						// does not freeze.
						if(PlayerScript.iceDur/0.5f > 0){
							StartCoroutine(StuningStop(2));
							StopCoroutine ("FireWeapon");
							StopCoroutine ("Teleporter");
							StopCoroutine ("SpawnHelpers");
							StopCoroutine ("ChargeFlash");
							
							StunedAnim.Play ();
							if(BeginScript.soundOn)
								StunSound.audio.Play();
						}
					}
				}
				
				/*---SUPER_HIT_EXCEPTIONS---*/
				else if(som.tag=="SuperIce"){
					// SuperIce applies iceDmg multiplied by chargedBlast. For example, ice 5 with
					// a charge of 3 deals 15.
					if(!freezed){
						if(name.Contains("DoplerPrefab")){
							if(name.Contains("Hard") ? myTransform.GetComponent<DoplerScriptHard>().isImage : myTransform.GetComponent<DoplerScript>().isImage){
								lifePoints-=startLife/3;
							}else{
								lifePoints-=PlayerScript.iceDmg*PlayerScript.chargedBlast;
							}
						}else{
							if(name.Contains("NewEnemyPrefabHard")){
								lifePoints-=startLife/2;
							}else{
								lifePoints-=PlayerScript.iceDmg*PlayerScript.chargedBlast;
							}
						}

						if(PlayerScript.iceDur/0.5f > 0){
						StartCoroutine(StuningStop(2));
						StopCoroutine ("FireWeapon");
						StopCoroutine ("Teleporter");
						StopCoroutine ("SpawnHelpers");
						StopCoroutine ("ChargeFlash");
						
						StunedAnim.Play ();
							if(BeginScript.soundOn)
								StunSound.audio.Play();
						}
					}
				}

				//here the bot is destroyed or not
				if(lifePoints<=0)
				{ 
					// A kill here counts toward the chain achievement only when a turret clone
					// made the hit.
					myTransform.tag="Untagged";
					if(chainDmger && Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[5]++;
						if(BeginScript.achievements[5] == 100){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Watch\nYour Back!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon15").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[5] == 250){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Gunslinger!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon16").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[5] == 500){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Whirlwind!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon17").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
					}
					
					destruction = false;
					if(name.Contains("Swarmer")){
						LevelManager.inUse =false;
						myTransform.FindChild("swarmer").renderer.material = originalMat;
						myTransform.FindChild("swarmer").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dopler")){
						StopCoroutine ("FireWeapon");
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								myTransform.GetComponent<DoplerScriptHard>().parent.imageNumber--;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								myTransform.GetComponent<DoplerScript>().parent.imageNumber--;
							}
						}
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Copter")){
						StopCoroutine ("FireWeapon");
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dirig")){
						myTransform.FindChild("phazer").renderer.material = originalMat;
						myTransform.FindChild("phazer").renderer.enabled=false;
						myTransform.collider.enabled = false;
						foreach(Renderer r in myTransform.GetComponentsInChildren<Renderer>())
							r.enabled =false;
						// Only this path stops every coroutine when a Dirigible dies.
						StopAllCoroutines();
					}
					if(name.Contains("NewEnemy")){
						myTransform.FindChild("chargerBot").renderer.material = originalMat;
						myTransform.FindChild("chargerBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("ProBomber")){
						LevelManager.inUse2 = false;
						myTransform.FindChild("bomberBot").renderer.material = originalMat;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.material = originalMat;
						myTransform.FindChild("bomberBot").renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).GetChild(0).renderer.enabled=false;
					}
					if(name.Contains("Copter")){
						cann=myTransform.FindChild("Cannon").gameObject;
						if(cann != null) { 
							cann.transform.parent=null;
							Destroy(cann,2);
						}
					}
					if(name.Contains("Dirigible")){
						cann=myTransform.FindChild("Cannon1").gameObject;
						GameObject cann2=myTransform.FindChild("Cannon2").gameObject;
						if(cann != null) {
							cann.transform.parent=null;
							cann2.transform.parent=null;
							Destroy(cann,2);
							Destroy(cann2,2);
						}
					}
					destruction = false;
					//Instantiate the part with the money
					expPreff.transform.position = myTransform.position;
					GameObject spawned=Instantiate(Moneyy,transform.position, Quaternion.identity) as GameObject;
					spawned.SendMessage("TheStart",pointValue);
					Destroy(spawned,2.0f);
					// Unlike the blast path, every boss kill here plays clip 1, whether the bot is
					// an image or not.
					if(name.Contains("Diri") || name.Contains("Dopl") || name.Contains("other"))
						Camera.main.animation.Play("GameOver 1");
					player.SendMessage("AddPoints",pointValue);
					//instatiate explosion
					Destroy(Instantiate (expPreff),5);
					//explosion sound effect
					if(BeginScript.soundOn)
						ExplosionSound.audio.Play();

					myTransform.Translate(new Vector3(0,0,-50));
					//destroy the bot after 2 seconds
					Destroy (gameObject, 2);
					Destroy (myTransform.FindChild("fullHP").gameObject);
					if(addedNumber){
						Manager.numberOfEnemys--;
					}
				}
				else {
					// The bot survived, so it can take hits again.
					destruction = true;}
			}
			
			if (destruction) {
				enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
				enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
			}
		}		
	}

	// USED by the grenade weapon on the player 
	public void chainDmg(){

		// Mirrored Motherships and Doplers ignore grenade damage while mirroring is active.
		if(name.Contains("other") || name.Contains("DoplerPrefab")){
			if(PlayerScript.waitImMirroring)
				return;
		}
		
		// An instance field rather than a static one. It skips bots that are already dying or are
		// mid-hit.
		if (destruction) {		// "static" member, just to keep track on current status
			
			if(!name.Contains("other")){
				if(name.Contains("DoplerPrefab")){
					if(!PlayerScript.waitImMirroring){
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								// Sets life to exactly zero, so the kill check below always
								// destroys the bot.
								lifePoints-=lifePoints;
							}else{
								// The grenade deals a flat 20, which does not depend on the
								// player's damage stats.
								lifePoints-=20;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								lifePoints-=lifePoints;
							}else{
								lifePoints-=20;
							}
						}
					}
				}else{
					if(name.Contains("NewEnemyPrefabHard")){
						lifePoints-=lifePoints;
					}else{
						lifePoints-=20;
					}
				}
				if (lifePoints<=0)
				{ 
					myTransform.tag="Untagged";
					if(Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[4]++;
						if(BeginScript.achievements[4] == 250){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Destroyer!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon12").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[4] == 500){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Devastation!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon13").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[4] == 999){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Armageddon!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon14").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
					}
					destruction = false;
					if(name.Contains("Swarmer")){
						LevelManager.inUse =false;
						myTransform.FindChild("swarmer").renderer.material = originalMat;
						myTransform.FindChild("swarmer").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dopler")){
						StopCoroutine ("FireWeapon");
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								myTransform.GetComponent<DoplerScriptHard>().parent.imageNumber--;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								myTransform.GetComponent<DoplerScript>().parent.imageNumber--;
							}
						}
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Copter")){
						StopCoroutine ("FireWeapon");
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dirig")){
						myTransform.FindChild("phazer").renderer.material = originalMat;
						myTransform.FindChild("phazer").renderer.enabled=false;
						myTransform.collider.enabled = false;
						foreach(Renderer r in myTransform.GetComponentsInChildren<Renderer>())
							r.enabled =false;
					}
					if(name.Contains("NewEnemy")){
						myTransform.FindChild("chargerBot").renderer.material = originalMat;
						myTransform.FindChild("chargerBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("ProBomber")){
						LevelManager.inUse2 = false;
						myTransform.FindChild("bomberBot").renderer.material = originalMat;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.material = originalMat;
						myTransform.FindChild("bomberBot").renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).GetChild(0).renderer.enabled=false;
					}
					if(name.Contains("Copter")){
						cann=myTransform.FindChild("Cannon").gameObject;
						if(cann != null) { 
							cann.transform.parent=null;
							Destroy(cann,2);
						}
					}
					if(name.Contains("Dirigible")){
						cann=myTransform.FindChild("Cannon1").gameObject;
						GameObject cann2=myTransform.FindChild("Cannon2").gameObject;
						if(cann != null) {
							cann.transform.parent=null;
							cann2.transform.parent=null;
							Destroy(cann,2);
							Destroy(cann2,2);
						}
					}
					destruction = false;
					expPreff.transform.position = myTransform.position;
					GameObject spawned=Instantiate(Moneyy,transform.position, Quaternion.identity) as GameObject;
					spawned.SendMessage("TheStart",pointValue);
					Destroy(spawned,2.0f);
					player.SendMessage("AddPoints",pointValue);
					Destroy(Instantiate (expPreff),5);
					if(BeginScript.soundOn)
						ExplosionSound.audio.Play();

					myTransform.Translate(new Vector3(0,0,-50));
					Destroy (gameObject, 2);
					Destroy (myTransform.FindChild("fullHP").gameObject);
					if(addedNumber){
						Manager.numberOfEnemys--;
					}
				}
				else {
					destruction = true;}
				if (destruction) {
					enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
					enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
				}
			}else{
				// Motherships do not take grenade damage here. The hit is passed to their own
				// SuperIceM.
				if(!PlayerScript.waitImMirroring){
					if(!name.Contains("Hard")){
						myTransform.GetComponent<MothershipScript>().SuperIceM();
					}else{
						myTransform.GetComponent<MothershipScriptHard>().SuperIceM();
					}
					
					
					if (destruction) {
						enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
						enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
					}
				}
			}
		}		
	}

	// USED by the Ice-Wrecker weapon on the player
	public void SuperIce(){

		// Bots that are already destroyed have their collider off and are skipped.
		if(!myTransform.collider.enabled){
			return;
		}
		
		if(name.Contains("other") || name.Contains("DoplerPrefab")){
			if(PlayerScript.waitImMirroring)
				return;
		}
		
		if (destruction) {		// "static" member, just to keep track on current status
			
			if(!name.Contains("other")){
				if(name.Contains("DoplerPrefab")){
					if(!PlayerScript.waitImMirroring){
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								lifePoints-=lifePoints;
							}else{
								lifePoints-=1* PlayerScript.iceDmg*PlayerScript.chargedBlast;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								lifePoints-=lifePoints;
							}else{
								lifePoints-=1* PlayerScript.iceDmg*PlayerScript.chargedBlast;
							}
						}
					}
				}else{
					if(name.Contains("NewEnemyPrefabHard")){
						lifePoints-=lifePoints;
					}else{
						lifePoints-=1* PlayerScript.iceDmg*PlayerScript.chargedBlast;
					}
				}
				// Unlike ordinary ice, this always starts a freeze, even when iceDur is zero.
				StartCoroutine(StuningStop(2));
				StunedAnim.Play ();
				if(BeginScript.soundOn)
					StunSound.audio.Play();
				// Also stops the Mothership routine, on top of the standard attack coroutines.
				StopCoroutine ("MotherShipStuff");
				StopCoroutine ("FireWeapon");
				StopCoroutine ("Teleporter");
				StopCoroutine ("SpawnHelpers");
				StopCoroutine ("ChargeFlash");
				if (lifePoints<=0)
				{ 
					myTransform.tag="Untagged";
					if(Application.loadedLevelName != "StoryScene"){
						BeginScript.achievements[4]++;
						if(BeginScript.achievements[4] == 250){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Destroyer!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon12").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[4] == 500){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Devastation!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon13").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
						if(BeginScript.achievements[4] == 999){
							GameObject.Find("Achivment").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width*0.1f,Screen.height*0.6f,1));
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text = "Armageddon!";
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh = GameObject.Find("AchIcon14").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							if(BeginScript.soundOn)
								GameObject.Find("UnlockSound").audio.Play();
						}
					}
					destruction = false;
					if(name.Contains("Swarmer")){
						LevelManager.inUse =false;
						myTransform.FindChild("swarmer").renderer.material = originalMat;
						myTransform.FindChild("swarmer").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dopler")){
						StopCoroutine ("FireWeapon");
						if(name.Contains("Hard")){
							if(myTransform.GetComponent<DoplerScriptHard>().isImage){
								myTransform.GetComponent<DoplerScriptHard>().parent.imageNumber--;
							}
						}else{
							if(myTransform.GetComponent<DoplerScript>().isImage){
								myTransform.GetComponent<DoplerScript>().parent.imageNumber--;
							}
						}
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Copter")){
						StopCoroutine ("FireWeapon");
						myTransform.FindChild("assaultBot").renderer.material = originalMat;
						myTransform.FindChild("assaultBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("Dirig")){
						myTransform.FindChild("phazer").renderer.material = originalMat;
						myTransform.FindChild("phazer").renderer.enabled=false;
						myTransform.collider.enabled = false;
						foreach(Renderer r in myTransform.GetComponentsInChildren<Renderer>())
							r.enabled =false;
					}
					if(name.Contains("NewEnemy")){
						myTransform.FindChild("chargerBot").renderer.material = originalMat;
						myTransform.FindChild("chargerBot").renderer.enabled=false;
						myTransform.collider.enabled = false;
					}
					if(name.Contains("ProBomber")){
						LevelManager.inUse2 = false;
						myTransform.FindChild("bomberBot").renderer.material = originalMat;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.material = originalMat;
						myTransform.FindChild("bomberBot").renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).renderer.enabled=false;
						myTransform.FindChild("bomberBot").GetChild(0).GetChild(0).renderer.enabled=false;
					}
					if(name.Contains("Copter")){
						cann=myTransform.FindChild("Cannon").gameObject;
						if(cann != null) { 
							cann.transform.parent=null;
							Destroy(cann,2);
						}
					}
					if(name.Contains("Dirigible")){
						cann=myTransform.FindChild("Cannon1").gameObject;
						GameObject cann2=myTransform.FindChild("Cannon2").gameObject;
						if(cann != null) {
							cann.transform.parent=null;
							cann2.transform.parent=null;
							Destroy(cann,2);
							Destroy(cann2,2);
						}
					}
					destruction = false;
					expPreff.transform.position = myTransform.position;
					GameObject spawned=Instantiate(Moneyy,transform.position, Quaternion.identity) as GameObject;
					spawned.SendMessage("TheStart",pointValue);
					Destroy(spawned,2.0f);
					player.SendMessage("AddPoints",pointValue);
					Destroy(Instantiate (expPreff),5);
					if(BeginScript.soundOn)
						ExplosionSound.audio.Play();
					
					myTransform.Translate(new Vector3(0,0,-50));
					Destroy (gameObject, 2);
					Destroy (myTransform.FindChild("fullHP").gameObject);
					if(addedNumber){
						Manager.numberOfEnemys--;
					}
				}
				else {
					destruction = true;}
				if (destruction) {
					enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
					enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
				}
			}else{
				if(!PlayerScript.waitImMirroring){
					if(!name.Contains("Hard")){
						myTransform.GetComponent<MothershipScript>().SuperIceM();
					}else{
						myTransform.GetComponent<MothershipScriptHard>().SuperIceM();
					}
					
					if (destruction) {
						enemyHealth.localScale = new Vector3 ( Mathf.Clamp01 (lifePoints/startLife) , 1 , 1 );
						enemyHealth.GetChild (0).transform.renderer.material.mainTextureScale = new Vector2 (lifePoints/startLife,1);
					}
				}
			}
		}		
	}

	//Destroyy
	//when a bot touches the player there is only one reaction: it explodes - no weapon belonging to this set of bots
	//is allowed to hit the player
	protected void Destroyy(){
		// ProBomber and Dopler bots never explode on contact, so contact does nothing to them.
		if(!name.Contains("ProBomber")  && !name.Contains("Dopler")){
			if(name.Contains("mother")){
				if(name.Contains("Hard")){
					if(myTransform.GetComponent<MothershipScriptHard>().isImage && destruction){
						myTransform.GetComponent<MothershipScriptHard>().parent.imageNumber--;
					}
				}else{
					if(myTransform.GetComponent<MothershipScript>().isImage && destruction){
						myTransform.GetComponent<MothershipScript>().parent.imageNumber--;
					}
				}
			}
			

			if(name.Contains("Swarmer")){
				LevelManager.inUse =false;
				myTransform.FindChild("swarmer").renderer.material = originalMat;
				myTransform.FindChild("swarmer").renderer.enabled=false;
				myTransform.collider.enabled = false;
			}
			if(name.Contains("Copter")){
				myTransform.FindChild("assaultBot").renderer.material = originalMat;
				myTransform.FindChild("assaultBot").renderer.enabled=false;
				myTransform.collider.enabled = false;
			}
			if(name.Contains("NewEnemy")){
				myTransform.FindChild("chargerBot").renderer.material = originalMat;
				myTransform.FindChild("chargerBot").renderer.enabled=false;
				myTransform.collider.enabled = false;
			}
			// The guard makes sure the player is hit and the count is lowered only once, even
			// though Update calls this every frame while the bot stays in range.
			if (destruction) {
				destruction=false;
				//numberOfEnemys-- to decrease the bots count
				if (addedNumber){
					Manager.numberOfEnemys--;
					Debug.Log("MIIIIINUSSSS");
				}
				//explosion reaction
				expPreff.transform.position = myTransform.position;
				Destroy(Instantiate (expPreff),5);
				
				//explosion sound effect
				if(BeginScript.soundOn)
					ExplosionSound.audio.Play();
				
				//decreasing the players life by the designated amount on the SendMessage method
				player.transform.SendMessage("Hit",hitDmg);
				Destroy (myTransform.FindChild("fullHP").gameObject);
				Destroy (myTransform.gameObject, 2);
				// Moves the bot 50 units back along its local z axis during the 2 s before it is
				// destroyed.
				myTransform.Translate(new Vector3(0,0,-50));
			}
			
		}
	}
}
