/*
 * Drives a boss enemy that changes position only by teleporting, in a repeating cycle: it hops,
 * spawns a wave of helpers, blinks around for about five seconds, releases a burst of charger
 * enemies, then blinks again. Teleporter is the long-running loop. It hands control to
 * SpawnHelpers and FireWeapon by letting them set the shared stop flag, then spins until they
 * clear it. ChargeSpawner and ChargeFlash are endless glow loops that end only when another
 * coroutine stops them by their string name.
 */
using UnityEngine;
using System.Collections;

public class DirigibleScriptHard : EnemyScript {
	private GameObject weap1, weap2;
	/// <summary>
	/// Waypoint objects path1 to path8 are handed to the small enemies through SetPath2, one of two
	/// per screen quadrant.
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
	/// pathC1 to pathC4 are handed to the bigger enemies through SetPath, one per quadrant.
	/// </summary>
	public GameObject pathC1;
	public GameObject pathC2;
	public GameObject pathC3;
	public GameObject pathC4;
	public GameObject smallennemy;
	public GameObject biggerennemy;
	public GameObject Chargerennemy;
	/// <summary>
	/// SpawnHelpers and FireWeapon set this flag to true on entry and to false when finished.
	/// Teleporter's wait loops poll it.
	/// </summary>
	private bool stop; //est-ce que le dirigible voyage ou non
	/// <summary>
	/// Flash and Flash2 are copies made with new Material, so changing their alpha leaves the
	/// source materials untouched.
	/// </summary>
	private Material Flash, Flash2;
	private Renderer SpawnerFlash,GunFlash;
	private Transform postitionParticle;
	private Transform teleportPatricle;
	private Transform disapearParticle;
	private GameObject PhazerTeleportSound;
	private float timerSpawn;
	
	protected override void SetVariables() {		
		// Stats scale with the level; at level 3 this gives 710 life, 16 contact damage and 11
		// weapon damage.
		lifePoints = 500 + LevelManager.Level*70; //Point de vie
		hitDmg = 10 + LevelManager.Level * 2; //Point de dommage si contact
		SpawnerFlash = myTransform.FindChild ("spawn_glow").renderer;	
		pointValue = 40f; //Point de pointage gagner apres avoir ecrasee l'ennemi
		WeaponDmg = 5 + LevelManager.Level*2; //Point de dommage que le weapon donne 
		weap1 = myTransform.FindChild ("Cannon1").gameObject;
		weap2 = myTransform.FindChild ("Cannon2").gameObject;
		startLife = lifePoints;			
		textPos = Vector3.up;
		originalMat = myTransform.FindChild("phazer").renderer.sharedMaterial;		
		GunFlash=myTransform.FindChild ("Flash").renderer;
		Flash=new Material(GunFlash.sharedMaterial);		
		Flash2=new Material(SpawnerFlash.sharedMaterial);	
		// Teleporter is also started from StartCorutines.
		StartCoroutine("Teleporter");
		Colission=true;
		teleportPatricle=GameObject.Find("Particle").transform;
		postitionParticle=GameObject.Find("Position").transform;
		disapearParticle=GameObject.Find("Disapear").transform;
		Speed=1f; //sans importance
		PhazerTeleportSound	= GameObject.Find("PhazerTeleportSound");
		SpawnerFlash.enabled=false;
	}
	
	public override void  StartCorutines () {
		SpawnerFlash.enabled=false;
		stop = false;		
		StartCoroutine("Teleporter");
		// The gun flash goes back to alpha 0 when the cycle restarts.
		Flash.color=new Color(1,1,1,0);
		GunFlash.sharedMaterial=Flash;
	}
	
	public override void AnimateHit(float val) {
		// Only a tinted copy made by an earlier call differs from originalMat, so this destroys
		// that copy and never the original.
		if (myTransform.FindChild ("phazer").renderer.sharedMaterial != originalMat) Destroy (myTransform.FindChild ("phazer").renderer.sharedMaterial);
		
		if (val != -1) {
			Material tempMat = new Material (originalMat);
			// Brightness drops as val rises: val 0 gives 5 (over-bright), val 0.2 gives 1 and val
			// 0.25 gives 0.
			float sv = 5f - 20f * val;
			tempMat.SetColor ("_Color", new Color (sv, sv, sv, 1));
			
			myTransform.FindChild ("phazer").renderer.material = tempMat;
		} 
		else {			
			myTransform.FindChild ("phazer").renderer.material = originalMat;
		}
	}
	private IEnumerator SpawnHelpers(){
		SpawnerFlash.enabled=false;
		stop=true;
		float angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x+5)*Mathf.Rad2Deg;
		GameObject pathCopter=pathC1;
		GameObject path=path1;
		// Number falls in [0,10], so each quadrant branch picks either of its two paths about half
		// the time.
		float Number=Random.Range(0f,10f);	
		// The quadrant chooses the paths: x>0,y>0 uses pathC2 with path2 or path7; x>0,y<=0 uses
		// pathC4 with path6 or path4; x<=0,y>0 uses pathC1 with path3 or path5; otherwise pathC3
		// with path1 or path8.
		if (myTransform.position.x>0) {
			if (myTransform.position.y>0) {
				pathCopter = pathC2;
				if(Number<5){
					path=path2;
				}else if(Number>=5){
						path=path7;
				}
			// The angle is measured from the point (5,0); at position (3,2), Atan2(2,-2) gives 135
			// degrees.
			angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
			}else{
				pathCopter = pathC4;
				if(Number<5){
					path=path6;
				}else if(Number>=5){
					path=path4;
				}
			angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;	
			} 
		}
		else if (myTransform.position.y>0){
			pathCopter = pathC1;
				if(Number<5){
					path=path3;
				}else if(Number>=5){
					path=path5;
				}
		angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
		}else {
			pathCopter = pathC3;
				if(Number<5){
					path=path1;
				}else if(Number>=5){
					path=path8;
				}
		angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
		}
		// The angle is brought into 0 to 360, then turned 90 degrees with wraparound: 135 becomes
		// 45, 45 becomes 315 and -45 becomes 225.
		if (angle<0) {
		angle=360+angle;
		}
		if (angle>=90){
			angle=angle-90;
		}else {
			angle=270+angle;
		}
		StartCoroutine("ChargeSpawner");
		// A maximum step of 360 degrees makes RotateTowards jump straight to the target angle.
		this.myTransform.rotation=Quaternion.RotateTowards(this.myTransform.rotation, Quaternion.Euler(0,0,angle), 360);
		yield return new WaitForSeconds(0.3f);
		// Each of the three rounds releases one small enemy and one bigger enemy. A charger is
		// added between them when the boss sits far enough from the centre.
		for (int i=0;i<3;i++){				
			GameObject nn=Instantiate(smallennemy) as GameObject;			
			nn.transform.position=myTransform.position;
			nn.transform.FindChild ("Particle System").particleSystem.Play();
			nn.SendMessage ("SetPath2",path);
			// At level 5 this gap is 0.4 seconds.
			yield return new WaitForSeconds(0.5f-LevelManager.Level/50f);
			// This is the Manhattan distance from the origin. Teleport positions have |x|>1 and
			// |y|>2, so the sum always exceeds 3.
			if (Mathf.Abs(myTransform.position.x)+Mathf.Abs(myTransform.position.y)>=4) {
				GameObject nov=Instantiate(Chargerennemy) as GameObject;			
				nov.transform.position=myTransform.position;
				nov.GetComponent<ChargerScriptHard>().chargerL=true;
				nov.transform.FindChild ("Particle System").particleSystem.Play();
				nov.transform.FindChild ("Particle System2").particleSystem.Play();
				yield return new WaitForSeconds(1f-LevelManager.Level/50f);		
			}
			GameObject n=Instantiate(biggerennemy) as GameObject;			
			n.transform.position=myTransform.position;
			n.SendMessage ("SetPath",pathCopter);
		}		
		// At level 10 this is a 1.0 second wait. Clearing stop afterwards releases Teleporter's
		// wait loop. The glow stays enabled after ChargeSpawner is stopped, until a later step
		// disables SpawnerFlash.
		yield return new WaitForSeconds(1.1f-LevelManager.Level/100f);
		stop = false; 
		yield return new WaitForSeconds(0.00001f);
		StopCoroutine("ChargeSpawner");
	}
	/// <summary>
	/// Pulses the spawner glow through alpha 0.3, 0.4 and 0.5, each held for 0.05 seconds, until
	/// SpawnHelpers stops it by name.
	/// </summary>
	private IEnumerator ChargeSpawner(){	
		SpawnerFlash.enabled=true;
		Flash2.color=new Color(1,1,1,0.2f);
		SpawnerFlash.sharedMaterial=Flash2;
		while(true){	
			Flash2.color=new Color(1,1,1,0.3f);
			SpawnerFlash.sharedMaterial=Flash2;
			yield return new WaitForSeconds(0.05f);						
			Flash2.color=new Color(1,1,1,0.4f);
			SpawnerFlash.sharedMaterial=Flash2;
			yield return new WaitForSeconds(0.05f);			
			Flash2.color=new Color(1,1,1,0.5f);
			SpawnerFlash.sharedMaterial=Flash2;
			yield return new WaitForSeconds(0.05f);
		}
	}			
	private IEnumerator Teleporter() {		
		SpawnerFlash.enabled=false;
		SpawnerFlash.enabled=false;
		yield return new WaitForSeconds (0.0001f);
		float pox=0;
		// The test is the same as |pox|>1: 0.7 is rejected and redrawn, while -4.2 is accepted.
		while(!(pox>0 && pox>1 || pox<0 && pox<-1)) {
			pox = Random.Range(-6f, 6f);
		}
		float poy=0;
		// The same test with |poy|>2 leaves y between 2 and 3 in size, so about two thirds of the
		// draws are redrawn.
		while(!(poy>0 && poy>2 || poy<0 && poy<-2)) {
			poy = Random.Range(-3f, 3f);
		}		
		// Each hop takes 0.6 seconds: teleport effect and sound, the vanish effect 0.4 seconds
		// later, the move 0.1 seconds after that, then 0.1 seconds for the arrival effect.
		teleportPatricle.transform.particleSystem.Play();
		if(BeginScript.soundOn){PhazerTeleportSound.audio.Play();}
		yield return new WaitForSeconds(0.4f);		
		disapearParticle.transform.particleSystem.Play();
		yield return new WaitForSeconds(0.1f);			
		myTransform.position = new Vector3(pox, poy, 0);	
		postitionParticle.transform.particleSystem.Play();
		yield return new WaitForSeconds(0.1f);			
		teleportPatricle.transform.particleSystem.Stop();	
		// The arrival particle starts playing before its transform is moved to the new point.
		postitionParticle.position = new Vector3(pox, poy, 0);
		postitionParticle.transform.particleSystem.Stop();
		while (true) {			
			// While stop is true, only the short wait at the end of the loop runs each pass.
			if(stop) {}
			else {	
				yield return new WaitForSeconds(0.9f);
				pox=0;
				pox = Random.Range(-6f, 6f);
				while(!(pox>0 && pox>1 || pox<0 && pox<-1)) {
					pox = Random.Range(-6f, 6f);
				}
				poy=0;
				poy = Random.Range(-3f, 3f);
				while(!(poy>0 && poy>2 || poy<0 && poy<-2)) {
					poy = Random.Range(-3f, 3f);
				}		
				teleportPatricle.transform.particleSystem.Play();
				if(BeginScript.soundOn){PhazerTeleportSound.audio.Play();}
				yield return new WaitForSeconds(0.4f);				
				disapearParticle.transform.particleSystem.Play();
				yield return new WaitForSeconds(0.1f);				
				myTransform.position = new Vector3(pox, poy, 0);		
				postitionParticle.transform.particleSystem.Play();
				yield return new WaitForSeconds(0.1f);				
				teleportPatricle.transform.particleSystem.Stop();	
				postitionParticle.position = new Vector3(pox, poy, 0);
				postitionParticle.transform.particleSystem.Stop();
				// timerSpawn is reset here.
				timerSpawn=0;
				StartCoroutine("SpawnHelpers");
				stop=true;
				// Here the angle is taken from the origin: at (3,3) it is 45 degrees, which the
				// turn below makes 315.
				float angle=Mathf.Atan2(myTransform.position.y,myTransform.position.x)*Mathf.Rad2Deg;
				if (angle<0) {	
					angle=360+angle;
				}
				if (angle>=90){
					angle=angle-90;
				}else {
					angle=270+angle;
				}
				myTransform.rotation=Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0,0,angle), 360);
				// This waits until SpawnHelpers clears stop after its last spawn.
				while (stop) {
					yield return null;				
				}
				bool blink=true;
				// timee marks the start of the blink phase.
				float timee=Time.time;
				while (blink) {						
					pox=0;
					pox = Random.Range(-6f, 6f);
					while(!(pox>0 && pox>1 || pox<0 && pox<-1)) {
						pox = Random.Range(-6f, 6f);
					}
					poy=0;
					poy = Random.Range(-3f, 3f);
					while(!(poy>0 && poy>2 || poy<0 && poy<-2)) {
						poy = Random.Range(-3f, 3f);
					}		
					teleportPatricle.transform.particleSystem.Play();
					if(BeginScript.soundOn){PhazerTeleportSound.audio.Play();}
					yield return new WaitForSeconds(0.4f);					
					disapearParticle.transform.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);					
					myTransform.position = new Vector3(pox, poy, 0);		
					postitionParticle.transform.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);					
					teleportPatricle.transform.particleSystem.Stop();	
					postitionParticle.position = new Vector3(pox, poy, 0);
					postitionParticle.transform.particleSystem.Stop();				
					yield return new WaitForSeconds(Random.Range(0f,1.5f));	
					// The time is checked only after a full hop. The phase therefore lasts at
					// least 5 seconds and can run over by one hop of 0.6 to 2.1 seconds.
					if (Time.time>timee+5) {
					blink = false;
					}
				}
				// FireWeapon clears stop when it is done.
				StartCoroutine("FireWeapon");			
				while (stop) {					
					yield return null;				
				}
				// A second blink phase of the same length follows the charger burst.
				blink=true;
				timee=Time.time;
				while (blink) {														
					pox=0;
					pox = Random.Range(-6f, 6f);
					while(!(pox>0 && pox>1 || pox<0 && pox<-1)) {
						pox = Random.Range(-6f, 6f);
					}
					poy=0;
					poy = Random.Range(-3f, 3f);
					while(!(poy>0 && poy>2 || poy<0 && poy<-2)) {
						poy = Random.Range(-3f, 3f);
					}		
					teleportPatricle.transform.particleSystem.Play();
					if(BeginScript.soundOn){PhazerTeleportSound.audio.Play();}
					yield return new WaitForSeconds(0.4f);	
					disapearParticle.transform.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);			
					myTransform.position = new Vector3(pox, poy, 0);		
					postitionParticle.transform.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);				
					teleportPatricle.transform.particleSystem.Stop();	
					postitionParticle.position = new Vector3(pox, poy, 0);
					postitionParticle.transform.particleSystem.Stop();				
					yield return new WaitForSeconds(Random.Range(0f,1.5f));	
					if (Time.time>timee+5) {
						blink = false;
					}
				}
			}
			yield return new WaitForSeconds(.0001f);			
		}
	}
	
	/// <summary>
	/// The body is empty; the boss changes position only through Teleporter.
	/// </summary>
	public override void Move () {			   	
		
	}
	
	/// <summary>
	/// Pulses the gun flash through alpha 0.4, 0.5 and 0.9, every 0.05 seconds, after starting at
	/// 0.1. It runs until FireWeapon stops it by name.
	/// </summary>
	private IEnumerator ChargeFlash(){						
		GunFlash.enabled=true;
		Flash.color=new Color(1,1,1,.1f);
		GunFlash.sharedMaterial=Flash;
		while(true){	
			Flash.color=new Color(1,1,1,.4f);
			GunFlash.sharedMaterial=Flash;
			yield return new WaitForSeconds(0.05f);			
			Flash.color=new Color(1,1,1,.5f);
			GunFlash.sharedMaterial=Flash;
			yield return new WaitForSeconds(0.05f);			
			Flash.color=new Color(1,1,1,.9f);
			GunFlash.sharedMaterial=Flash;
			yield return new WaitForSeconds(0.05f);
		}
	}
	private IEnumerator FireWeapon() {
		SpawnerFlash.enabled=false;
		stop=true;
		// Chargers are released only when |x|+|y| is at least 4. At (1.5,2.5) they appear; at
		// (1.2,2.1) the sum is 3.3, and only stop is cleared.
		if (Mathf.Abs(myTransform.position.x)+Mathf.Abs(myTransform.position.y)>=4) {
			// The upper bound of the delay shrinks with the level; at level 7 it is 0.9 seconds.
			yield return new WaitForSeconds(Random.Range(0.3f,1.0f-LevelManager.Level/70f));
			StopCoroutine("ChargeFlash");
			for (int i=0;i<3;i++){				
				GameObject nov=Instantiate(Chargerennemy) as GameObject;			
				nov.transform.position=myTransform.position;
				nov.GetComponent<ChargerScriptHard>().chargerL=true;
				nov.transform.FindChild ("Particle System").particleSystem.Play();
				nov.transform.FindChild ("Particle System2").particleSystem.Play();
				// At level 5, chargers come out 0.4 seconds apart.
				yield return new WaitForSeconds(0.5f-LevelManager.Level/50f);				
			}			
		}
		stop = false;	
		yield return new WaitForSeconds(0.0001f);
	}
}
