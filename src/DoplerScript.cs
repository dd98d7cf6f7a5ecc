/*
 * Drives a boss-style enemy that alternates straight passes across the screen with a stationary
 * shooting phase. Move picks a random edge-to-edge pass and starts SpawnMinions. After
 * actionRepeatCount passes it starts Hurl, which parks the enemy near x = ±5 and loops Bite.
 * runAway ends that phase once a quarter of startLife has been lost. MirrorImage instantiates
 * copies of this object and prepares each through setLots, which copies path and life from the
 * source. readyToStart, set by READI through Invoke, gates Move, and dontMove blocks it during the
 * hurl.
 */
using UnityEngine;
using System.Collections;

public class DoplerScript : EnemyScript {

	public GameObject DefPath2;

	private GameObject weap;
	public GameObject Mee;
	public int currentPoint = -1;
	
	private Transform StartP;
	private Transform ControlP;
	private Transform ControlP2;
	private Transform EndP;
	
	public ParticleSystem Poz;	
	public ParticleSystem Poz2;
	public GameObject Effelat;
	public GameObject minion;
	
	private float StartX;
	private float StartY;

	private  float ControlX;
	private  float ControlY;
	
	private bool life90;
	private bool life60;
	private bool life30;	
	private float ControlX2;
	private float ControlY2;
	public DoplerScript parent;
	private float EndX;
	private bool dontDuplicate;
	public bool isImage;
	private float OldSpeed;

	private float EndY;
	private float CurveX;
	private float CurveY;
	public int imageNumber;
	private float BezierDistance;
	private float BezierTime;
	private float OneMinus;
	
	
	private float xMov;
	public GameObject in1;
	public GameObject in2;
	public GameObject in3;
	
	
	private Material Flash;
	private Renderer GunFlash;
	/// <summary>
	/// Sentinel meaning no pass is in progress: Vector3.back * -723 is (0,0,723). Every pass goal
	/// has z = 0, so it can never equal the sentinel.
	/// </summary>
	public Vector3 Goal = Vector3.back * -723;
	/// <summary>
	/// Counts passes since the last hurl. actionRepeatCount grows after each hurl, so the cycles
	/// run 2 passes, then 3, then 4, each followed by a hurl.
	/// </summary>
	private int actionRepeatCurrent = 0;
	private int actionRepeatCount = 2;
	bool readyToStart = false;
	bool dontMove = false;
	bool sombool;
	DoplerScript skripta;
	
	
	public override void AnimateHit( float val )
	{
		// Comparing sharedMaterial avoids making a material instance just for the check. The first
		// call destroys the copy that SetVariables assigned.
		if(Effects.renderer.sharedMaterial!=originalMat) Destroy(Effects.renderer.sharedMaterial);
		
		if(val!=-1)
		{
			// At val 0, t is 5, an overbright flash. At 0.2 t is 1, and at 0.25 t is 0. Passing -1
			// puts back originalMat. Every other call makes a new Material, and the copy it
			// replaces is destroyed.
			Material mat= new Material(originalMat);
			float t = 5 - (val*20);
			mat.SetColor("_Color",new Color(t,t,t,1));
			Effects.renderer.material= mat;
		}
		else
		{
			Effects.renderer.material= originalMat;
		}
		
		
	}
	public override void StartCorutines () {
	}
	
	
	/// <summary>
	/// Prepares a freshly instantiated copy. d is read even when b2 is false, so d must not be
	/// null. Bezier state, end points and life come from d, so the copy starts at the source's
	/// health and path position.
	/// </summary>
	public void setLots(int a1,bool b2,DoplerScript d){
		
		Poz.Stop();
		Speed = 0;
		animation.Play("DopplerSpawn");
		currentPoint = a1;
		isImage = b2;
		if(b2){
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
		EndP = d.EndP ;
		lifePoints =  d.lifePoints;
		startLife = d.startLife;
		// Random.Range on ints returns 0..9, so only 6 to 9 pass: a 4 in 10 chance of switching to
		// DefPath2.
		if(Random.Range(0,10)>5){
			DefPath = DefPath2;
			Colission = true;
		}
		

			
		
		myTransform.collider.enabled = true;
		
		
		in1.renderer.enabled = true;
		in2.renderer.enabled = true;
		in3.renderer.enabled = true;
		
		Poz2.Play();
		
		// The bar's x scale is the life ratio clamped to 0..1, while the texture scale below uses
		// the unclamped ratio.
		myTransform.FindChild("fullHP").FindChild("HealthHolder").localScale = new Vector3(Mathf.Clamp01(lifePoints/startLife),1f,1f);
		
		 myTransform.FindChild("fullHP").FindChild("HealthHolder").GetChild(0).transform.renderer.material.mainTextureScale = new Vector2(lifePoints/startLife,1);
		
		// Deferred through Invoke rather than called inline, so READI runs after this setup
		// returns.
		Invoke("READI",0.0f);
		
	}
	
	
	/// <summary>
	/// Opens the gate Move checks and hides the health bar until Hurl shows it again.
	/// </summary>
	void READI(){
		
		readyToStart = true;
		FullHP.gameObject.SetActive( false );
	}
	
	protected override void SetVariables () {
		skripta = myTransform.GetComponent<DoplerScript>();
		Colission = true;

		xMov = Random.Range(-0.5f, 0.5f);
		// Rises with level, for example Level 20 gives 2 + 0.5 = 2.5.
		hitDmg = 2f + ( LevelManager.Level / 40f );
		
		
		pointValue = Random.Range(10, 13);
		
		WeaponDmg = 0 + ( LevelManager.Level / 10 );
		
		weap = myTransform.FindChild("Cannon").gameObject;
		
		
		
		
		// With the default currentPoint of -1, only StartP is read here, and no curve is built.
		GetNewPoints() ;
		if(Random.Range(0,10)>5){
			
		}
			Effects = myTransform.FindChild("assaultBot") ;
		
		// originalMat keeps the renderer's material and the renderer gets a separate copy, so
		// AnimateHit can tint copies and still restore this one.
		originalMat = Effects.renderer.material;
			
		
		
		
			Effects.renderer.material = new Material( originalMat );
		
			originalMat.color = Color.white;


		
		textPos = Vector3.up * 1.3f;
		
		GunFlash = myTransform.FindChild("Flash").renderer;
		
		
		Flash = new Material(GunFlash.sharedMaterial);
		
		
		// Only the source enemy gets its own speed and life, because images receive theirs from
		// setLots. Level 25 gives speed 2.1 + 1 = 3.1, and the clamp holds it at 5 from about
		// level 73. Life is 700 + 50 per level, so Level 10 gives 1200.
		if(!isImage){
			Speed = 2.1f + ( LevelManager.Level / 25f );
			dontDuplicate = true;
		myTransform.collider.enabled = true;
		
		
		OldSpeed = Speed = Mathf.Clamp(Speed,0,5);
		
		
		
		lifePoints =  700 +( LevelManager.Level  * 50);
		startLife = lifePoints;
		
		in1.renderer.enabled = true;
		in2.renderer.enabled = true;
		in3.renderer.enabled = true;
		}
		// Turns the spawn position's polar angle (0..360) into a facing. On the +y axis the angle
		// 90 becomes 0 and the rotation -90. At (1,-1) the angle is 315, which becomes 225 and
		// then 135. A step limit of 360 degrees makes RotateTowards reach the target at once.
		float angle =Mathf.Atan2(myTransform.position.y, myTransform.position.x) * Mathf.Rad2Deg;
		if (angle < 0)
			angle = 360 + angle;
		
		if(angle>=90){
			angle-=90;
		}else{
			angle =270+angle;
		}
		myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, angle - 90), 360);
		
		
		// Move stays idle for the first second after setup.
		Invoke("READI",1f);
	}
	
	
	/// <summary>
	/// Starts after 2 s and spawns 3 + Level/20 minions at this position (Level 40 gives 5), spaced
	/// 1 to 3.1 s apart. Move stops it when a pass reaches its goal.
	/// </summary>
	IEnumerator SpawnMinions() {
		yield return new WaitForSeconds(2f);
		int spawnn = 0;
		while(spawnn<(3+(LevelManager.Level/20)) )
		{
			GameObject nov  = Instantiate(minion) as GameObject;
			
			nov.transform.position = myTransform.position;
			
			nov.GetComponent<ChargerScript>().chargerL = true;
			
			
			nov.transform.FindChild("Particle System").particleSystem.Play();
			nov.transform.FindChild("Particle System2").particleSystem.Play();
			
			
			spawnn++;
			yield return new WaitForSeconds(Random.Range(1f,3.1f));

		}
		
		
		
	}
	
	
	/// <summary>
	/// Places the enemy off screen at x = ±7, y = 0, facing inward, slides it to x = ±5, waits 100
	/// frames, then starts Bite. Goal is set to the opposite side, so once runAway clears dontMove,
	/// Move carries the enemy across.
	/// </summary>
	IEnumerator Hurl() {
		
		
		FullHP.gameObject.SetActive( true );
		FullHP.transform.localPosition = new Vector3(0.0177f,1.01f,-0.3229f);
		
		Effects.renderer.material.color = Color.white;
		
		myTransform.localScale = Vector3.one ;
		
		dontMove = true;
		
		float helpY =0;
		
		
		
		float helpX= ( Random.Range(0,10) <5? 1 : -1 ) * 7;
		
		
		Vector3 newPosition = new  Vector3(helpX,helpY , 0f);
		myTransform.position = newPosition;
		
		myTransform.eulerAngles = new Vector3(0,0,helpX < 0f? 90 :270);
		
		
		Goal = new Vector3(-helpX,helpY,0f);
		
		
		// StartCoroutine runs this body up to its first yield before Move continues. The
		// collider.enabled = true that follows in Move therefore overrides this line, and the
		// collider stays on during the hurl, so damage can reach runAway.
		collider.enabled = false;
		
		StartCoroutine("runAway");
		
		// The loop ends once |x| <= 5. The target is (±5,0,0) on the entry side.
		while( Mathf.Abs((myTransform.position.x)) >5 ){ 
			
			 myTransform.position= Vector3.MoveTowards(myTransform.position,Vector3.right*5*Mathf.Sign(helpX), Speed*Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		
		float de= 0;
		
		// Counts frames, not seconds, so the pause length depends on frame rate.
		while(de<100){
			yield return new WaitForEndOfFrame();	
			de ++;
		}
		
		StartCoroutine("Bite");
	}
	
	/// <summary>
	/// Loops without end. Each cycle fires three shots: the flash alpha rises through 0.6 and 0.9,
	/// one particle is emitted, the flash fades, and then it pauses 1 s. Only StopCoroutine in
	/// runAway ends it.
	/// </summary>
	IEnumerator Bite() {
		while(true){
			
			GunFlash.enabled = true;
			
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
			weap.particleEmitter.Emit(1);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
			
			
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
			GunFlash.sharedMaterial = Flash;
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
				weap.particleEmitter.Emit(1);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
				
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
			GunFlash.sharedMaterial = Flash;
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
			GunFlash.sharedMaterial = Flash;
			yield return new WaitForSeconds(0.03f);
			weap.particleEmitter.Emit(1);
			
			Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
			GunFlash.sharedMaterial = Flash;
			
			yield return new WaitForSeconds(0.05f);
			Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
			GunFlash.sharedMaterial = Flash;
			
			yield return new WaitForSeconds(0.05f);
			
			Flash.color = new Color(1.0f,1.0f,1.0f,0.0f);
			GunFlash.sharedMaterial = Flash;
			GunFlash.enabled = false;
			yield return new WaitForEndOfFrame();
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	
	
	IEnumerator runAway() {
		// Life is recorded when the hurl starts. The loop waits until damage since then reaches a
		// quarter of startLife, for example 300 of 1200.
		float lifeVal = lifePoints;
		while(lifeVal- lifePoints < startLife*0.25f) {
			yield return null;
		}
		
		// If the enemy died during the hurl, this phase is left as it is.
		if(lifePoints>0){
		
		myTransform.collider.enabled = false;	
			FullHP.gameObject.SetActive( false );
		
		Effects.transform.localPosition =new Vector3( 0 ,0,-3);
		
		// Stopping by string works because both coroutines were started by name.
		StopCoroutine("Hurl");	
		StopCoroutine("Bite");		
		// Move resumes toward the Goal that Hurl set on the far side.
		dontMove = false;
			float v = 1;
			
		Effects.renderer.material.color = Color.white;
		 
		// v steps down by 0.03 every two frames, so the color darkens toward 0.7 while the scale 2
		// - v grows to about 1.3, over roughly ten steps.
		while(v>0.7f){
			
			Effects.renderer.material.color = new Color(v,v,v,1);
			
			myTransform.localScale =  Vector3.one * (2-v);
			
		v-=0.03f;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		}	
	
		}
	}
	
	
	/// <summary>
	/// With a Goal set, the enemy moves toward it at Speed scaled by Time.deltaTime. On arrival it
	/// stops spawning minions and resets Goal to the sentinel, so the next call picks a new action.
	/// </summary>
	public override void Move() {
		
		if( readyToStart && !dontMove){
			
		if(Goal != Vector3.back * -723)
		{
			if(!sombool){
				myTransform.position= Vector3.MoveTowards(myTransform.position,Goal,Speed*Time.deltaTime);
			
			
				if(myTransform.position == Goal)
				{
				Debug.Log("End"+Goal);
					StopCoroutine("SpawnMinions");
				Goal = Vector3.back * -723;	
				}
			}
			
		}
		else{
			if(actionRepeatCount != actionRepeatCurrent)
			{
				actionRepeatCurrent++;
				
				
					int rnd = Random.Range(0,10);
				
				// Horizontal pass: enters at x = ±10 with y = ±2.2..4.2 and crosses to the
				// mirrored x at the same y. It faces 90 when entering from the left, otherwise
				// 270.
				if(rnd<5){
					myTransform.localScale = Vector3.one * 0.7f;
					float helpX= ( Random.Range(0,10) <5? 1 : -1 ) * 10;
					float helpY= ( Random.Range(0,10) <5? 1 : -1 ) * Random.Range(2.2f,4.2f);
					Vector3 newPosition = new  Vector3(helpX,helpY , 0f);
					myTransform.position = newPosition;
					myTransform.eulerAngles = new Vector3(0,0,helpX < 0f? 90 :270);
					Goal = new Vector3(-helpX,helpY,0f);
					StartCoroutine("SpawnMinions");
					
					Debug.Log("st"+Goal);	
					
					Debug.Log("st"+Goal);	
					// The collider is off during passes, so the enemy can't be hit while crossing.
					collider.enabled = false;
				}else{
					
					// Vertical pass: enters at y = ±10 with x = ±2.5..5 and crosses to the
					// mirrored y. It faces 180 when entering from below, otherwise 0.
					myTransform.localScale = Vector3.one * 0.7f;
					float helpY= ( Random.Range(0,10) <5? 1 : -1 ) * 10;
					float helpX= ( Random.Range(0,10) <5? 1 : -1 ) * Random.Range(2.5f,5f);
					Vector3 newPosition = new  Vector3(helpX,helpY , 0f);
					myTransform.position = newPosition;
					myTransform.eulerAngles = new Vector3(0,0,helpY < 0f? 180 : 0);
					Goal = new Vector3(helpX,-helpY,0f);
					StartCoroutine("SpawnMinions");
					
					Debug.Log("st"+Goal);	
					
					
					collider.enabled = false;
					
					
				}
				
				
			}else{
				Debug.Log("hurrrl");
				actionRepeatCount++;
				actionRepeatCurrent = 0;
				
				StartCoroutine("Hurl");
				collider.enabled = true;
			}
		}
		
		
			
		
		}
		
	}
	/// <summary>
	/// Stops firing after 1 s, freezes the enemy and plays the effects, then instantiates four
	/// copies of this object spaced 0.4, 0.4, 0.4 and 0.2 s apart. Each copy is passed through
	/// setLots with this path point and this script as parent. Afterwards it restores Speed,
	/// re-enables the collider and restarts FireWeapon.
	/// </summary>
	IEnumerator MirrorImage() {
		
		PlayerScript.waitImMirroring = true;
		OldSpeed =  Speed;
		Flash.color = new Color(1.0f,1.0f,1.0f,0f);
		GunFlash.sharedMaterial = Flash;
		
		
		yield return new WaitForSeconds(1.0f);
		StopCoroutine("FireWeapon");
		Flash.color = new Color(1.0f,1.0f,1.0f,0f);
		
		myTransform.collider.enabled = false;
		GunFlash.sharedMaterial = Flash;
		Speed = 0;
		
		
		myTransform.animation.Play("crazyAnim");
		Poz.Play();
		
		yield return new WaitForSeconds(1.0f);
		
		imageNumber=4;
		
		
		yield return new WaitForSeconds(0.4f);
		
		Poz.Stop();
		
		
		Speed =  OldSpeed*47 ;
		

	// Instantiate copies the whole object as it is at this moment, and setLots then resets the
	// copy's speed and state.
	GameObject help = Instantiate(myTransform.gameObject) as GameObject;
		
		if(help!=null){
			help.GetComponent<DoplerScript>().setLots(currentPoint,true,skripta);
		}
		
		
		yield return new WaitForSeconds(0.4f);
		
		 help = Instantiate(myTransform.gameObject) as GameObject;
		
		if(help!=null){
			help.GetComponent<DoplerScript>().setLots(currentPoint,true,skripta);
		}
		
		yield return new WaitForSeconds(0.4f);
		
		
		
		 help = Instantiate(myTransform.gameObject) as GameObject;
		
		if(help!=null){
			help.GetComponent<DoplerScript>().setLots(currentPoint,true,skripta);
		}
		
			yield return new WaitForSeconds(0.2f);
		
		help = Instantiate(myTransform.gameObject) as GameObject;
		
		if(help!=null){
			help.GetComponent<DoplerScript>().setLots(currentPoint,true,skripta);
		}
		
		
		yield return new WaitForSeconds(0.2f);
		Poz2.Play();
		
		
		
		
		animation.Stop();
		animation.Play("DopplerSpawn");
		
		
		Speed = OldSpeed;
	
		
				yield return new WaitForSeconds(0.7f);
		
		myTransform.collider.enabled = true;
		

// The int overload excludes the maximum, so the wait is 1, 2 or 3 s.
yield return new WaitForSeconds(Random.Range(1, 4 ));

		PlayerScript.waitImMirroring = false;
		StartCoroutine("FireWeapon");
		yield return new WaitForSeconds(Random.Range(1, 4 ));
	
	}
	
	
	/// <summary>
	/// Every 4.2 to 7.2 s it resets Speed to the level base. Unless the enemy is stunned or frozen,
	/// it then fires the same three-shot flash burst as Bite. A skipped burst still resets the
	/// speed.
	/// </summary>
	IEnumerator FireWeapon() {
		
		
		while(true)
		{
			
			yield return new WaitForSeconds(Random.Range(4f,7f));
			
			yield return new WaitForSeconds(0.2f);
			
			Speed = Mathf.Clamp(2.1f + ( LevelManager.Level / 25f ),0,5);
			
			
			
			if(!stunned && !freezed){
				GunFlash.enabled = true;
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0.1f);
				GunFlash.sharedMaterial = Flash;
				
				
				yield return new WaitForSeconds(0.05f);
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.03f);
				weap.particleEmitter.Emit(1);
					
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				
				
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
				GunFlash.sharedMaterial = Flash;
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.03f);
				
				weap.particleEmitter.Emit(1);
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				
				
				
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
				GunFlash.sharedMaterial = Flash;
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.9f);
				GunFlash.sharedMaterial = Flash;
				yield return new WaitForSeconds(0.03f);
				
				weap.particleEmitter.Emit(1);
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0.6f);
				GunFlash.sharedMaterial = Flash;
				
				
				yield return new WaitForSeconds(0.05f);
				Flash.color = new Color(1.0f,1.0f,1.0f,0.3f);
				GunFlash.sharedMaterial = Flash;
				
				yield return new WaitForSeconds(0.05f);
				
				Flash.color = new Color(1.0f,1.0f,1.0f,0f);
				GunFlash.sharedMaterial = Flash;
				GunFlash.enabled = false;
				
			}
		}
		
		
	}
	
	
	void OnBecameVisible(){
		if(!Colission)
		{
			Colission = true;
		}
	}
	
	/// <summary>
	/// Leaving the view also stops FireWeapon, and becoming visible doesn't restart it.
	/// </summary>
	void OnBecameInvisible(){
		if(Colission)
		{
			Colission = false;
			StopCoroutine("FireWeapon");
		}
	}
	
	/// <summary>
	/// Copies the segment's four points into floats and shifts each x by xMov (±0.5, set in
	/// SetVariables), so enemies sharing a path spread sideways.
	/// </summary>
	void SetPoints(){
		StartX = StartP.position.x + xMov;
		StartY = StartP.position.y;
		EndX = EndP.position.x + xMov;
		EndY = EndP.position.y ;
		ControlX = ControlP.position.x + xMov;
		ControlY = ControlP.position.y ;
		ControlX2 = ControlP2.position.x + xMov;
		ControlY2 = ControlP2.position.y ;
		calculateDistance ();
	}
	
	
	
	/// <summary>
	/// Each child of DefPath is one segment whose children 0 to 3 are start, control, control and
	/// end. An index at or past the child count wraps to 0; with 3 segments, currentPoint 3 loads
	/// segment 0. After loading, the index advances.
	/// </summary>
	void GetNewPoints(){
		
		if(DefPath != null){
			if(currentPoint == -1){
				StartP = DefPath.transform.GetChild(0).GetChild(0);
			}else{
				
				if(DefPath.transform.GetChildCount() <= currentPoint){
					currentPoint =0 ;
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
	/// Approximates the cubic Bezier length by sampling 21 points (t = 0, 0.05, ..., 1) and summing
	/// the 20 chords. With start (0,0), controls (1,0) and (2,0), and end (3,0), it returns 3.
	/// </summary>
	float  calculateDistance(){
		
		float t;
		int i,max ;
		float x;
		float y;
		float oldX = 0f;
		float oldY = 0f;
		float distance = 0f;
		
	        max = 20;
			
			
			for (i = 0; i <= max; ++i){
            t = i / (float)max;
            x =
            	Mathf.Pow(1 - t, 3) * StartX +
            	3 * Mathf.Pow(1 - t, 2) * t * ControlX +
            	3 * (1 - t) * Mathf.Pow(t, 2) * ControlX2 +
            	Mathf.Pow(t, 3) * EndX;
            y =
            	Mathf.Pow(1 - t, 3) * StartY +
            	3 * Mathf.Pow(1 - t, 2) * t * ControlY +
            	3 * (1 - t) * Mathf.Pow(t, 2) * ControlY2 +
            	Mathf.Pow(t, 3) * EndY;

            if (i > 0)
            {
                float dx = x-oldX;
                float dy = y-oldY;
                distance += Mathf.Sqrt(dx*dx + dy*dy);
            }
            oldX = x;
            oldY = y;
       
			}
			return distance;
			
		
	}
	
	/// <summary>
	/// GetNewPoints reads DefPath, so set the path before it runs.
	/// </summary>
	void SetPath( GameObject path ) {
		DefPath = path;
	}
	
}
