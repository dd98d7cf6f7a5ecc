/*
 * Drives a boss enemy that never walks and only teleports. Teleporter is the long-running loop
 * that hops it to random spots away from the centre. In each cycle it starts SpawnHelpers, which
 * launches smaller enemies, then blinks around for about five seconds, then starts FireWeapon,
 * which launches chargers, then blinks again. The shared stop flag sequences these coroutines:
 * each launched routine sets it at once and clears it when done, and Teleporter waits on it.
 * ChargeSpawner and ChargeFlash pulse glow materials that SetVariables copies so only this enemy's
 * renderers change.
 */
using UnityEngine;
using System.Collections;

public class DirigibleScript : EnemyScript {

    private GameObject weap1;
    private GameObject weap2;
	/// <summary>
	/// Prefab and path objects assigned in the Inspector; the path objects are handed to spawned
	/// enemies through SendMessage.
	/// </summary>
	public GameObject minion;
    public GameObject path1;
    public GameObject path2;
    public GameObject path3;
    public GameObject path4;
    public GameObject path5;
    public GameObject path6;
    public GameObject path7;
    public GameObject path8;
    public GameObject pathC1;
    public GameObject pathC2;
    public GameObject pathC3;
    public GameObject pathC4;
    public GameObject smallennemy;
    public GameObject biggerennemy;
    public GameObject Chargerennemy;

    /// <summary>
    /// Busy flag shared by Teleporter, SpawnHelpers and FireWeapon; while true, Teleporter's outer
    /// loop idles instead of hopping.
    /// </summary>
    private bool stop;
    private Material Flash;
    private Material Flash2;
    private Renderer SpawnerFlash;
    private Renderer GunFlash;
    private Transform postitionParticle;
    private Transform teleportPatricle;
    private Transform disapearParticle;
    private GameObject PhazerTeleportSound;

    private float timerSpawn;

    /// <summary>
    /// Stats scale with LevelManager.Level: at Level 2 this gives 500 life, hit damage 7 and weapon
    /// damage 9.
    /// </summary>
    protected override void SetVariables(){

        lifePoints = 400 + (LevelManager.Level*50);
        hitDmg = 5 + LevelManager.Level;

        SpawnerFlash = myTransform.FindChild("spawn_glow").renderer;

        pointValue = 40;
        WeaponDmg = 5 + (LevelManager.Level*2);

        weap1 = myTransform.FindChild("Cannon1").gameObject;
        weap2 = myTransform.FindChild("Cannon2").gameObject;

        startLife = lifePoints;
        textPos = Vector3.up;
        originalMat = myTransform.FindChild("phazer").renderer.sharedMaterial;

        GunFlash = myTransform.FindChild("Flash").renderer;
        // new Material copies the shared material, so the per-frame colour changes below leave the
        // original asset and other enemies untouched.
        Flash = new Material(GunFlash.sharedMaterial);
        Flash2 = new Material(SpawnerFlash.sharedMaterial);
        // Starts the behaviour cycle right after setup, so the particle and sound fields found
        // just below must exist by the coroutine's first hop after its short initial wait.
        StartCoroutine("Teleporter");
        Colission = true;
        teleportPatricle = GameObject.Find("Particle").transform;
        postitionParticle = GameObject.Find("Position").transform;
        disapearParticle = GameObject.Find("Disapear").transform;
        Speed = 1;
        PhazerTeleportSound = GameObject.Find("PhazerTeleportSound");

        SpawnerFlash.enabled = false;

    }


    /// <summary>
    /// Restarts the cycle: clears stop so Teleporter is not blocked, hides the spawner glow and
    /// sets the gun flash to alpha 0.
    /// </summary>
    public override void StartCorutines(){
        SpawnerFlash.enabled = false ;
        stop = false;
        StartCoroutine("Teleporter");
        Flash.color = new Color(1,1,1,0.0f);
        GunFlash.sharedMaterial = Flash;
    }


	/// <summary>
	/// A val of -1 restores the shared original material. Any other value makes a fresh tinted
	/// copy; brightness is 5-20*val, so val 0.25 gives 0 (black) and small values overbright. The
	/// copy that either replaces is destroyed.
	/// </summary>
	public override void AnimateHit(float val){
		// The original material is never destroyed here; only a tinted copy left by an earlier
		// call is released, so copies don't pile up over repeated hits.
		if(myTransform.FindChild("phazer").renderer.sharedMaterial != originalMat) Destroy(myTransform.FindChild("phazer").renderer.sharedMaterial);
		if(val != -1){
			Material mm = new Material(originalMat);
			float clight = 5.0f-20*val;
			mm.SetColor("_Color", new Color(clight,clight,clight,1));
			myTransform.FindChild("phazer").renderer.material = mm;
		}else{
			myTransform.FindChild("phazer").renderer.material = originalMat;
		}
	}


    /// <summary>
    /// Runs synchronously up to its first yield when Teleporter starts it, so stop is already true
    /// and the rotation is set before Teleporter continues.
    /// </summary>
    IEnumerator SpawnHelpers(){
        SpawnerFlash.enabled = false ;
        stop  = true;
        float angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x+5)*Mathf.Rad2Deg;
        GameObject pathCopter = pathC1;
        GameObject path = path1;
        // Number in [0,10) picks one of two enemy paths per quadrant with roughly even odds.
        float Number = Random.Range(0f, 10f);

		// Quadrant by position sign: x>0,y>0 uses pathC2 with path2/path7; x>0,y<=0 uses pathC4
		// with path6/path4; x<=0,y>0 uses pathC1 with path3/path5; otherwise pathC3 with
		// path1/path8.
		if (myTransform.position.x > 0){
			if (myTransform.position.y > 0){
				pathCopter = pathC2;
				if(Number < 5)	path = path2;
				else if(Number >= 5)	path = path7;
				angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
			}else{
				pathCopter = pathC4;
                if(Number < 5)	path = path6;
                else if(Number >= 5)	path = path4;
				angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
			}
		}else{
			if (myTransform.position.y > 0){
				pathCopter = pathC1;
                if(Number < 5)	path = path3;
                else if(Number >= 5)	path = path5;
				angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
			}else{
				pathCopter = pathC3;
                if(Number < 5)	path = path1;
                else if(Number >= 5)	path = path8;
				angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x-5)*Mathf.Rad2Deg;
			}
		}
		

		// Converts the atan2 angle to 0–360 and turns it a quarter turn clockwise. For example, at
		// (3,2) atan2(2,-2) is 135, which becomes 45; an angle of 30 becomes 300.
		if(angle < 0) angle = 360 + angle ;
        if(angle >= 90)
        {
            angle -= 90;
        }else{
            angle = 270 + angle;
        }
        StartCoroutine("ChargeSpawner");
        // A max step of 360 degrees makes RotateTowards reach the target rotation in a single
        // call.
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation,Quaternion.Euler(0,0,angle),360);
        yield return new WaitForSeconds(0.3f);
        // Three rounds. Each round spawns a small enemy on path, then a charger only when |x|+|y|
        // >= 4, then a bigger enemy on pathCopter. At Level 5 the waits are 0.4s after the small
        // enemy and 0.9s after the charger.
        for(int r = 0; r < 3 ; r++)
        {
            GameObject h = Instantiate(smallennemy) as GameObject;
            h.transform.position = myTransform.position;
            h.transform.FindChild("Particle System").particleSystem.Play();
            h.SendMessage("SetPath2", path);
            yield return new WaitForSeconds(0.5f - (LevelManager.Level/50f));
            if(Mathf.Abs(myTransform.position.x) + Mathf.Abs(myTransform.position.y) >= 4f)
            {
                GameObject hc = Instantiate(Chargerennemy) as GameObject;
                hc.transform.position = myTransform.position;
                hc.GetComponent<ChargerScript>().chargerL = true;
                hc.transform.FindChild("Particle System").particleSystem.Play();
                hc.transform.FindChild("Particle System2").particleSystem.Play();

                yield return new WaitForSeconds(1 - (LevelManager.Level/50f));
            }
            GameObject w = Instantiate(biggerennemy) as GameObject;
            w.transform.position = myTransform.position;
            w.SendMessage("SetPath", pathCopter);
        }
        yield return new WaitForSeconds(1.1f - (LevelManager.Level/100f));
        // Clearing stop releases Teleporter into its blink phase. The spawner glow stays enabled
        // after ChargeSpawner stops until FireWeapon or the next spawn turns it off.
        stop  = false; 
        yield return new WaitForSeconds(0.00001f);
        StopCoroutine("ChargeSpawner");
        timerSpawn = Time.time;
        
    }


    /// <summary>
    /// Loops forever cycling the spawner glow alpha through 0.3, 0.4 and 0.5 every 0.05s; only
    /// StopCoroutine in SpawnHelpers ends it.
    /// </summary>
    IEnumerator ChargeSpawner(){
        SpawnerFlash.enabled = true ;
        Flash2.color = new Color(1,1,1,0.2f);
        SpawnerFlash.sharedMaterial = Flash2;
        while(true){
            
            Flash2.color = new Color(1,1,1,0.3f);
            SpawnerFlash.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1,1,1,0.4f);
            SpawnerFlash.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1,1,1,0.5f);
            SpawnerFlash.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
        }
    }


    /// <summary>
    /// The first hop is done once before the loop. Each hop plays the teleport particle and sound,
    /// waits 0.4s, plays the disappear particle, waits 0.1s, moves, and after another 0.1s moves
    /// the position particle to the new spot.
    /// </summary>
    IEnumerator Teleporter(){
        SpawnerFlash.enabled = false ;
        SpawnerFlash.enabled = false ;
        yield return new WaitForSeconds(0.0001f);
        float pox = 0;
        // Rejection sampling: x is redrawn until |x| > 1 within (-6,6), and y until |y| > 2 within
        // (-3,3), so the enemy never lands near the centre.
        while(! ((pox > 0 && pox > 1)  ||  (pox < 0 && pox < -1) )   )
            {pox = Random.Range(-6f, 6f);}
        float poy = 0;
        while( !((poy > 0 && poy > 2)  ||  (poy < 0 && poy < -2) )  )
            {poy = Random.Range(-3f, 3f);}
        
        teleportPatricle.particleSystem.Play();
        if(BeginScript.soundOn) PhazerTeleportSound.audio.Play();
        yield return new WaitForSeconds(0.4f);
        disapearParticle.particleSystem.Play();
        yield return new WaitForSeconds(0.1f);
        myTransform.position = new Vector3(pox, poy, 0);
        postitionParticle.particleSystem.Play();
        yield return new WaitForSeconds(0.1f);
        
        teleportPatricle.particleSystem.Stop();
        postitionParticle.position = new Vector3(pox, poy, 0);
        postitionParticle.particleSystem.Stop();
        // When stop is true, this loop just yields briefly each pass until the running sub-routine
        // clears it.
        while(true){
            if(!stop){
                yield return new WaitForSeconds(0.9f);
                pox = 0;
                pox = Random.Range(-6f, 6f);
                while(! ((pox > 0 && pox > 1)  ||  (pox < 0 && pox < -1) )   )
                    {pox = Random.Range(-6f, 6f);}
                poy = 0;
                poy = Random.Range(-3f, 3f);
                while(! ((poy > 0 && poy > 2)  ||  (poy < 0 && poy < -2) )   )
                    {poy = Random.Range(-3f, 3f);}
                teleportPatricle.particleSystem.Play();
                if(BeginScript.soundOn) PhazerTeleportSound.audio.Play();
                yield return new WaitForSeconds(0.4f);
                disapearParticle.particleSystem.Play();
                yield return new WaitForSeconds(0.1f);
                myTransform.position = new Vector3(pox, poy, 0);
                postitionParticle.particleSystem.Play();
                yield return new WaitForSeconds(0.1f);
                teleportPatricle.particleSystem.Stop();
                postitionParticle.position = new Vector3(pox, poy, 0);
                postitionParticle.particleSystem.Stop();
                timerSpawn = 0;
                // SpawnHelpers sets stop itself during this call; setting it again here keeps the
                // wait below correct either way.
                StartCoroutine("SpawnHelpers");
				stop = true;
				 // Same quarter-turn mapping as in SpawnHelpers but with no x offset. It runs
				 // after SpawnHelpers has already rotated, so this rotation is the one kept: at
				 // (-2,3) atan2 is about 123.7, giving 33.7.
				 float angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x)*Mathf.Rad2Deg;
                if(angle < 0) angle = 360 + angle ;
                if(angle >= 90)
                {
                    angle -= 90;
                }else{
                    angle = 270 + angle;
                }
                myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation,Quaternion.Euler(0,0,angle),360);
				while(stop){
					yield return null;
				}
				bool blink = true;
				float timee = Time.time;
				// Blink phase: each hop takes 0.6s plus a random 0–1.5s pause. The loop ends after
				// the first hop that finishes more than 5s after timee, so it lasts between
				// roughly 5 and 7 seconds.
				while(blink){
					pox = 0;
					pox = Random.Range(-6f, 6f);
					while(! ((pox > 0 && pox > 1)  ||  (pox < 0 && pox < -1) )   )
						{pox = Random.Range(-6f, 6f);}
					poy = 0;
					poy = Random.Range(-3f, 3f);
					while(! ((poy > 0 && poy > 2)  ||  (poy < 0 && poy < -2) )   )
						{poy = Random.Range(-3f, 3f);}
					teleportPatricle.particleSystem.Play();
					if(BeginScript.soundOn) PhazerTeleportSound.audio.Play();
					yield return new WaitForSeconds(0.4f);
					disapearParticle.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);
					myTransform.position = new Vector3(pox, poy, 0);
					postitionParticle.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);
					teleportPatricle.particleSystem.Stop();
					postitionParticle.position = new Vector3(pox, poy, 0);
					postitionParticle.particleSystem.Stop();
					yield return new WaitForSeconds(Random.Range(0,1.5f));
					if(Time.time > timee + 5f) blink = false;
				}
				 angle = Mathf.Atan2(myTransform.position.y,myTransform.position.x)*Mathf.Rad2Deg;
                if(angle < 0) angle = 360 + angle ;
                if(angle >= 90)
                {
                    angle -= 90;
                }else{
                    angle = 270 + angle;
                }
                myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation,Quaternion.Euler(0,0,angle),360);
				// FireWeapon sets stop synchronously before its first yield, so the wait below
				// holds until the chargers are out.
				StartCoroutine("FireWeapon");
				while(stop){
					yield return null;
				}
				 blink = true;
				 timee = Time.time;
				// Second blink phase, same timing as the first. After it the outer loop waits 0.9s
				// and starts a new hop-and-spawn cycle.
				while(blink){
					pox = 0;
					pox = Random.Range(-6f, 6f);
					while(! ((pox > 0 && pox > 1)  ||  (pox < 0 && pox < -1) )   )
						{pox = Random.Range(-6f, 6f);}
					poy = 0;
					poy = Random.Range(-3f, 3f);
					while(! ((poy > 0 && poy > 2)  ||  (poy < 0 && poy < -2) )   )
						{poy = Random.Range(-3f, 3f);}
					teleportPatricle.particleSystem.Play();
					if(BeginScript.soundOn) PhazerTeleportSound.audio.Play();
					yield return new WaitForSeconds(0.4f);
					disapearParticle.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);
					myTransform.position = new Vector3(pox, poy, 0);
					postitionParticle.particleSystem.Play();
					yield return new WaitForSeconds(0.1f);
					teleportPatricle.particleSystem.Stop();
					postitionParticle.position = new Vector3(pox, poy, 0);
					postitionParticle.particleSystem.Stop();
					yield return new WaitForSeconds(Random.Range(0,1.5f));
					if(Time.time > timee + 5f) blink = false;
				}
            }
            yield return new WaitForSeconds(0.0001f);

        yield return new WaitForSeconds(0.0001f); }
    }


    /// <summary>
    /// Left empty: position changes only through teleport hops.
    /// </summary>
    public override void Move(){

    }


    /// <summary>
    /// Gun-flash counterpart of ChargeSpawner, cycling alpha 0.4, 0.5 and 0.9 every 0.05s until it
    /// is stopped.
    /// </summary>
    IEnumerator ChargeFlash(){
        GunFlash.enabled = true;
        Flash.color = new Color(1,1,1,0.1f);
        GunFlash.sharedMaterial = Flash;
        while(true){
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
    /// Launches three chargers only when |x|+|y| &gt;= 4. Otherwise stop is cleared at once and
    /// Teleporter goes straight to its second blink phase.
    /// </summary>
    IEnumerator FireWeapon(){
			SpawnerFlash.enabled = false ;
			stop = true;
        if(Mathf.Abs(myTransform.position.x) + Mathf.Abs(myTransform.position.y) >= 4f)
        {
                // The wind-up delay is drawn between 0.7s and 1 - Level/70; at Level 7 that upper
                // bound is 0.9s.
                yield return new WaitForSeconds(Random.Range(0.7f, 1 - (LevelManager.Level/70f)));
                StopCoroutine("ChargeFlash");
            for(int e=0 ; e < 3 ; e++){
                GameObject hc = Instantiate(Chargerennemy) as GameObject;
                hc.transform.position = myTransform.position;
                hc.GetComponent<ChargerScript>().chargerL = true;
                hc.transform.FindChild("Particle System").particleSystem.Play();
                hc.transform.FindChild("Particle System2").particleSystem.Play();

                // Each charger waits 1 - Level/50 seconds, so at Level 10 three chargers come 0.8s
                // apart.
                yield return new WaitForSeconds(1 - (LevelManager.Level/50f));
            }
        }
			// Clearing stop is what lets Teleporter leave its wait and continue its cycle.
			stop = false;
			yield return new WaitForSeconds(0.0001f);
    }
}
