/*
 * Drives a boss enemy that alternates between fast passes across the screen and a stationary
 * attack phase, and can spawn mirror copies of itself. SetVariables sets level-scaled stats and
 * starts FireWeapon. Move, gated by readyToStart and dontMove, picks the next action using the
 * Goal sentinel and the actionRepeat counters. A pass starts SpawnMinions; Hurl parks the boss
 * near the edge and fires Bite bursts; runAway ends that phase once a quarter of the starting life
 * is lost. MirrorImage clones the GameObject and hands the boss's path and health to each clone
 * through setLots.
 */
using UnityEngine;
using System.Collections;

public class DoplerScriptHard : EnemyScript
{
    public GameObject DefPath2;
    GameObject weap;
    public GameObject Mee;
    Transform StartP, ControlP, ControlP2, EndP;
	public ParticleSystem Poz;
	public ParticleSystem Poz2;
    public GameObject Effelat;
    public GameObject minion;
    float StartX, StartY, ControlX, ControlY, ControlX2, ControlY2;
    bool life90, life60, life30;
    public DoplerScriptHard parent;
    public int currentPoint = -1;
    float EndX, BezierDistance, BezierTime, OneMinus;
    bool dontDuplicate;
    public bool isImage;
    float OldSpeed, EndY, CurveX, CurveY;
    public int imageNumber;
    float xMov;
    public GameObject in1;
    public GameObject in2;
    public GameObject in3;
    /// <summary>
    /// Vector3.back * -723 is (0,0,723). Move treats that value as "no goal", so assigning it ends
    /// a movement and lets the next action be chosen.
    /// </summary>
    public Vector3 Goal = Vector3.back * -723;


    Material Flash;
    Renderer GunFlash;
    /// <summary>
    /// Counts the passes done in the current cycle; Move starts a hurl phase when it equals
    /// actionRepeatCount.
    /// </summary>
    int actionRepeatCurrent;
    /// <summary>
    /// Number of passes before the next hurl. It grows by one after each hurl, so the cycles run 2
    /// passes, then 3, then 4.
    /// </summary>
    int actionRepeatCount = 2;
	bool readyToStart;
	bool dontMove;
	bool sombool;
	DoplerScriptHard skripta;

   

    public override void AnimateHit(float val)
    {
        // A new material is created on every hit; the copy it replaces is destroyed.
        if (Effects.renderer.sharedMaterial != originalMat) Destroy(Effects.renderer.sharedMaterial);
        // A val of -1 restores the original material; any other value tints it with a = 5 -
        // 20*val. So val 0 gives 5 (overbright), 0.2 gives 1 (normal), and 0.25 or more gives
        // black.
        if (val != -1)
        {
            Material newMaterial = new Material(originalMat);
            float a = 5 - (20 * val);
            newMaterial.SetColor("_Color", new Color(a, a, a, 1));
            Effects.renderer.material = newMaterial;
        }
        else
        {
            Effects.renderer.material = originalMat;
        }
    }


    public override void StartCorutines() { }

    /// <summary>
    /// Turns a freshly instantiated copy into a mirror image of d. It copies d's Bezier state and
    /// its current and starting life, so the copy continues on the same path and shows the same
    /// health. Speed 0 and the spawn animation hold the copy until READI runs.
    /// </summary>
    public void setLots(int a1, bool b2, DoplerScriptHard d)
    {

		Poz.Stop ();
        Speed = 0f;
        animation.Play("DopplerSpawn");
        currentPoint = a1;
        isImage = b2;
        if (b2)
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
		// Random.Range(0,10) returns 0 to 9, so values 6 to 9 give a 4-in-10 chance of following
		// the second path.
		if (Random.Range (0, 10) > 5) 
		{
			DefPath =DefPath2; 
			Colission = true;
		}
        myTransform.collider.enabled = true;
        in1.renderer.enabled = true;
        in2.renderer.enabled = true;
        in3.renderer.enabled = true;
        Poz2.Play() ;
        // The bar width is the life ratio clamped to 0..1, e.g. 350 of 700 gives 0.5. The next
        // line sets the texture scale to the same ratio.
        myTransform.FindChild("fullHP").FindChild("HealthHolder").localScale = new Vector3(Mathf.Clamp01(lifePoints / startLife), 1, 1);
        myTransform.FindChild("fullHP").FindChild("HealthHolder").GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints / startLife, 1);
        // A zero-delay Invoke still calls READI later rather than inline.
        Invoke("READI", 0);
    }

	/// <summary>
	/// Move does nothing until this sets readyToStart. SetVariables schedules it one second after
	/// setup; setLots schedules it with no delay.
	/// </summary>
	void READI()
	{
		readyToStart = true;
		FullHP.gameObject.SetActive (false);
	}

    protected override void SetVariables()
    {
        // MirrorImage passes this component to each clone's setLots as the source of path and
        // health.
        skripta = myTransform.GetComponent<DoplerScriptHard>();
        Colission = true;
        // xMov must be set before GetNewPoints, because SetPoints shifts every path x coordinate
        // by it, offsetting each instance's path by up to half a unit.
        xMov = Random.Range(-0.5f, 0.5f);
        // For example, Level 20 gives hitDmg 2.5 and WeaponDmg 21.
        hitDmg = 2 + (LevelManager.Level / 40f);
        pointValue = Random.Range(10, 13);
        WeaponDmg = 1 + LevelManager.Level ;
        weap = myTransform.FindChild("Cannon").gameObject;
        GetNewPoints();
		if (Random.Range (0, 10) > 5) 
		{
		}
        Effects = myTransform.FindChild("assaultBot");
        // The original material is kept for AnimateHit to restore, while the renderer gets its own
        // copy to tint.
        originalMat = Effects.renderer.material;
        Effects.renderer.material = new Material(originalMat);
        originalMat.color = Color.white;
        textPos = Vector3.up * 1.3f;
        GunFlash = myTransform.FindChild("Flash").renderer;
        Flash = new Material(GunFlash.sharedMaterial);
        // Mirror images (isImage set by setLots) skip firing and the life formula; their life is
        // copied from the source.
        if (!isImage)
        {
            StartCoroutine("FireWeapon");
            // Level 25 gives 3.1. The clamp caps speed at 5 once Level passes 72.5.
            Speed = 2.1f + (LevelManager.Level / 25f);
            dontDuplicate = true;
			myTransform.collider.enabled = true;
            OldSpeed = Speed = Mathf.Clamp(Speed, 0, 5);
            // Level 10 gives 1200 life. startLife keeps this value for the health ratio and for
            // runAway's threshold.
            lifePoints = 700 + (LevelManager.Level * 50);
            startLife = lifePoints;
            if (in1 != null)
            {
                in1.renderer.enabled = true;
            }
            if (in2 != null)
            {
                in2.renderer.enabled = true;
            }
            if (in3 != null)
            {
                in3.renderer.enabled = true;
            }
        }
        // The heading is the angle of the position seen from the origin, folded into 0..360 and
        // then reduced by 90 (mod 360); the final Euler z subtracts 90 more. For example, position
        // (0,5) gives 90, then 0, then z = -90, and (5,0) gives 0, then 270, then z = 180.
        float rotZ = Mathf.Atan2(myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
        if (rotZ < 0){	
			rotZ = 360 + rotZ;}
        if (rotZ >= 90)
        {
            rotZ = rotZ - 90;
        }
        else
        {
            rotZ = 270 + rotZ;
        }
        // A 360-degree step exceeds any possible rotation gap, so RotateTowards snaps straight to
        // the target.
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, rotZ - 90), 360);
		Invoke("READI", 1f);
    }
    
    /// <summary>
    /// Started at the beginning of every pass and stopped by Move when Goal is reached, so a short
    /// pass can end before all minions appear.
    /// </summary>
    IEnumerator SpawnMinions()
    {
        yield return new WaitForSeconds(2f);
        int spawnn = 0;
        // The count is 3 + Level/20, e.g. Level 40 gives 5, with a 1 to 3.1 second gap after each
        // minion.
        while (spawnn < 3+ LevelManager.Level / 20)
        {
            GameObject nov = Instantiate(minion) as GameObject;
            nov.transform.position = myTransform.position;
            nov.GetComponent<ChargerScript>().chargerL = true;
            
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            spawnn++;
            yield return new WaitForSeconds(Random.Range(1f, 3.1f));
        }
    }

    /// <summary>
    /// The attack phase. dontMove stops Move from steering. The boss is placed at x = ±7 on the
    /// centre line facing inward, slides to x = ±5, waits 100 frames and then starts Bite. Goal is
    /// set to the opposite side, so once runAway releases dontMove, Move carries the boss across.
    /// </summary>
    IEnumerator Hurl()
    {
        FullHP.gameObject.SetActive(true);
        FullHP.transform.localPosition = new Vector3(0.0177f, 1.01f, -0.3229f);
        Effects.renderer.material.color = Color.white;
        myTransform.localScale = Vector3.one;
        dontMove = true;
        float helpY = 0;
        float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 7f;
        Vector3 newPosition = new Vector3(helpX, helpY, 0);
        myTransform.position = newPosition;
        myTransform.eulerAngles = new Vector3(0, 0, helpX < 0 ? 90 : 270);
        Goal = new Vector3(-helpX, helpY, 0);
        collider.enabled = false;
        // runAway watches for damage from this point and can stop this coroutine at any time,
        // including during the slide.
        StartCoroutine("runAway");
        while (Mathf.Abs(myTransform.position.x) > 5)
        {
            myTransform.position = Vector3.MoveTowards(myTransform.position, Vector3.right * 5 * Mathf.Sign(helpX), Speed * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
        float iHelp = 0;
        while (iHelp < 100)
        {
            yield return new WaitForEndOfFrame();
            iHelp++;
        }
        StartCoroutine("Bite");

    }

    /// <summary>
    /// Each loop fires three shots, each preceded by a flash that ramps up to 0.9 alpha and back
    /// down. It then hides the flash and pauses about a second. The loop runs until runAway stops
    /// it.
    /// </summary>
    IEnumerator Bite()
    {
        while (true)
        {
            GunFlash.enabled = true;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.9f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.03f);
            weap.particleEmitter.Emit(1);
            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.3f);
            GunFlash.sharedMaterial = Flash;

            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.9f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.03f);
            weap.particleEmitter.Emit(1);
            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.3f);
            GunFlash.sharedMaterial = Flash;

            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.9f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.03f);
            weap.particleEmitter.Emit(1);
            Flash.color = new Color(1, 1, 1, 0.6f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0.3f);
            GunFlash.sharedMaterial = Flash;

            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1, 1, 1, 0f);
            GunFlash.sharedMaterial = Flash;
            GunFlash.enabled = false;
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator runAway()
    {
        // Life is sampled when Hurl starts this coroutine. The phase ends once a quarter of
        // startLife has been lost since then, e.g. 175 damage with startLife 700.
        float lifeVal = lifePoints;
        while (lifeVal - lifePoints < startLife *0.25f)
        {
            yield return null;
        }
        // If the boss died instead, nothing more is done here.
        if (lifePoints > 0)
        {
            myTransform.collider.enabled = false;
            FullHP.gameObject.SetActive(false);
            Effects.transform.localPosition = new Vector3(0, 0, -3);
            StopCoroutine("Hurl");
            StopCoroutine("Bite");
            // Releasing dontMove lets Move take the boss to the Goal that Hurl set, after which
            // the next cycle of passes begins.
            dontMove = false;

            float imh = 1;
            Effects.renderer.material.color = Color.white;
            // imh falls by 0.03 every two frames, from 1 to about 0.73 over roughly ten steps,
            // darkening the model while its scale grows to about 1.27.
            while (imh > 0.7f)
            {
                Effects.renderer.material.color = new Color(imh, imh, imh, 1);
                myTransform.localScale = Vector3.one * (2 - imh);
                imh -= 0.03f;
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public override void Move()
    {
        // Move does nothing before READI or during Hurl.
        if (readyToStart && !dontMove)
        {
            // Three branches: follow an active Goal, start another pass, or start Hurl once the
            // pass count is reached.
            if (Goal != Vector3.back * -723)
            {
                if (sombool == false)
                {
                    myTransform.position = Vector3.MoveTowards(myTransform.position, Goal, Speed * Time.deltaTime);
                    // Exact equality works because MoveTowards lands exactly on the target once it
                    // is within one step.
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

                // Each pass counts itself first, so with actionRepeatCount 2 the third arrival at
                // the sentinel starts Hurl.
                actionRepeatCurrent++;
                myTransform.localScale = Vector3.one * 0.7f;
                int helppc = Random.Range(0, 10);
                Vector3 newPosition;
                // Half the time the pass is horizontal: it starts at x = ±10 with y at ±2.2 to 4.2
                // and ends at the mirrored x. Otherwise it is vertical: x and y swap, starting at
                // y = ±10 with x at ±2.5 to 5 and ending at the mirrored y. The collider is off
                // during either pass.
                if (helppc < 5)
                {
                    float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 10f;
                    float helpY = (Random.Range(0, 10) < 5 ? 1 : -1) * Random.Range(2.2f,4.2f);
                    newPosition = new Vector3(helpX, helpY, 0);
                    myTransform.position = newPosition;
                    myTransform.eulerAngles = new Vector3(0, 0, helpX < 0 ? 90 : 270);
                    Goal = new Vector3(-helpX, helpY, 0);
                    StartCoroutine("SpawnMinions");
						Debug.Log("st"+Goal);
                    Debug.Log("st" + Goal);
                    collider.enabled = false;
                }
                else
                {
                    float helpX = (Random.Range(0, 10) < 5 ? 1 : -1) * 10f;
                    float helpY = (Random.Range(0, 10) < 5 ? 1 : -1) * Random.Range(2.5f,5f);
                    newPosition = new Vector3(helpY, helpX, 0);
                    myTransform.position = newPosition;
                    myTransform.eulerAngles = new Vector3(0, 0, helpX < 0 ? 180 : 0);
                    Goal = new Vector3(helpY, -helpX, 0);
                    StartCoroutine("SpawnMinions");
						Debug.Log("st"+Goal);
                    collider.enabled = false;
                }
            }
            else
            {
					Debug.Log("hurrrl");
                // Raising the count makes each cycle one pass longer than the last.
                actionRepeatCount++;
                actionRepeatCurrent = 0;
                StartCoroutine("Hurl");
                // StartCoroutine runs Hurl up to its first yield, so Hurl's own collider disable
                // happens first. This line then leaves the collider on for the hurl phase.
                collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Stops firing, plays a spin effect, then spawns four copies at about 2.4, 2.8, 3.2 and 3.4
    /// seconds, each set up by setLots from this boss. The collider returns 0.7 s after the spawn
    /// animation restarts. Firing resumes 1 to 3 seconds later (integer Random.Range excludes 4),
    /// and PlayerScript.waitImMirroring is cleared at the same time.
    /// </summary>
    IEnumerator MirrorImage()
    {
        PlayerScript.waitImMirroring = true;
        OldSpeed = Speed;
        Flash.color = new Color(1, 1, 1, 0f);
        GunFlash.sharedMaterial = Flash;
        yield return new WaitForSeconds(1f);
        StopCoroutine("FireWeapon");
        Flash.color = new Color(1, 1, 1, 0f);

        myTransform.collider.enabled = false;
        GunFlash.sharedMaterial = Flash;
        Speed = 0;
        myTransform.animation.Play("crazyAnim");
		Poz.Play ();
        yield return new WaitForSeconds(1f);
        imageNumber = 4;
        yield return new WaitForSeconds(0.4f);
		Poz.Stop ();
        // Speed is raised 47-fold while the copies are spawned and restored from OldSpeed
        // afterwards.
        Speed = OldSpeed * 47;
        // Instantiating the GameObject copies this boss with all its components; setLots then
        // resets the copy as an image.
        GameObject help = Instantiate(myTransform.gameObject) as GameObject;
		if(help != null)
		help.GetComponent<DoplerScriptHard>().setLots(currentPoint, true, skripta);
			
        yield return new WaitForSeconds(0.4f);
        help = Instantiate(myTransform.gameObject) as GameObject;
		if(help != null)
        help.GetComponent<DoplerScriptHard>().setLots(currentPoint, true, skripta);
			
        yield return new WaitForSeconds(0.4f);
        help = Instantiate(myTransform.gameObject) as GameObject;
		if(help != null)
        help.GetComponent<DoplerScriptHard>().setLots(currentPoint, true, skripta);
			
        yield return new WaitForSeconds(0.2f);
        help = Instantiate(myTransform.gameObject) as GameObject;
		if(help != null)
        help.GetComponent<DoplerScriptHard>().setLots(currentPoint, true, skripta);
			
        yield return new WaitForSeconds(0.2f);
		Poz2.Play ();


        animation.Stop();
        animation.Play("DopplerSpawn");
        Speed = OldSpeed;
        yield return new WaitForSeconds(0.7f);
        myTransform.collider.enabled = true;
        yield return new WaitForSeconds(Random.Range(1, 4));
        PlayerScript.waitImMirroring = false;
        StartCoroutine("FireWeapon");
        
        yield return new WaitForSeconds(Random.Range(1, 4));
    }
    /// <summary>
    /// Every 4.2 to 7.2 seconds, fires three shots with the same flash sequence as Bite.
    /// </summary>
    IEnumerator FireWeapon()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(4f, 7f));

            yield return new WaitForSeconds(0.2f);
            // Each cycle resets Speed to the level formula, capped at 5 as in SetVariables.
            Speed = Mathf.Clamp(2.1f + (LevelManager.Level / 25f), 0, 5);
            // A stunned or frozen boss holds its fire.
            if (!stunned && !freezed)
            {
                GunFlash.enabled = true;
                Flash.color = new Color(1, 1, 1, 0.1f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.9f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.03f);
                weap.particleEmitter.Emit(1);
                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.3f);
                GunFlash.sharedMaterial = Flash;

                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.9f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.03f);
                weap.particleEmitter.Emit(1);
                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.3f);
                GunFlash.sharedMaterial = Flash;

                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.9f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.03f);
                weap.particleEmitter.Emit(1);
                Flash.color = new Color(1, 1, 1, 0.6f);
                GunFlash.sharedMaterial = Flash;
                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0.3f);
                GunFlash.sharedMaterial = Flash;

                yield return new WaitForSeconds(0.05f);
                Flash.color = new Color(1, 1, 1, 0f);
                GunFlash.sharedMaterial = Flash;
                GunFlash.enabled = false;
            }
        }
    }

    void OnBecameVisible()
    {
        // Colission keeps this from starting a second FireWeapon while one is already running.
        // SetVariables and setLots set it true.
        if (!Colission)
        {
            Colission = true;
            StartCoroutine("FireWeapon");
        }
    }


    void OnBecameInvisible()
    {
        if (Colission)
        {
            Colission = false;
            // Leaving the screen stops firing; becoming visible again restarts it.
            StopCoroutine("FireWeapon");
        }
    }
    void SetPoints()
    {
        // Only the x values get the xMov offset; y values are taken as they are.
        StartX = StartP.position.x + xMov;
        StartY = StartP.position.y;
        EndX = EndP.position.x + xMov;
        EndY = EndP.position.y;
        ControlX = ControlP.position.x + xMov;
        ControlY = ControlP.position.y;
        ControlX2 = ControlP2.position.x + xMov;
        ControlY2 = ControlP2.position.y;
        calculateDistance();
    }

    /// <summary>
    /// DefPath holds one child per segment, and each segment has four children: start, first
    /// control, second control and end. With currentPoint -1, only the start point is read and the
    /// index stays -1. Otherwise an index past the last segment wraps to 0 (e.g. 3 with three
    /// segments), that segment is loaded, and the index advances.
    /// </summary>
    void GetNewPoints()
    {
        if (DefPath != null)
        {
            if (currentPoint == -1)
            {
                StartP = DefPath.transform.GetChild(0).GetChild(0);
            }
            else
            {
                if (DefPath.transform.childCount <= currentPoint)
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
    float calculateDistance()
    {
        float t;
        int maxLenght;
        int j;
        float x;
        float lastx = 0;
        float newy;
        float lasty = 0;
        float lenght = 0;
        maxLenght = 20;
        // Approximates the cubic Bezier length from 21 samples (20 chords). The return value is
        // not used by SetPoints.
        for (j = 0; j <= maxLenght; j++)
        {
            t = (float)j / (float)maxLenght;
            // Cubic Bezier in Bernstein form: t = 0 yields StartX and t = 1 yields EndX, while the
            // control points only pull the curve in between.
            x = Mathf.Pow((1 - t), 3) * StartX + 3 * Mathf.Pow((1 - t), 2) * t * ControlX + 3 * (1 - t) * Mathf.Pow(t, 2) * ControlX2 + Mathf.Pow(t, 3) * EndX;
            newy = Mathf.Pow((1 - t), 3) * StartY + 3 * Mathf.Pow((1 - t), 2) * t * ControlY + 3 * (1 - t) * Mathf.Pow(t, 2) * ControlY2 + Mathf.Pow(t, 3) * EndY;
            // The first sample has no previous point, so no chord is added for it.
            if (j > 0)
            {
                float distx = x - lastx;
                float disty = newy - lasty;
                lenght += Mathf.Sqrt(distx * distx + disty * disty);
            }
            lastx = x;
            lasty = newy;
        }
        return lenght;


    }
    /// <summary>
    /// GetNewPoints reads its path segments from DefPath.
    /// </summary>
    void SetPath(GameObject path)
    {
        DefPath = path;
    }

}
