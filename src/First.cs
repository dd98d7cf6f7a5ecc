/*
 * Runs the save-slot selection screen. Start reads three slot summary strings from PlayerPrefs and
 * shows each slot either as a filled entry with a delete button or as "New Game". Update then
 * turns taps, from the mouse or from the MogaCursorScript flags, into object names through
 * RaycastFunct. A press and a release on the same object count as a click. Clicking a slot either
 * starts a fresh game, where ReSave writes defaults under the slot's number prefix, or copies that
 * slot's keys into PlayerScript statics. Deletion goes through the AreYouSure panel, and Load and
 * Load2 pick the next scene from the Back flags.
 */
using UnityEngine;

public class First : MonoBehaviour 
{
	/// <summary>
	/// save1 to save3 cache the "Save1" to "Save3" summary strings, and an empty one means the slot
	/// is free. rez is the object name hit on press; a release only acts when it hits the same
	/// name.
	/// </summary>
	string save1, save2, save3, rez = string.Empty;
	/// <summary>
	/// Slot number (1 to 3) waiting for delete confirmation, or 0 when none is pending.
	/// </summary>
	int whatDel;
	/// <summary>
	/// Stops repeated Escape presses from restarting the reverse animation. Nothing in this class
	/// sets it back to false, so only the first Escape counts while this object exists.
	/// </summary>
	bool backingUp;
	/// <summary>
	/// Original shared material of the button being pressed, kept so AnimateButton can restore it
	/// on release.
	/// </summary>
	Material save;
	/// <summary>
	/// While true, taps only register on RateAppYes and RateAppNo, and every other hit is dropped.
	/// </summary>
	bool confirmDelete=false;

	/// <summary>
	/// When true, Start plays MovLeftFirstToStart backward instead of the intro, and Load loads
	/// nothing and clears the flag.
	/// </summary>
	public static bool Back=false;

	// Use this for initialization
	void Start () 
	{
		// Stops the looping logo sound when this screen starts.
		GameObject.Find("LogoLoopSounds").audio.Stop();
		// pixelPerUnit is pixels per world unit for the orthographic camera. The Back button is pinned at
		// 9.5% of width and 13% of height from the bottom-left, e.g. pixelPerUnit=40 on a 1280x800 screen
		// gives x=(121.6-640)/40≈-12.96.
		float center_y = Screen.height/2, center_x = Screen.width/2, pixelPerUnit = Screen.height/(camera.orthographicSize*2);
		// Dividing the offset from screen centre by pixelPerUnit converts pixels to world units,
		// so the Back button lands at the same screen spot on any resolution.
		GameObject.Find("Back").transform.position = new Vector3((Screen.width*0.095f-center_x)/pixelPerUnit, (Screen.height*0.13f-center_y)/pixelPerUnit, 3.5f);
		// A fresh entry plays MovLeft1 forward. A return plays MovLeftFirstToStart from its last
		// frame backward, so the screen slides back the way it left.
		if(!Back)
			animation.Play("MovLeft1");
		else
		{
			// Setting time to the clip length and speed to -1 makes the clip run from its end to
			// its start.
			animation["MovLeftFirstToStart"].time = animation["MovLeftFirstToStart"].length;
			animation["MovLeftFirstToStart"].speed = -1;
			animation.Play("MovLeftFirstToStart");
		}

		// PlayerPrefs.GetString gives an empty string for a missing key. A slot that was never
		// used therefore reads the same as a deleted one, which is stored as an empty string
		// rather than removed.
		save1 = save2 = save3 = string.Empty;
		save1 = PlayerPrefs.GetString("Save1");
		save2 = PlayerPrefs.GetString("Save2");
		save3 = PlayerPrefs.GetString("Save3");
		// Each slot block shows "New Game" and hides capacity, delete and money icon when empty.
		// Otherwise it shows the summary text that ReSave builds. The blocks are independent, so
		// their 1, 3, 2 order has no effect.
		if(save1 == string.Empty)
		{
			GameObject.Find("Save1Text").GetComponent<TextMesh>().text = "New Game";
			GameObject.Find("Save1Capacity").renderer.enabled = false;
			GameObject.Find("Save1Delete").renderer.enabled = false;
			GameObject.Find("Save1Delete").collider.enabled = false;
			GameObject.Find("Save1MoneyIcon").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("Save1Text").GetComponent<TextMesh>().text = save1;
			GameObject.Find("Save1Capacity").renderer.enabled = true;
			GameObject.Find("Save1Delete").renderer.enabled = true;	
			GameObject.Find("Save1Delete").collider.enabled = true;
			GameObject.Find("Save1MoneyIcon").renderer.enabled = true;	
		}
		if(save3 == string.Empty)
		{
			GameObject.Find("Save3Text").GetComponent<TextMesh>().text = "New Game";
			GameObject.Find("Save3Capacity").renderer.enabled = false;
			GameObject.Find("Save3Delete").renderer.enabled = false;
			GameObject.Find("Save3Delete").collider.enabled = false;
			GameObject.Find("Save3MoneyIcon").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("Save3Text").GetComponent<TextMesh>().text = save3;
			GameObject.Find("Save3Capacity").renderer.enabled = true;	
			GameObject.Find("Save3Delete").renderer.enabled = true;	
			GameObject.Find("Save3Delete").collider.enabled = true;	
			GameObject.Find("Save3MoneyIcon").renderer.enabled = true;	
		}
		if(save2 == string.Empty)
		{
			GameObject.Find("Save2Text").GetComponent<TextMesh>().text = "New Game";
			GameObject.Find("Save2Capacity").renderer.enabled = false;
			GameObject.Find("Save2Delete").renderer.enabled = false;
			GameObject.Find("Save2Delete").collider.enabled = false;
			GameObject.Find("Save2MoneyIcon").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("Save2Text").GetComponent<TextMesh>().text = save2;
			GameObject.Find("Save2Capacity").renderer.enabled = true;
			GameObject.Find("Save2Delete").renderer.enabled = true;		
			GameObject.Find("Save2Delete").collider.enabled = true;			
			GameObject.Find("Save2MoneyIcon").renderer.enabled = true;
		}

		// In survival mode slots cannot be deleted and empty slots are greyed out and unclickable,
		// so only existing saves can be picked. The delete buttons are hidden and made untappable.
		if(BeginScript.Survival == 1)
		{
			GameObject.Find("Save3Delete").renderer.enabled = false;
			GameObject.Find("Save2Delete").renderer.enabled = false;
			GameObject.Find("Save1Delete").renderer.enabled = false;
			GameObject.Find("Save3Delete").collider.enabled = false;
			GameObject.Find("Save2Delete").collider.enabled = false;
			GameObject.Find("Save1Delete").collider.enabled = false;
			if(save1 == string.Empty)
			{
				GameObject.Find("Save1Text").renderer.enabled = false;
				GameObject.Find("Save1").collider.enabled = false;
				GameObject.Find("Save1").renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
			}
			if(save2 == string.Empty)
			{
				GameObject.Find("Save2Text").renderer.enabled = false;
				GameObject.Find("Save2").collider.enabled = false;
				GameObject.Find("Save2").renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
			}
			if(save3 == string.Empty)
			{
				GameObject.Find("Save3Text").renderer.enabled = false;
				GameObject.Find("Save3").collider.enabled = false;
				GameObject.Find("Save3").renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
			}
		}
	}

	/// <summary>
	/// When Back is true, this only clears the flag. Otherwise, outside survival, it loads
	/// StartScene when both the "Tutorial" and "Tutorial2" keys exist. In every other case,
	/// survival included, it loads LoadingScene.
	/// </summary>
	public void Load()
	{
		if(!Back)
		{
			if(BeginScript.Survival != 1)
			{
				if(PlayerPrefs.HasKey("Tutorial"))
				{
					if(PlayerPrefs.HasKey("Tutorial2"))
						Application.LoadLevelAsync("StartScene");
					else
						Application.LoadLevelAsync("LoadingScene");
				}
				else
					Application.LoadLevelAsync("LoadingScene");
			}
			else
				Application.LoadLevelAsync("LoadingScene");
		}
		// Cleared on every path, so the next Start plays the forward intro.
		Back = false;
	}

	/// <summary>
	/// Loads BeginScene only when BeginScript.Back is set, which happens through Escape or the Back
	/// button below.
	/// </summary>
	public void Load2()
	{
		if(BeginScript.Back)
			Application.LoadLevelAsync("BeginScene");
	}
	// Update is called once per frame
	void Update () 
	{
		// Escape, real or simulated, marks BeginScript.Back and plays MovLeft1 backward from its
		// end, the reverse of the intro.
		if(Input.GetKeyUp(KeyCode.Escape) || MogaCursorScript.simulateEscapeUp)
		{
			if(!backingUp)
			{
				backingUp=true;
				BeginScript.Back=true;
				animation["MovLeft1"].time = animation["MovLeft1"].length;
				animation["MovLeft1"].speed = -1;
				animation.Play("MovLeft1");
			}
		}
	
		// The press only highlights and records the hit name; no action runs until the release.
		// While confirming a delete, any hit other than the two answers is set to empty so the
		// release ignores it.
		if(Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
		{
			rez = RaycastFunct(Input.mousePosition);
			if(confirmDelete)
			{
				if(rez=="RateAppYes" || rez=="RateAppNo")
				{
					if(BeginScript.soundOn)
					   GameObject.Find("ClickSounds").audio.Play ();
					AnimateButton(GameObject.Find(rez), 1);
				}
				else
					rez = string.Empty;
			}
			else
				if(rez!=string.Empty)
			  		AnimateButton(GameObject.Find(rez), 1);
		}
		// The release restores the pressed button's material and casts again. The action runs only
		// when both casts hit the same name. For example, pressing Save1 and releasing over Save2
		// just restores Save1's look.
		if(Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp)
		{
			if(confirmDelete)
			{
				if(rez != string.Empty)
				{
					AnimateButton(GameObject.Find(rez), 2);
					string rez2 = RaycastFunct(Input.mousePosition);
					if(rez==rez2)
					{
						// RateAppYes clears the slot chosen by whatDel. RateAppNo skips straight
						// to closing the panel.
						if(rez=="RateAppYes")
						{
							if(whatDel==1)
							{
								// The slot's summary is set to empty, which frees it for Start and
								// the click handler, while its stat keys stay in place. Tutorial2
								// is removed for all slots and "1Tutorial" for this one,
								// PlayerScript.Reset clears the in-memory stats, and
								// PlayerPrefs.Save writes the change to disk.
								PlayerPrefs.SetString("Save1", string.Empty);
								PlayerPrefs.DeleteKey("Tutorial2");
								PlayerScript.Reset();
								if(PlayerPrefs.HasKey("1Tutorial"))
									PlayerPrefs.DeleteKey("1Tutorial");
								PlayerPrefs.Save();
								// The cached string is also cleared, so the next click on this
								// slot starts a new game without reloading the screen.
								save1=string.Empty;
								GameObject.Find("Save1Text").GetComponent<TextMesh>().text = "New Game";
								GameObject.Find("Save1Capacity").renderer.enabled = false;
								GameObject.Find("Save1Delete").renderer.enabled = false;
								GameObject.Find("Save1Delete").collider.enabled = false;
								GameObject.Find("Save1MoneyIcon").renderer.enabled = false;
							}
							if(whatDel==2)
							{
								PlayerPrefs.SetString("Save2", string.Empty);
								PlayerPrefs.DeleteKey("Tutorial2");
								PlayerScript.Reset();
								if(PlayerPrefs.HasKey("2Tutorial"))
									PlayerPrefs.DeleteKey("2Tutorial");
								PlayerPrefs.Save();
								save2=string.Empty;
								GameObject.Find("Save2Text").GetComponent<TextMesh>().text = "New Game";
								GameObject.Find("Save2Capacity").renderer.enabled = false;
								GameObject.Find("Save2Delete").renderer.enabled = false;
								GameObject.Find("Save2Delete").collider.enabled = false;
								GameObject.Find("Save2MoneyIcon").renderer.enabled = false;
							}
							if(whatDel==3)
							{
								PlayerPrefs.SetString("Save3", string.Empty);
								PlayerPrefs.DeleteKey("Tutorial2");
								PlayerScript.Reset();
								if(PlayerPrefs.HasKey("3Tutorial"))
									PlayerPrefs.DeleteKey("3Tutorial");
								PlayerPrefs.Save();
								save3=string.Empty;
								GameObject.Find("Save3Text").GetComponent<TextMesh>().text = "New Game";
								GameObject.Find("Save3Capacity").renderer.enabled = false;
								GameObject.Find("Save3Delete").renderer.enabled = false;
								GameObject.Find("Save3Delete").collider.enabled = false;
								GameObject.Find("Save3MoneyIcon").renderer.enabled = false;
							}
						}
						// Either answer closes the panel by playing rateAppAnimation 2 backward at
						// double speed from its end, then leaves confirm mode.
						whatDel=0;
						GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].speed = -2.0f;
						GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].time = GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].length;
						GameObject.Find("AreYouSure").animation.Play("rateAppAnimation 2");
						confirmDelete = false;
					}
				}
			}
			else
				if(rez != string.Empty)
				{
					AnimateButton(GameObject.Find(rez), 2);
					string rez2 = RaycastFunct(Input.mousePosition);

					if(rez == rez2)
					{
						// Same reverse slide as Escape, but without the backingUp guard, so it can
						// repeat.
						if(rez2=="Back")
						{
							BeginScript.Back=true;
							animation["MovLeft1"].time = animation["MovLeft1"].length;
							animation["MovLeft1"].speed = -1;
							animation.Play("MovLeft1");
						}

						// Calls the Java method "moreapps" on Unity's current Android activity.
						// Any exception from the lookup or the call is caught and dropped, so a
						// failure just leaves the click without effect.
						if(rez == "moreApps")
						{
							try
							{
								using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
								{
									
									using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
									{
										jo.Call("moreapps");
									}
								}
							}
							catch(System.Exception)
							{
							}
						
						}

						// An empty slot gets 1DamageThing first, so its damage is never rescaled
						// on a later load. Reset then loads default stats, and ReSave stores them
						// with a summary string, which marks the slot as used.
						if(rez2 == "Save1")
						{
							if(save1==string.Empty)
							{
								PlayerPrefs.SetInt("1DamageThing", 1);
								PlayerScript.Reset();

								PlayerScript.loadedSave=1;
								ReSave();
							}
							else
							{
								PlayerScript.loadedSave=1;
								// The 1DamageThing key marks damage that has already been
								// converted. The first load without it scales the stored damage by
								// 4/3 in integer math and writes it back. For example, 9 becomes
								// 4*9/3 = 12 and 10 becomes 40/3 = 13. Multiplying before dividing
								// keeps the result from losing the fraction early.
								if(!PlayerPrefs.HasKey("1DamageThing"))
								{
									PlayerScript.playerDamage =  4*PlayerPrefs.GetInt("1PlayerDamage")/3;
									PlayerPrefs.SetInt("1PlayerDamage", PlayerScript.playerDamage);
									PlayerPrefs.SetInt("1DamageThing", 1);
								}	
								else
									PlayerScript.playerDamage =  PlayerPrefs.GetInt("1PlayerDamage");
								// The remaining stats are copied key by key under the "1" prefix.
								// PlayerPrefs gives 0 for any key that is missing.
								PlayerScript.gunNumber   =   PlayerPrefs.GetInt("1NumberofGuns");
								PlayerScript.fireRate   =   PlayerPrefs.GetFloat ("1BulletSpeed");
								PlayerScript.playerSpeed =   PlayerPrefs.GetInt ("1PlayerSpeed");

								PlayerScript.iceDmg = PlayerPrefs.GetFloat("1IceDmg");
								PlayerScript.iceDur = PlayerPrefs.GetFloat("1IceDur");
								PlayerScript.chargedBlast = PlayerPrefs.GetFloat("1ChargedBlast");
								PlayerScript.cloneDmg = PlayerPrefs.GetFloat("1CloneDmg");
								PlayerScript.cloneDuration = PlayerPrefs.GetFloat("1CloneDur");
								PlayerScript.criticalChance = PlayerPrefs.GetFloat("1Critical");
								PlayerScript.stunChance = PlayerPrefs.GetFloat("1Stun");
								PlayerScript.MaxHP = PlayerPrefs.GetFloat("1MaxHP");
								PlayerScript.ScatterLevel = PlayerPrefs.GetInt("1ScaterLevel");
								PlayerScript.MaxMana = PlayerPrefs.GetFloat("1MaxMana");

								PlayerScript.money = PlayerPrefs.GetInt("1Money");
								PlayerScript.energyPoints =  PlayerPrefs.GetInt("1EnergyPoints");
								PlayerScript.scaterPercent = PlayerPrefs.GetFloat("1ScaterPercente");

								// Both branches read the same "1Level" key, so survival mode makes
								// no difference here.
								if(BeginScript.Survival != 1)
							   		LevelManager.Level = PlayerPrefs.GetInt("1Level");
								else
									LevelManager.Level = PlayerPrefs.GetInt("1Level");

								// 1+"Invertory" forms "1Invertory", the key ReSave writes from
								// loadedSave.
								PlayerScript.setInvertory(PlayerPrefs.GetString (1+"Invertory"));
								PlayerScript.equipped = PlayerPrefs.GetInt ("1Equipped");
							}
							// Whether the slot was loaded or newly created, MovLeftFirstToStart
							// plays forward from its start.
							animation["MovLeftFirstToStart"].time =0;
							animation["MovLeftFirstToStart"].speed = 1;
							animation.Play("MovLeftFirstToStart");
						}
						if(rez2 == "Save2")
						{
							if(save2==string.Empty)
							{
								PlayerPrefs.SetInt("2DamageThing", 1);
								PlayerScript.Reset();
								
								PlayerScript.loadedSave=2;
								ReSave();
							}
							else
							{
								PlayerScript.loadedSave=2;
								
								// Slot 2 reads ScaterLevel before damage and slot 3 reads it after
								// fire rate. Each read is independent, so the position has no
								// effect.
								PlayerScript.ScatterLevel = PlayerPrefs.GetInt("2ScaterLevel");
								if(!PlayerPrefs.HasKey("2DamageThing"))
								{
									// Same one-time 4/3 damage conversion as slot 1, under the "2"
									// prefix.
									PlayerScript.playerDamage =  4*PlayerPrefs.GetInt("2PlayerDamage")/3;
									PlayerPrefs.SetInt("2PlayerDamage", PlayerScript.playerDamage);
									PlayerPrefs.SetInt("2DamageThing", 1);
								}	
								else
									PlayerScript.playerDamage =  PlayerPrefs.GetInt("2PlayerDamage");
								PlayerScript.gunNumber   =   PlayerPrefs.GetInt("2NumberofGuns");
								PlayerScript.fireRate   =   PlayerPrefs.GetFloat ("2BulletSpeed");
								PlayerScript.playerSpeed =   PlayerPrefs.GetInt ("2PlayerSpeed");
								
								PlayerScript.iceDmg = PlayerPrefs.GetFloat("2IceDmg");
								PlayerScript.iceDur = PlayerPrefs.GetFloat("2IceDur");
								PlayerScript.chargedBlast = PlayerPrefs.GetFloat("2ChargedBlast");
								PlayerScript.cloneDmg = PlayerPrefs.GetFloat("2CloneDmg");
								PlayerScript.cloneDuration = PlayerPrefs.GetFloat("2CloneDur");
								PlayerScript.criticalChance = PlayerPrefs.GetFloat("2Critical");
								PlayerScript.stunChance = PlayerPrefs.GetFloat("2Stun");
								PlayerScript.MaxHP = PlayerPrefs.GetFloat("2MaxHP");
								PlayerScript.MaxMana = PlayerPrefs.GetFloat("2MaxMana");
								
								PlayerScript.money = PlayerPrefs.GetInt("2Money");
								PlayerScript.energyPoints =  PlayerPrefs.GetInt("2EnergyPoints");
								PlayerScript.scaterPercent = PlayerPrefs.GetFloat("2ScaterPercente");

								if(BeginScript.Survival != 1)
									LevelManager.Level = PlayerPrefs.GetInt("2Level");
								else
									LevelManager.Level = PlayerPrefs.GetInt("2Level");
								
								PlayerScript.setInvertory(PlayerPrefs.GetString (2+"Invertory"));
								PlayerScript.equipped = PlayerPrefs.GetInt ("2Equipped");
							}
							animation["MovLeftFirstToStart"].time =0;
							animation["MovLeftFirstToStart"].speed = 1;
							animation.Play("MovLeftFirstToStart");
						}
						if(rez2 == "Save3")
						{
							if(save3==string.Empty)
							{
								// Slot 3 follows the same new-or-load steps as slot 1, under the
								// "3" prefix.
								PlayerPrefs.SetInt("3DamageThing", 1);
								PlayerScript.Reset();
								
								PlayerScript.loadedSave=3;
								ReSave();
							}
							else
							{
								PlayerScript.loadedSave=3;
								if(!PlayerPrefs.HasKey("3DamageThing"))
								{
									PlayerScript.playerDamage =  4*PlayerPrefs.GetInt("3PlayerDamage")/3;
									PlayerPrefs.SetInt("3PlayerDamage", PlayerScript.playerDamage);
									PlayerPrefs.SetInt("3DamageThing", 1);
								}	
								else
									PlayerScript.playerDamage =  PlayerPrefs.GetInt("3PlayerDamage");
								PlayerScript.gunNumber   =   PlayerPrefs.GetInt("3NumberofGuns");
								PlayerScript.fireRate   =   PlayerPrefs.GetFloat ("3BulletSpeed");
								PlayerScript.ScatterLevel = PlayerPrefs.GetInt("3ScaterLevel");
								PlayerScript.playerSpeed =   PlayerPrefs.GetInt ("3PlayerSpeed");
								
								PlayerScript.iceDmg = PlayerPrefs.GetFloat("3IceDmg");
								PlayerScript.iceDur = PlayerPrefs.GetFloat("3IceDur");
								PlayerScript.chargedBlast = PlayerPrefs.GetFloat("3ChargedBlast");
								PlayerScript.cloneDmg = PlayerPrefs.GetFloat("3CloneDmg");
								PlayerScript.cloneDuration = PlayerPrefs.GetFloat("3CloneDur");
								PlayerScript.criticalChance = PlayerPrefs.GetFloat("3Critical");
								PlayerScript.stunChance = PlayerPrefs.GetFloat("3Stun");
								PlayerScript.MaxHP = PlayerPrefs.GetFloat("3MaxHP");
								PlayerScript.MaxMana = PlayerPrefs.GetFloat("3MaxMana");
								
								PlayerScript.money = PlayerPrefs.GetInt("3Money");
								PlayerScript.energyPoints =  PlayerPrefs.GetInt("3EnergyPoints");
								PlayerScript.scaterPercent = PlayerPrefs.GetFloat("3ScaterPercente");

								if(BeginScript.Survival != 1)
									LevelManager.Level = PlayerPrefs.GetInt("3Level");
								else
									LevelManager.Level = PlayerPrefs.GetInt("3Level");
								
								PlayerScript.setInvertory(PlayerPrefs.GetString (3+"Invertory"));
								PlayerScript.equipped = PlayerPrefs.GetInt ("3Equipped");
							}
							
							animation["MovLeftFirstToStart"].time =0;
							animation["MovLeftFirstToStart"].speed = 1;
							animation.Play("MovLeftFirstToStart");
						}

						// Each delete button opens AreYouSure forward from its start, enters
						// confirm mode and records which slot to clear.
						if(rez2 == "Save1Delete")
						{
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].speed = 1.0f;
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].time = 0.0f;
							GameObject.Find("AreYouSure").animation.Play("rateAppAnimation 2");
							confirmDelete = true;
							whatDel=1;
						}
						if(rez2 == "Save2Delete")
						{
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].speed = 1.0f;
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].time = 0.0f;
							GameObject.Find("AreYouSure").animation.Play("rateAppAnimation 2");
							confirmDelete = true;
							whatDel=2;
						}
						if(rez2 == "Save3Delete")
						{
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].speed = 1.0f;
							GameObject.Find("AreYouSure").animation["rateAppAnimation 2"].time = 0.0f;
							GameObject.Find("AreYouSure").animation.Play("rateAppAnimation 2");
							confirmDelete = true;
							whatDel=3;
						}
					   	// The click sound plays for every completed click outside confirm mode,
					   	// including on objects with no action here.
					   	if(BeginScript.soundOn)
					    	GameObject.Find("ClickSounds").audio.Play ();
					}
				}
		}
	}

	/// <summary>
	/// Onoff 1 dims the button to 0.8 alpha using a copy of its material and keeps the original in
	/// save. Onoff 2 puts the original back and destroys the copy. Only one button can be pressed
	/// at a time, because save is a single field.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1)
		{
			save = btn.renderer.sharedMaterial;
			Material temp = new Material(btn.renderer.sharedMaterial);
			temp.color = new Color(save.color.r, save.color.g, save.color.b, 0.8f);
			btn.renderer.sharedMaterial = temp;
		}
		else
		{
			if(btn.renderer.sharedMaterial != save)
				Destroy(btn.renderer.sharedMaterial);
			btn.renderer.sharedMaterial = save;
		}
	}
	
	/// <summary>
	/// In Moga mode the ray starts at the "cursor" object and points along +Z, and tach is unused.
	/// Otherwise the ray goes from the main camera through the touch point. The method returns the
	/// name of the first collider hit within 30 units, or an empty string. Callers pass that name
	/// to GameObject.Find, so hit objects need unique names in the scene.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		Ray ray;
		if(MogaCursorScript.simulateMouseButtonUp || MogaCursorScript.simulateMouseButtonDown)
		{
			RaycastHit hit;
			ray = new Ray(GameObject.Find("cursor").transform.position, Vector3.forward);
			if (Physics.Raycast(ray, out hit, 30.0f)) 
			{			
				return hit.transform.name;
			}
		}
		else
		{
			ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 30.0f)) 
			{			
				return hit.transform.name;
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Writes every PlayerScript stat under the loadedSave number prefix, so loadedSave 2 writes
	/// "2Money", "2Level" and so on. It also sets "Save2" to a non-empty summary, which Start shows
	/// and which marks the slot as used. loadedSave must be set before calling.
	/// </summary>
	void ReSave()
	{
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDmg", PlayerScript.iceDmg);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDur", PlayerScript.iceDur);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ChargedBlast", PlayerScript.chargedBlast);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDmg", PlayerScript.cloneDmg);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDur", PlayerScript.cloneDuration);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Critical", PlayerScript.criticalChance);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Stun", PlayerScript.stunChance);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxHP", PlayerScript.MaxHP);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxMana", PlayerScript.MaxMana);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"Money", PlayerScript.money);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"ScaterLevel", PlayerScript.ScatterLevel);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerDamage", PlayerScript.playerDamage);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"NumberofGuns", PlayerScript.gunNumber);
		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"BulletSpeed", PlayerScript.fireRate);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerSpeed", PlayerScript.playerSpeed);

		PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ScaterPercente", PlayerScript.scaterPercent);

		PlayerPrefs.SetInt(PlayerScript.loadedSave+"EnergyPoints", PlayerScript.energyPoints);
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"Level", LevelManager.Level);
		// For example, Level 3, money 150 and energy 20 give "Level: 3\n\n150\n\n20" as the slot's
		// displayed text. This local save hides the Material field of the same name.
		string save = "Level: "+LevelManager.Level+"\n\n"+PlayerScript.money+"\n\n"+PlayerScript.energyPoints;
		PlayerPrefs.SetString("Save"+PlayerScript.loadedSave, save);
		PlayerPrefs.SetString(PlayerScript.loadedSave+"Invertory", PlayerScript.saveInvertory());
		PlayerPrefs.SetInt(PlayerScript.loadedSave+"Equipped", PlayerScript.equipped);
		// Writes all the keys above to disk at once.
		PlayerPrefs.Save();
	}
}
