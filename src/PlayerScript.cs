/*
 * Runs the player's turret for a level: it loads stats, builds the projectile emitters, fires on a
 * timer, turns toward the player's input, and tracks life, mana and the kill combo. Static fields
 * hold stats that carry between scenes and that other scripts read. Reset and setInvertory rebuild
 * them, and the Get* getters add the equipped upgrade's bonus to each base stat. Awake seeds stats
 * and life, and Start picks regen tiers, textures and sounds, builds Number emitters and then sets
 * turrentsInitialized, which releases the FireGun coroutine. Update steers mana toward the pending
 * targets newmana and newmana2 and sets WeaponOn and the turret angle from a MOGA controller, the
 * T key or touches. OnParticleCollision and Hit lower life and reset the combo, and AddPoints
 * grows it.
 */
using UnityEngine;
using System.Collections;
public class PlayerScript : MonoBehaviour
{
	public static int rate = -5;
	public static int rate2 = -5;
	
	public static bool waitImMirroring=false;
	
	
	public static int movFingerID = -112;
	/// <summary>
	/// Base gun count. Start caps it at 8 and adds the equipped upgrade's GunNum to get Number; for
	/// example, 12 guns with GunNum 4 gives 12 emitters.
	/// </summary>
	public static int gunNumber = 1;
	public static float scaterPercent = 1;
	
	/// <summary>
	/// Base damage. getDmg adds the upgrade's Damage to it, and Start sizes particles as 0.3 +
	/// (damage − 18)/200, clamped to 0..1, so 50 gives 0.46.
	/// </summary>
	public static int playerDamage = 18;
	/// <summary>
	/// Shots per second before the upgrade bonus. It also sets the turret animation speed
	/// (fireRate/4) and the particle speed (15 + 2·fireRate).
	/// </summary>
	public static float fireRate = 2;
	public static int playerSpeed = 100;
	
	public static float fireDmg=1,fireDur=5;
	public static float iceDmg=60,iceDur=3;
	public static float ScrambleDmg=1.5f,ScrambleDur=10;
	/// <summary>
	/// While this is true, FireGun keeps its timer running but emits nothing.
	/// </summary>
	public static bool ActiveSupperPower = false;
	
	/// <summary>
	/// Caps mana and picks the mana regen tier in Start. Below 120 no tier applies and manaregen
	/// stays 0.
	/// </summary>
	public static float MaxMana = 100;
	/// <summary>
	/// Life cap. Each full 100 above 110 adds another health generator and 0.2 regen, up to five.
	/// </summary>
	public static float MaxHP = 100;
	public static float cloneDuration = 5;
	public static float cloneDmg = 49;
	public static float chargedBlast=0.4f;
	/// <summary>
	/// Muzzle-flash renderers. A texture scale of zero hides them, and FireGun sets the scale back
	/// to one on each shot.
	/// </summary>
	Renderer fireanim,fireanim2;
	/// <summary>
	/// Combo multiplier. AddPoints raises it from the second kill in a row, and any hit sets it
	/// back to 1. maxmultiplier keeps the highest value reached, and Start does not clear it.
	/// </summary>
	public static int multiplier=1,maxmultiplier=1;
	
	/// <summary>
	/// Upgrades owned by the player. equipped indexes into it, and each bonus getter adds that
	/// entry's field when equipped &gt; -1.
	/// </summary>
	public static Upgrade[] Invertory;
	
	public static int ScatterLevel = 0;
	/// <summary>
	/// While true, both the Regen coroutine and Update's passive mana fill stop. Start clears it.
	/// </summary>
	public static bool Gameover = false;
	
	public float rotationSpd;
	public float movmentSpd;
	public GameObject projectileEmitter;
	public GameObject Explosion;
	public GameObject Enemy;
	public static bool Boss = false;
	private GameObject cameraPan;
	private float cameraSize;
	
	/// <summary>
	/// When true, the MoveTowardsAngle turning paths (MOGA stick, T key, direct touch) leave the
	/// rotation unchanged.
	/// </summary>
	public static bool DontMove = false;
	/// <summary>
	/// Current hit points. Awake sets them, Start sets them again outside StoryScene, hits lower
	/// them and Regen raises them.
	/// </summary>
	private float life;
	/// <summary>
	/// The value shown as mana. Update moves it toward newmana when spending and toward newmana2
	/// when gaining, 2 units per frame.
	/// </summary>
	private float mana;
	private bool combo1 = false;
	private float panFar;
	
	public static int money = 0;
	public static int energyPoints = 0;
	public static int gainedenergyPoints = 0;
	
	
	
	 /// <summary>
	 /// Screen pixels per world unit for the orthographic camera; 720 pixels over a size of 5 gives
	 /// 72.
	 /// </summary>
	 private float aspectRatio;
	
	private float movAngle;
	
	
	GameObject weap;
	
	/// <summary>
	/// Update does nothing until Start has finished building the emitters and finding objects.
	/// </summary>
	bool finishedStart = false;
	Transform myTransform;
	
	/// <summary>
	/// Muzzle-flash frames, loaded in Start by upgrade kind. aTrans, taken from Cube7's material,
	/// is the blank frame shown between sequences.
	/// </summary>
	public Texture a11,a12,a13,a14,a15,a16,aTrans;
	
	public static int loadedSave=0;
	public static int enemysKilled = 0,enemysInaRow=0,maxenemysInaRow = 0;
	

	public static bool splashDmg=false;
	
	
	public static float plscale = 1;
	
	
	public static float criticalChance = 0;
	public static float stunChance = 0;
	
	/// <summary>
	/// True while the second gun exists. FireGun then also emits from "turet(Clone)" and animates
	/// fireanim2.
	/// </summary>
	public static bool clone = false;
	/// <summary>
	/// When true, Start builds no emitters and every smoothed turn is skipped.
	/// </summary>
	public bool cloneMov = false;
	
	public static int gainedPoints=0;
	
	/// <summary>
	/// Number of emitters Start creates under the first child. FireGun emits from that many
	/// children, so the two counts must agree.
	/// </summary>
	public static int Number;
	
	/// <summary>
	/// Spend target: reduceMana lowers it, and Update walks mana down until mana is within 5 of it.
	/// newmana2 is the gain target that AddMana raises.
	/// </summary>
	private float newmana;
	private float newmana2;
	private bool isStoping;
	public bool WeaponOn;
	private GameObject shootingSound;
	private GameObject ComboSound;
	private GameObject enemiesHitPlanetSound;
	/// <summary>
	/// Percent of MaxHP that Regen restores each second, at 0.2 per health generator.
	/// </summary>
	private float regen;
	/// <summary>
	/// Extra mana fill. Passive fill is (1 + 2·manaregen) per second, so 0.6 gives 2.2 per second.
	/// </summary>
	private float manaregen;
	private Renderer Shield;
	public GameObject generator;
	public GameObject turret;
	private Joystick joystickNov;
	private Moga_ControllerManager mControllerManager;
	private GameObject sndGun;
	/// <summary>
	/// FireGun polls this each frame and starts firing only after Start sets it.
	/// </summary>
	private bool turrentsInitialized;
	
	
	private void Awake()
	{
		// mControllerManager stays null when the manager object is missing. Update reads its
		// buttons only while Moga_Input.isConnected.
		if(GameObject.Find("MogaControllerManager(Clone)")!=null)
		{
			mControllerManager=GameObject.Find("MogaControllerManager(Clone)").GetComponent<Moga_ControllerManager>();
		}
		
		if(Application.loadedLevelName == "StoryScene")
		{
			// Fixed loadout for StoryScene. Later assignments win, so cloneDmg ends at 120 and
			// chargedBlast at 0.
			playerDamage = 50;
			gunNumber = 3;
			fireRate =  5;
			playerSpeed = 10;
			
			iceDmg=2f;
			cloneDmg= 2;
			iceDur=4;
			chargedBlast = 0.52f;
			
			cloneDmg= 120;
			cloneDuration=5;
		
			criticalChance = 0;
			stunChance = 0;
			MaxHP = 500;
			life = 500;
			equipped = 0;
			chargedBlast = 0f;
			MaxMana = 600;
			money = 0;
			energyPoints = 0;
			scaterPercent = 0.5f;
		
			LevelManager.Level = -10;
			// Builds the same seven-entry inventory as Reset, so equipped 0 points at
			// turretsDefault.
			Invertory = new Upgrade[7];
			Invertory[0] = new Upgrade("turretsDefault", 0, 0, 0, 0, 0, 0, 0, true);
		
			Invertory[1] = new Upgrade("turretsSpeed0", 0, 0, 0, 0, 0, 0.4f, 0, false);
			Invertory[2] = new Upgrade("turretsSpeed1", 0, 0, 0, 0, 2, 1.2f, 0, false);
			Invertory[3] = new Upgrade("turretsSpeed2", 0, 0, 0, 0, 4, 2f, 0, false);
		
			Invertory[4] = new Upgrade("turretsDamage0", 12, 0, 0, 0, 0, 0, 0, false);
			Invertory[5] = new Upgrade("turretsDamage1", 32, 0, 4, 0, 0, 0, 0, false);
			Invertory[6] = new Upgrade("turretsDamage2", 48, 0, 6, 0, 0, 0, 0, false);
		}
		
		else
		{
		
			// Reads Invertory[equipped], so outside StoryScene an inventory must already exist
			// from Reset or setInvertory.
			if(equipped > -1)
				life = MaxHP  + Invertory[equipped].Health;
			else life = MaxHP;
			
			DontMove=false;
			ActiveSupperPower=false;
		}
		projectileEmitter.transform.position=Vector3.zero;
		
		// These checks are separate ifs, so a name matching several words takes the last one.
		// Because sharedMaterial is used, the texture also reaches every emitter Start clones from
		// this prefab.
		if(Invertory[equipped].Name.Contains("Speed"))
		{
			projectileEmitter.renderer.sharedMaterial.mainTexture=Resources.Load("projectileParticleSpeed") as Texture;
		}
		if(Invertory[equipped].Name.Contains("Damage"))
		{
			projectileEmitter.renderer.sharedMaterial.mainTexture=Resources.Load("projectileParticleDamage") as Texture;
		}
		if(Invertory[equipped].Name.Contains("Default"))
		{
			projectileEmitter.renderer.sharedMaterial.mainTexture=Resources.Load("projectileParticleDefault") as Texture;
		}
		
		if(Application.loadedLevelName == "StoryScene")
		{
			projectileEmitter.renderer.sharedMaterial.mainTexture=Resources.Load("projectileParticleDamage") as Texture;
		}
		
		myTransform = transform;
		gainedenergyPoints=0;
	}
	
	public static int equipped = 0;
	
	
	/// <summary>
	/// Grows the inventory by one and copies every entry, then the new one, through Upgrade's copy
	/// constructor. Seven entries become eight, with the new one at index 7. An empty array becomes
	/// a one-entry array, and a null Invertory throws on Length.
	/// </summary>
	public static void AddToInvertory(Upgrade nov)
	{
		int dolzina=Invertory.Length;
		if(dolzina==0)
		{
			Invertory = new Upgrade[1];
			Invertory[0]=new Upgrade(nov);
		}
		else
		{
			Upgrade[] cont = new Upgrade[dolzina+1];
			for(int i=0;i<dolzina;i++)
			{
				cont[i]=new Upgrade(Invertory[i]);
			}
			
			cont[dolzina]=new Upgrade(nov);
			
			
			Invertory = new Upgrade[dolzina+1];
			for(int i=0;i<=dolzina;i++)
			{
				Invertory[i]=new Upgrade(cont[i]);
			}
			dolzina = Invertory.Length;
		}
	}
	

	
	/// <summary>
	/// The upgrade damage is truncated to int before it is added: 18 plus 32.0 gives 50.
	/// </summary>
	public static int getDmg()
	{
		if(equipped>-1)return  playerDamage + (int)Invertory[equipped].Damage;
		else return playerDamage;
	}
	
	public static void incGun()
	{
		gunNumber++;
	}

	public static void incDmg()
	{
		playerDamage++;
	}
	
	public static void incBSpd()
	{
		fireRate++;
	}
		
	public static void incPlSpd()
	{
		playerSpeed += 10;
	}

	/// <summary>
	/// Flips the flag instead of setting it, so two calls restore the starting state.
	/// </summary>
	public static void isSplash()
	{
		splashDmg = !splashDmg;
	}
	
	

	/// <summary>
	/// Restores new-run defaults. These are not the field initializers: iceDur becomes 0,
	/// cloneDuration 4.5 and cloneDmg 99. Score counters such as gainedPoints and enemysKilled are
	/// left as they are.
	/// </summary>
	public static void Reset()
	{
			
		playerSpeed = 100;
		fireRate = 2;
		gunNumber = 1;
		playerDamage = 18;
		money = 0;
		ScatterLevel = 0;
		
		MaxHP = 100;
		
		MaxMana = 100;
		iceDmg=60;
		iceDur=0;
		criticalChance = 0;
		stunChance = 0;
		cloneDuration = 4.5f;
			cloneDmg= 99;
		chargedBlast = 0.4f;
		scaterPercent = 1;
		energyPoints = 0;
		LevelManager.Level = 1;
		equipped = 0;
		
		Invertory = new Upgrade[7];
			Invertory[0] = new Upgrade("turretsDefault", 0, 0, 0, 0, 0, 0, 0, true);
		
			Invertory[1] = new Upgrade("turretsSpeed0", 0, 0, 0, 0, 0, 0.4f, 0, false);
			Invertory[2] = new Upgrade("turretsSpeed1", 0, 0, 0, 0, 2, 1.2f, 0, false);
			Invertory[3] = new Upgrade("turretsSpeed2", 0, 0, 0, 0, 4, 2f, 0, false);
		
			Invertory[4] = new Upgrade("turretsDamage0", 12, 0, 0, 0, 0, 0, 0, false);
			Invertory[5] = new Upgrade("turretsDamage1", 32, 0, 4, 0, 0, 0, 0, false);
			Invertory[6] = new Upgrade("turretsDamage2", 48, 0, 6, 0, 0, 0, 0, false);
	}
	
	public float GetLife()
	{
		return life;
	}
	
	/// <summary>
	/// Sets only the gain target, capped at MaxMana + 2, and Update then climbs mana 2 per frame.
	/// With mana 40 and man 20 the target is 60, and mana steps 42, 44 … 60 and stops.
	/// </summary>
	public void AddMana(int man)
	{
		if(mana + man > MaxMana)
		{
			newmana2 = MaxMana + 2;
		}
		else
		{
			newmana2 = mana + man;
		}
	}
	
	/// <summary>
	/// Sets life without any clamp.
	/// </summary>
	public void SetLife(int val)
	{
		life = val;
	}
	
	public int GetPoints()
	{
			return money;
	}
	
	/// <summary>
	/// Each getter returns the base chance or rate plus the equipped upgrade's matching field, or
	/// the base alone when equipped is -1.
	/// </summary>
	public static float GetStun()
	{
			if(equipped > -1) return stunChance + Invertory[equipped].Stun;
			else return stunChance;
	}
	public static float GetCritical()
	{
			if(equipped > -1) return criticalChance + Invertory[equipped].Critical;
			else return criticalChance;
	}
	public static float GetFireRate()
	{
			if(equipped > -1) return fireRate + Invertory[equipped].FireRate;
			else return fireRate;
	}
	
	public static float GetScater()
	{
			if(equipped > -1) return scaterPercent + Invertory[equipped].Scater;
			else return scaterPercent;
	}
	
	public void SetPoints(int val)
	{
		money = val;
	}
	
	
	/// <summary>
	/// Lowers only the target, and repeated calls add up. Update then moves mana down over the
	/// following frames.
	/// </summary>
	public void reduceMana(float val)
	{
		newmana = newmana - val;
	}
	
	

	
	public int getBonus()
	{
		return multiplier;
	}

	
	/// <summary>
	/// Returns where mana is heading during a spend: mana 80 with newmana 50 gives 50, and when not
	/// spending it gives mana.
	/// </summary>
	public float GetMana2()
	{
		if(newmana>mana)return mana;
		return newmana;
	}
	public float GetMana()
	{
		return mana;
	}
	
	// Use this for initialization
	void Start () 
	{
		
		// Clears run state that static fields keep across scene loads, so a new level starts with
		// no clone, no combo and firing allowed.
		DontMove=false;
		ActiveSupperPower=false;
		clone = false;
		multiplier=1;
		enemysInaRow=0;
		enemysKilled=0;
		
		Application.targetFrameRate = 35;
		
		manaregen=0;
		
		// Cached once here because FireShield and the hit handlers play them often.
		ComboSound=GameObject.Find("ComboSound");
		enemiesHitPlanetSound=GameObject.Find("enemiesHitPlanetSound");
		
		
		if(BeginScript.musicOn)
		{
			GameObject.Find("MusicBasic").audio.Play ();
			GameObject.Find("MusicBoss").audio.Play ();
			GameObject.Find("MusicRegular").audio.Play ();
		}
		int genNum=(int)Mathf.Clamp(MaxMana/200,0,5);
		
		
		
		GameObject.Find("MenuSound").audio.Stop();
		
		// Picks a mana regen tier from MaxMana and turns on and spaces the matching generator
		// models. For example, 600 falls in the ≥520 tier: manaregen 0.6 and three generators.
		// StoryScene gets the regen but the models are left alone.
		if(MaxMana >= 120)
		{
			if(MaxMana>=920)
			{
				manaregen = 1f;
				
				if(Application.loadedLevelName != "StoryScene")
				{
					
					GameObject.Find("energyGenerator1").transform.eulerAngles = new Vector3(0,180,180);
					GameObject.Find("energyGenerator1").renderer.enabled = true;
					
					GameObject.Find("energyGenerator2").transform.eulerAngles = new Vector3(0,180,252);
					GameObject.Find("energyGenerator2").renderer.enabled = true;
					
					GameObject.Find("energyGenerator3").transform.eulerAngles = new Vector3(0,180,324);
					GameObject.Find("energyGenerator3").renderer.enabled = true;
					
					GameObject.Find("energyGenerator4").transform.eulerAngles = new Vector3(0,180,108);
					GameObject.Find("energyGenerator4").renderer.enabled = true;

					GameObject.Find("energyGenerator5").transform.eulerAngles = new Vector3(0,180,36);
					GameObject.Find("energyGenerator5").renderer.enabled = true;

					
				}
				
			}
			else if(MaxMana>=720)
			{
				manaregen = 0.8f;
				
				if(Application.loadedLevelName != "StoryScene")
				{
					GameObject.Find("energyGenerator1").transform.eulerAngles = new Vector3(0,180,135);
					GameObject.Find("energyGenerator1").renderer.enabled = true;
					
					GameObject.Find("energyGenerator2").transform.eulerAngles = new Vector3(0,180,45);
					GameObject.Find("energyGenerator2").renderer.enabled = true;
					
					GameObject.Find("energyGenerator3").transform.eulerAngles = new Vector3(0,180,-45);
					GameObject.Find("energyGenerator3").renderer.enabled = true;
					
					GameObject.Find("energyGenerator4").transform.eulerAngles = new Vector3(0,180,-135);
					GameObject.Find("energyGenerator4").renderer.enabled = true;

					
					GameObject.Find("energyGenerator5").renderer.enabled = false;
				}
			}
			else if(MaxMana >= 520)
			{
				manaregen = 0.6f;
				
				if(Application.loadedLevelName != "StoryScene")
				{
					GameObject.Find("energyGenerator1").transform.eulerAngles = new Vector3(0,180,180);
					GameObject.Find("energyGenerator1").renderer.enabled = true;
					
					GameObject.Find("energyGenerator2").transform.eulerAngles = new Vector3(0,180,45);
					GameObject.Find("energyGenerator2").renderer.enabled = true;
					
					GameObject.Find("energyGenerator3").transform.eulerAngles = new Vector3(0,180,-45);
					GameObject.Find("energyGenerator3").renderer.enabled = true;
					
					GameObject.Find("energyGenerator4").renderer.enabled = false;
					GameObject.Find("energyGenerator5").renderer.enabled = false;
				}
			}
			else if(MaxMana>=320)
			{
				manaregen = 0.4f;
				
				if(Application.loadedLevelName != "StoryScene")
				{
					GameObject.Find("energyGenerator1").renderer.enabled = true;
					
					GameObject.Find("energyGenerator2").transform.eulerAngles = new Vector3(0,180,180);
					GameObject.Find("energyGenerator2").renderer.enabled = true;
					
					GameObject.Find("energyGenerator3").renderer.enabled = false;
					GameObject.Find("energyGenerator4").renderer.enabled = false;
					GameObject.Find("energyGenerator5").renderer.enabled = false;
				}
			}
			else
			{
				manaregen = 0.2f;
				if(Application.loadedLevelName != "StoryScene")
				{
					GameObject.Find("energyGenerator1").renderer.enabled = true;
					GameObject.Find("energyGenerator2").renderer.enabled = false;
					GameObject.Find("energyGenerator3").renderer.enabled = false;
					GameObject.Find("energyGenerator4").renderer.enabled = false;
					GameObject.Find("energyGenerator5").renderer.enabled = false;
				}
			}
			
		}
		
		Gameover = false;
		Vector3 screenPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height,14));
		fireanim = GameObject.Find("fireAnim").transform.renderer;
		// Starts with the flash hidden until the first shot.
		fireanim.material.mainTextureScale = Vector2.zero;
		
		fireanim2 = GameObject.Find("fireAnim2").transform.renderer;
		fireanim2.material.mainTextureScale = Vector2.zero;
		
		
		Shield = GameObject.Find("PlanetShield").transform.renderer;
		
		// The turret body uses the upgrade name, and its two gun children use that name plus
		// "Gun". StoryScene always uses the turretsDamage1 set.
		if(Application.loadedLevelName=="StoryScene")
		{
			turret.GetComponent<MeshRenderer>().material.mainTexture=Resources.Load("turrets/"+"turretsDamage1") as Texture;
			turret.transform.GetChild(0).renderer.material.mainTexture = Resources.Load("turrets/"+"turretsDamage1Gun") as Texture;
			turret.transform.GetChild(1).renderer.material.mainTexture = Resources.Load("turrets/"+"turretsDamage1Gun") as Texture;
		}
		
		else if(equipped>-1)
		{
			turret.GetComponent<MeshRenderer>().material.mainTexture=Resources.Load("turrets/"+Invertory[equipped].Name) as Texture;
			turret.transform.GetChild(0).renderer.material.mainTexture = Resources.Load("turrets/"+Invertory[equipped].Name+"Gun") as Texture;
			turret.transform.GetChild(1).renderer.material.mainTexture = Resources.Load("turrets/"+Invertory[equipped].Name+"Gun") as Texture;
		}
		else{
			turret.GetComponent<MeshRenderer>().material.mainTexture=Resources.Load("turrets/"+"turretsDefault") as Texture;
			turret.transform.GetChild(0).renderer.material.mainTexture = Resources.Load("turrets/"+"turretsDefaultGun") as Texture;
			turret.transform.GetChild(1).renderer.material.mainTexture = Resources.Load("turrets/"+"turretsDefaultGun") as Texture;
		}
		
		
		GameObject WhatToRot=GameObject.Find("WhatToRot");
		
		int spacing=0;
		GameObject testa;
		
		// Health generators count floor((MaxHP−110)/100)+1, capped at 5, spaced 360/count degrees
		// apart. For MaxHP 320 that is 3 generators 120° apart and regen 0.6. At 510 and above
		// there are 5 at 72°.
		if(MaxHP - 110 >=0)
		{
		
		
			if((MaxHP - 110)/100<4)
			{
				spacing=360/(((int)((MaxHP - 110)/100))+1);
			}
			else
			{
				spacing=72;
			}
		
			regen=0f;
			if((int)(MaxHP -110)>=0)
			{
				for(int genz=0;genz<=(int)((MaxHP - 110)/100) && genz<5;genz++)
				{

				// In StoryScene no models are made, but regen still adds up: MaxHP 500 gives 0.8.
				if(	Application.loadedLevelName != "StoryScene")
				{
					testa=Instantiate(WhatToRot) as GameObject;
					testa.transform.position=generator.transform.position;
					testa.transform.Rotate(0,0,spacing*genz);
					testa.transform.parent = generator.transform;
				}
					regen+=0.2f;
				}
			}	
		}
		
		
		// The checks run in the order Damage, then Speed, then the third sound as fallback.
		if(Invertory[equipped].Name.Contains("Damage"))
		{
			shootingSound=GameObject.Find("shooting2Sound");
		}
		else if(Invertory[equipped].Name.Contains("Speed"))
		{
			shootingSound=GameObject.Find("shootingSound");
		}
		
		else
		{
			shootingSound=GameObject.Find("shooting3Sound");
		}
		
		if(Application.loadedLevelName=="StoryScene")
			shootingSound=GameObject.Find("shooting2Sound");
		
		// Started after regen is known. Its first heal comes one second later.
		StartCoroutine("Regen");
		// Chooses the flash frame set by upgrade kind, so "turretsSpeed1" loads
		// "muzzleFlash/turretMuzzleSpeedFlash01" through 06.
		string Ustr="Default";
		if(Invertory[equipped].Name.Contains("Speed"))Ustr="Speed";
		if(Invertory[equipped].Name.Contains("Damage"))Ustr="Damage";
		if(Application.loadedLevelName=="StoryScene")Ustr="Damage";
		a11=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash01") as Texture;
		a12=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash02") as Texture;
		a13=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash03") as Texture;
		a14=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash04") as Texture;
		a15=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash05") as Texture;
		a16=Resources.Load("muzzleFlash/turretMuzzle"+Ustr+"Flash06") as Texture;
		aTrans = GameObject.Find("Cube7").renderer.material.mainTexture;
		
		Input.multiTouchEnabled=true;
		
		plscale = transform.localScale.y+0.5f;
		
		
		cameraPan=GameObject.Find("Main Camera");
		cameraSize=cameraPan.camera.orthographicSize;
		aspectRatio=Screen.height/(cameraSize*2f);
		// Sets life again with the same formula as Awake, so Start's value is the one that counts
		// outside StoryScene.
		if(Application.loadedLevelName != "StoryScene")
		{
			if(equipped>-1)
			{
				life = MaxHP + Invertory[equipped].Health;
			}
			else
			{
				life = MaxHP;
			}
		}
		panFar=(cameraSize*1f/16f);
		
		// Mana starts full. newmana above MaxMana keeps the spend branch idle, and newmana2 at 0
		// keeps the gain branch idle.
		mana=MaxMana;
		newmana=MaxMana+1;
		newmana2=0;
		
		
		// Hides the shield until FireShield ramps its alpha.
		Shield.sharedMaterial.color=new Color(Shield.sharedMaterial.color.r,Shield.sharedMaterial.color.g,Shield.sharedMaterial.color.b,0);
		
		ActiveSupperPower=false;
		
		// Runs to its first yield now and waits on turrentsInitialized, which is set only after
		// the emitters below exist.
		StartCoroutine(FireGun());
		joystickNov = GameObject.Find("Single Joystick").GetComponent<Joystick>();
		
		GameObject.Find("Single Joystick").GetComponent<GUITexture>().enabled = false;
		GameObject.Find("joypad_Base").transform.GetChild(0).renderer.enabled = false;
		
		// At 0 or below the joystick is disabled. At 1 it is placed at 15% of the screen width and
		// height.
		if(BeginScript.JoyPosition <= 0)
		{
			joystickNov.Disable();
		}
		
		if(BeginScript.JoyPosition == 1)
		{
			GameObject.Find("Single Joystick").GetComponent<Joystick>().EnableL(new Vector3(Screen.width*0.15f,Screen.height*0.15f, 1));
			GameObject.Find("joypad_Base").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.15f,Screen.height*0.15f, 1));
		}
		
		if(equipped>-1)
			Number =( (gunNumber < 9)?gunNumber:8)+Invertory[equipped].GunNum;
		else
			Number =( (gunNumber < 9)?gunNumber:8);
		// Sets the start angle so the fan of guns, 5° apart, is centred. Even counts start at
		// −2.5·(N−1), so 4 guns give −7.5, −2.5, 2.5, 7.5. Odd counts start at −5·(N/2) with
		// integer division, so 3 guns give −5, 0, 5.
		float myangle=0;
		
		if(Number == 1)myangle = 0;
		if(Number == 2)myangle = -2.5f;
		else if(Number%2==0) myangle = -2.5f*(Number-1);
		else myangle = -5*(Number/2);
		for(int i=0;i<Number;i++)
		{
			// With cloneMov set, no emitter is made, but myangle still moves on.
			if(!cloneMov)
			{
				weap = Instantiate(projectileEmitter) as GameObject;
				weap.transform.position=myTransform.GetChild(0).position;
				weap.transform.parent = transform.GetChild(0);
				
				
				weap.transform.Rotate(new Vector3(0f,0f,-myangle),Space.Self);
				// Emission is set equal to fireRate, but emit is turned off, so particles appear
				// only from FireGun's Emit(1) calls.
				weap.particleEmitter.minEmission=fireRate;
				weap.particleEmitter.maxEmission=fireRate;
				
				weap.particleEmitter.minSize=Mathf.Clamp(0.3f+(playerDamage-18)/200f,0f,1f);
				weap.particleEmitter.maxSize=Mathf.Clamp(0.3f+(playerDamage-18)/200f,0f,1f);
				
				// Particle speed along local up, for example 19 when fireRate is 2.
				weap.particleEmitter.localVelocity=new Vector3(0,(15+fireRate*2),0);
				weap.particleEmitter.emit=false;
			}
			myangle+=5;
		}
		
		turrentsInitialized = true;
		
		finishedStart = true;
	}
	
	/// <summary>
	/// Each second, unless paused or game over, it adds MaxHP·regen/100 (320 with 0.6 gives 1.92),
	/// capped at MaxHP plus the upgrade's Health.
	/// </summary>
	IEnumerator Regen()
	{
		
		while(true)
		{
			yield return new WaitForSeconds(1f);
			if(!LevelManager.paused && !Gameover)
			life = Mathf.Clamp(life + ((MaxHP*regen)/100f),0,MaxHP + ((equipped>-1)?Invertory[equipped].Health:0));
		}
		
	}
	
	
	/// <summary>
	/// Splits on '#' and drops the last piece, because saveInvertory ends each entry with '#'.
	/// "a#b#" gives two entries, and an empty string gives an empty inventory.
	/// </summary>
	public static void setInvertory(string inv)
	{
		string[] strings=inv.Split(new char[]{'#'});
		Invertory = new Upgrade[strings.Length-1];
		for(int i=0;i<strings.Length-1;i++)
		{
			Invertory[i]=new Upgrade();
			Invertory[i].parseString(strings[i]);
		}
	}
	
	/// <summary>
	/// Each entry's toString is followed by '#', the format setInvertory parses back.
	/// </summary>
	public static string saveInvertory()
	{
		string back = string.Empty;
		int len=Invertory.Length;
		for(int i=0;i<len;i++)
		{
			back += Invertory[i].toString()+"#";
		}
		
		
		return back;
	}
	
	/// <summary>
	/// Tests a strict rectangle with tolerance as half-width and half-height. A centre at (100,50)
	/// with a tolerance of (50,50) accepts x strictly between 50 and 150. Callers pass touch screen
	/// coordinates to keep three button zones out of aiming.
	/// </summary>
	bool isInside(Vector2 pos, Vector3 pos2, Vector2 tolerance)
	{
		float touchX = pos.x;
		float touchY = pos.y;
		if (pos2.x - tolerance.x < touchX 
		    && touchX < pos2.x + tolerance.x 
		    && pos2.y + tolerance.y > touchY 
		    && touchY > pos2.y - tolerance.y)
		{
		    return true; // bingo!
		}
		return false;
	}
	
	/// <summary>
	/// Copies the gun child with its emitters, turns the copy 180° from the current facing and
	/// moves it 0.89 along its own up from the origin. Instantiate names it "turet(Clone)", which
	/// is the name FireGun looks up. DestroyClone removes it after cloneDuration.
	/// </summary>
	void SecondGun()
	{
		fireanim2.enabled = true;
		GameObject.Find("gun2").renderer.enabled = true;
		sndGun = Instantiate(myTransform.FindChild("turet").gameObject) as GameObject;
		sndGun.transform.parent = this.transform;
		sndGun.transform.rotation = Quaternion.Euler(0, 0, 180+transform.rotation.eulerAngles.z);
		sndGun.transform.position = new Vector3(0,0,0);
		sndGun.transform.Translate(new Vector3(0,0.89f,0),Space.Self);
		clone = true;
		
		StartCoroutine("DestroyClone");
	}
	
	IEnumerator DestroyClone()
	{
		yield return new WaitForSeconds(cloneDuration);
		
		clone = false;
		fireanim2.enabled = false;
		GameObject.Find("gun2").renderer.enabled = false;
		Destroy(sndGun);
		clone = false;
		fireanim2.enabled = false;
	}
	
	/// <summary>
	/// Plays the hit sound, then raises the shield alpha by 0.1 every 8 ms to at least 1 and lowers
	/// it to at most −0.2. Overlapping runs all change the same shared material alpha.
	/// </summary>
	IEnumerator FireShield()
	{
		if(BeginScript.soundOn)
			enemiesHitPlanetSound.audio.Play();
		
		yield return new WaitForSeconds(0.001f);
		Shield.sharedMaterial.color=new Color(Shield.sharedMaterial.color.r,Shield.sharedMaterial.color.g,Shield.sharedMaterial.color.b,0);
			for(;Shield.sharedMaterial.color.a<1f;)
			{
				yield return new WaitForSeconds(0.008f);
				Shield.sharedMaterial.color=new Color(Shield.sharedMaterial.color.r,Shield.sharedMaterial.color.g,Shield.sharedMaterial.color.b,Shield.sharedMaterial.color.a+0.1f);
			}
			for(;Shield.sharedMaterial.color.a>-0.2;)
			{
				yield return new WaitForSeconds(0.008f);
				Shield.sharedMaterial.color=new Color(Shield.sharedMaterial.color.r,Shield.sharedMaterial.color.g,Shield.sharedMaterial.color.b,Shield.sharedMaterial.color.a-0.1f);
			}
		
		yield return new WaitForSeconds(0.2f);

	}
	/// <summary>
	/// Alternates the flash sequences: odd shots show frames 1–3, even shots frames 4–6, and then
	/// the counter goes back to 0.
	/// </summary>
	int count = 0,count2=0;
	IEnumerator animateFire()
	{
		if(++count==1)
		{
			fireanim.material.mainTexture = aTrans;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a11;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a12;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a13;
			yield return new WaitForSeconds(0.02f);
			// Hides the flash mid-sequence. The next shot's FireGun pass shows it again.
			fireanim.material.mainTextureScale = Vector2.zero;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = aTrans;
		}
		else if(count==2)
		{
			count=0;
			fireanim.material.mainTexture = aTrans;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a14;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a15;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = a16;
			yield return new WaitForSeconds(0.02f);
			fireanim.material.mainTexture = aTrans;
		}
	}
	
	IEnumerator animateFire2()
	{
		if(++count2==1)
		{
			fireanim2.material.mainTexture = aTrans;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a11;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a12;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a13;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTextureScale = Vector2.zero;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = aTrans;
		}
		else if(count2==2)
		{
			count2=0;
			fireanim2.material.mainTexture = aTrans;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a14;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a15;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = a16;
			yield return new WaitForSeconds(0.02f);
			fireanim2.material.mainTexture = aTrans;
		}
	}
	
	
	
	IEnumerator FireGun()
	{
		while(!turrentsInitialized)
		{
			yield return null;
		}
		
		while(true)
		{
			// Without WeaponOn, or during a super power, only the wait below runs, so firing keeps
			// its timing.
			if(!ActiveSupperPower && WeaponOn)
			{
			
				fireanim2.material.mainTextureScale = Vector2.one;
				fireanim.material.mainTextureScale = Vector2.one;
				// fireRate 2 plays the turret animation at half speed.
				turret.animation["TurretAnim"].speed = fireRate/4f;
				turret.animation.Play("TurretAnim");
			if(BeginScript.soundOn)	shootingSound.audio.Play();
				
				StartCoroutine("animateFire");
				
				
				
				if(clone)
				{
					StartCoroutine("animateFire2");
				}
			
				// Emits from each of the Number emitters that Start made under "turet", the
				// equipped upgrade's GunNum included.
				for(int i=0;i<Number;i++)
				{
					myTransform.FindChild("turet").GetChild(i).particleEmitter.Emit(1);
					if(clone)
						myTransform.FindChild("turet(Clone)").GetChild(i).particleEmitter.Emit(1);
				}
			}
			// The upgrade's FireRate adds to the rate: fireRate 2 with FireRate 1.2 fires every
			// 1/3.2 s.
			if(equipped >-1)
				yield return new WaitForSeconds(1f/(fireRate+Invertory[equipped].FireRate));
			else yield return new WaitForSeconds(1f/(fireRate));
		}
	}
	
	void Update () 
	{
		if(finishedStart && !LevelManager.paused)
		{
			
			// Gain step: mana climbs 2 per frame up to newmana2. Once mana reaches it, newmana2
			// drops to mana − 5, so this branch idles until AddMana raises it again.
			if(mana<newmana2)
			{
				mana+=2;
			}
			else
			{
				newmana2=mana-5;
			}
			
			// Spend step, ignoring regen: from 100, reduceMana(30) turns newmana 101 into 71. Mana
			// then steps 98, 96 … 74, and newmana becomes 75 and follows mana + 1 from then on.
			if(newmana<MaxMana)
			{
				if(mana>=newmana+5)
				{
					mana-=2;
				}
				else
				{
					newmana=mana+1;
				}
			}
			
			
			// Passive fill. While no spend is pending, newmana follows mana + 1 so the spend
			// branch stays idle.
			if(mana<MaxMana && !Gameover)
			{
				if(newmana>mana)
				{
					mana+=(1f+2*manaregen)*Time.deltaTime;
					newmana=mana+1;
				}
				else
				{
					mana+=(1f+2*manaregen)*Time.deltaTime;
				}
			}
			
			generator.transform.Rotate(0,0,45*Time.deltaTime);
			
			
			if(Moga_Input.isConnected)
			{
				if(Moga_Input.GetKeyDown(mControllerManager.p1ButtonA))
				{
					WeaponOn = true;
				}
				if(Moga_Input.GetKeyUp(mControllerManager.p1ButtonA))
				{
					WeaponOn = false;
				}
				
				
				float horizontal=Moga_Input.GetAxis(mControllerManager.p1AxisHorizontal);
				float vertical  =-Moga_Input.GetAxis(mControllerManager.p1AxisVertical);
				
				if((horizontal!=0||vertical!=0))
				{
					// The stick angle is measured counterclockwise from right and shifted by −90°,
					// so up gives 0, right 270 and down 180. Turning is capped at 1500° per
					// second.
					float maAngle=Mathf.Atan2(vertical,horizontal)*Mathf.Rad2Deg;
					if(maAngle<0)maAngle+=360;
					if(maAngle>=90) maAngle-=90;
					else maAngle+=270;
					
					
						if(!cloneMov)
						{
							float movingZ1=Mathf.MoveTowardsAngle(myTransform.eulerAngles.z,maAngle,1500*Time.deltaTime);
							if(!DontMove)
								myTransform.eulerAngles=new Vector3(0,0,movingZ1);
						}
					
				}
				
			}
			
			if(Input.GetKey("t"))
			{
				WeaponOn=true;
				
				
				
				float maAngle;
				
				// Aims at the mouse's world point measured from the world origin.
				Vector3 dirAngle = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,2));
				
				
					maAngle=Mathf.Atan2(dirAngle.y,dirAngle.x)*Mathf.Rad2Deg;
				
				if(maAngle<0) maAngle+=360;
				if(maAngle>=90) maAngle-=90;
				else maAngle+=270;
					if(!cloneMov)
					{
						float movingZ1=Mathf.MoveTowardsAngle(myTransform.eulerAngles.z,maAngle,1500*Time.deltaTime);
						if(!DontMove)
							myTransform.eulerAngles=new Vector3(0,0,movingZ1);
					}
			}
				
			if(Input.GetKeyUp("t"))
			{
				WeaponOn = false;
			}
			
			if(Input.touchCount>0)
			{
				
				foreach(Touch touch in Input.touches)
				{
					
					if(touch.phase == TouchPhase.Began)
					{
						// Joystick mode: a new touch outside the three button zones moves the
						// joystick to that touch, shows it and starts firing.
						if(BeginScript.JoyPosition == 1 
						&& !isInside(touch.position , new Vector3(Screen.width*0.07f,Screen.height*0.25f, 1), new Vector2(50,50))
						&& !isInside(touch.position , new Vector3(Screen.width*0.16f,Screen.height*0.1f, 1), new Vector2(50,50))
						&& !isInside(touch.position , new Vector3(Screen.width*0.93f,Screen.height*0.1f, 1), new Vector2(50,50)))
						{
							
							GameObject.Find("Single Joystick").GetComponent<GUITexture>().enabled = true;
							GameObject.Find("joypad_Base").transform.GetChild(0).renderer.enabled = true;	
							
							WeaponOn = true;
							
							GameObject.Find("joypad_Base").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,10));
							GameObject.Find("Single Joystick").GetComponent<Joystick>().EnableL(touch.position);
						}
					}
					else if(touch.phase == TouchPhase.Ended)
					{
						if((BeginScript.JoyPosition == 1 ))
						{
							GameObject.Find("Single Joystick").GetComponent<GUITexture>().enabled = false;
							
							GameObject.Find("joypad_Base").transform.GetChild(0).renderer.enabled = false;	
						}
					}
					
					else if(!isInside(touch.position , new Vector3(Screen.width*0.07f,Screen.height*0.25f, 1), new Vector2(50,50))
					&& !isInside(touch.position , new Vector3(Screen.width*0.16f,Screen.height*0.1f, 1), new Vector2(50,50))
						&& !isInside(touch.position , new Vector3(Screen.width*0.93f,Screen.height*0.1f, 1), new Vector2(50,50)))
					{
					
					if(BeginScript.JoyPosition==0) WeaponOn = true;
					isStoping = false;
				
					Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,2));
				
				
					float angle; // Calculates the angle between touch position and space ship position
					
					bool cordinates=false;
					// With the joystick, cordinates stays false and the snap branch below is used.
					// Otherwise it becomes true, because the outer test has already ruled out this
					// zone.
					if(BeginScript.JoyPosition>0)
					{
						angle=Mathf.Atan2(joystickNov.position.y,joystickNov.position.x)*Mathf.Rad2Deg;
					}
					else
					{
						if(!isInside(touch.position,new Vector3(Screen.width*0.07f,Screen.height*0.25f, 1), new Vector2(50,50)))
						{
							cordinates=true;
						}
						
					
						// The camera's y position is added to the touch's world y before the angle
						// is taken.
						angle=Mathf.Atan2(position.y +cameraPan.transform.position.y,position.x)*Mathf.Rad2Deg;
					
					}
					
			
					if(cordinates)
					{
						
						if(angle<0) angle+=360;
						if(angle>=90) angle-=90;
						else angle+=270;
						
						if(!cloneMov)
						{
						float movingZ=Mathf.MoveTowardsAngle(myTransform.eulerAngles.z,angle,1500*Time.deltaTime);
						if(!DontMove)
							myTransform.eulerAngles=new Vector3(0,0,movingZ);
						}
					}
					else
					{
						// The stick snaps the turret to face where it is pushed, with no
						// smoothing, ignoring DontMove and cloneMov.
						myTransform.eulerAngles=new Vector3(0,0,angle-90f);
						
					}
				}
			}
			}
			else
			{
				// Without touches, firing stops unless the T key is held or a MOGA controller is
				// connected, which then owns WeaponOn through its A button.
				if(!Moga_Input.isConnected && !Input.GetKey("t"))
				{
					WeaponOn = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Each kill lengthens the streak. The multiplier starts rising on the second kill in a row:
	/// kill 1 leaves it at 1, and kill 2 makes it 2. In Survival mode 1, gainedPoints does not
	/// change.
	/// </summary>
	public void AddPoints(int x)
	{
		if(BeginScript.Survival != 1)
			gainedPoints+=x;
		
		enemysInaRow++;
		enemysKilled++;
		
		if(enemysInaRow>1)
		{
			multiplier++;
			
			if(Application.loadedLevelName != "StoryScene")
			{
				if(BeginScript.Survival != -1){
					
				// achievements[1] keeps the best multiplier. Because the multiplier rises by one
				// at a time, the 25, 100 and 500 announcements each fire once, as the record
				// passes them.
				if(BeginScript.achievements[1] < multiplier)
				{
					BeginScript.achievements[1] = multiplier;
					if(BeginScript.achievements[1] == 25)
					{
							GameObject.Find("Achivment").transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.1f,Screen.height*0.6f,1f));
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh=GameObject.Find("AchIcon3").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text="Combolicious!";
						if(BeginScript.soundOn)
							GameObject.Find("UnlockSound").audio.Play();
					}
					if(BeginScript.achievements[1] == 100)
					{
							GameObject.Find("Achivment").transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.1f,Screen.height*0.6f,1f));
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh=GameObject.Find("AchIcon4").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text="Chain\nReaction!!";
						if(BeginScript.soundOn)
							GameObject.Find("UnlockSound").audio.Play();
					}
					if(BeginScript.achievements[1] == 500)
					{
							GameObject.Find("Achivment").transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.1f,Screen.height*0.6f,1f));
							GameObject.Find("AchivmentNot").GetComponent<MeshFilter>().mesh=GameObject.Find("AchIcon5").GetComponent<MeshFilter>().mesh;
							GameObject.Find("AchivmentHolder").animation.Play();
							GameObject.Find("AchivmentHolder").animation.Play();
							GameObject.Find("AchivmentTExt").GetComponent<TextMesh>().text="Combo\nBreaker!!";
						if(BeginScript.soundOn)
							GameObject.Find("UnlockSound").audio.Play();
					}
				}
				
				}
				
			}
			
			
			// Restarts the combo animation with the new "X" + multiplier text.
			GameObject.Find("Combo").animation.Stop();
			GameObject.Find("ComboHolder").transform.GetComponentInChildren<TextMesh>().text="X"+multiplier;
			GameObject.Find("Combo").animation.Play("Combo");
			GameObject.Find("WaveText233").animation.Stop("comboText");
			GameObject.Find("WaveText233").animation.Play("comboText");
		}
		if(multiplier > maxmultiplier)
		{
			maxmultiplier = multiplier;
		}
		
		if(enemysInaRow> maxenemysInaRow)
		{
			maxenemysInaRow=enemysInaRow;
		}
	}
	
	void OnParticleCollision(GameObject som) {
	// For Enemy particles, the try block subtracts the parent EnemyScript's weapon damage when
	// there is one. The finally block runs every time, taking 2 more life, resetting the combo and
	// playing the hit sound.
	if(som.tag=="Enemy")
	{
			StartCoroutine("FireShield");
			
			try
			{
				if(som!=null && som.transform.parent!=null &&som.transform.parent.GetComponent<EnemyScript>()!=null)
				{
				life = Mathf.Clamp(life-som.transform.parent.GetComponent<EnemyScript>().getWeaponDmg(),0,MaxHP);
				}
				enemysInaRow=0;
				multiplier=1;
				enemysInaRow=0;
				
				GameObject.Find("WaveText233").animation.Stop("comboText");
				GameObject.Find("Combo").animation.Stop("Combo");
				GameObject.Find("WaveText233").renderer.enabled = false;
				GameObject.Find("Combo").renderer.enabled = false;
			}
			finally
			{
				multiplier=1;
				enemysInaRow=0;
				GameObject.Find("WaveText233").animation.Stop("comboText");
				GameObject.Find("Combo").animation.Stop("Combo");
				GameObject.Find("WaveText233").renderer.enabled = false;
				GameObject.Find("Combo").renderer.enabled = false;
				multiplier=1;
				life = Mathf.Clamp(life-2,0,MaxHP);
				if(BeginScript.soundOn)
					enemiesHitPlanetSound.audio.Play();
			}
			
			
	}
	else
	{
		// Particles without the Enemy tag need a parent with EnemyScript, since its weapon damage
		// is read directly.
		life = Mathf.Clamp(life-som.transform.parent.GetComponent<EnemyScript>().getWeaponDmg(),0,MaxHP);
		if(BeginScript.soundOn)
			enemiesHitPlanetSound.audio.Play();
		enemysInaRow=0;
		multiplier=1;
		GameObject.Find("WaveText233").animation.Stop("comboText");
		GameObject.Find("Combo").animation.Stop("Combo");
		GameObject.Find("WaveText233").renderer.enabled = false;
		GameObject.Find("Combo").renderer.enabled = false;
		multiplier=1;
	}
	}
	
	/// <summary>
	/// Outside StoryScene, damage is clamped to 0..MaxHP. In StoryScene a hit only lands if life
	/// stays above zero: life 5 hit for 10 stays 5. Both ways the combo resets and its text is
	/// hidden.
	/// </summary>
	public void Hit(int x)
	{
		StartCoroutine("FireShield");
		if(Application.loadedLevelName != "StoryScene")
		{
			life = Mathf.Clamp(life-x,0,MaxHP);
		}
		else
		{
			if(life-x > 0)life -= x;
		}
		multiplier = 1;
		enemysInaRow = 0;
		
		GameObject.Find("WaveText233").animation.Stop("comboText");
		GameObject.Find("Combo").animation.Stop("Combo");
		GameObject.Find("WaveText233").renderer.enabled = false;
		GameObject.Find("Combo").renderer.enabled = false;
	}
}
