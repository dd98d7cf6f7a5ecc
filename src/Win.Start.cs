/*
 * Sets up the results screen shown after a level ends, when this component starts. It turns screen
 * fractions into world positions using a pixels-per-unit factor taken from the orthographic
 * camera. It fills achievement progress counters from BeginScript.achievements and marks tiers
 * already reached, resets PlayerScript's per-run counters, and caches fonts and text meshes. If
 * the level was not lost, it shows a one-time unlock notification for the inventory slot tied to
 * that level number, and only then advances LevelManager.Level and clears Gameover, so everything
 * earlier in Start sees the level just played. It ends by tinting and marking the inventory menu
 * from PlayerScript.Invertory and PlayerScript.equipped.
 */
using UnityEngine;

public partial class Win : MonoBehaviour {
	
	/// <summary>
	/// Each GameObject.Find here looks up an active object by exact name. If that object is missing
	/// or inactive, Find returns null and the chained call throws, which stops the rest of Start,
	/// including the level increment near the end.
	/// </summary>
	void Start () {
		// Screen.width and Screen.height are ints, so these halves use integer division before the
		// result becomes a float: a height of 721 gives 360, not 360.5.
		float center_y = Screen.height/2;
		float center_x = Screen.width/2;
		// Gives pixels per world unit, since an orthographic camera shows 2 * orthographicSize
		// units vertically. With a 720 px tall screen and size 5 this is 720 / 10 = 72.
		aspectRatio = Screen.height/(camera.orthographicSize *2);
		// Color takes 0–1 floats, so each 0–255 channel value is divided by 255; alpha defaults to
		// 1.
		greenish = new Color(104f/255f, 255f/255f, 0f/255f);
		cyanish = new Color(0f/255f, 255f/255f, 223f/255f);
		redish = new Color(255f/255f, 129f/255f, 0f/255f);
		
		// Converts a screen fraction into a world offset from the view centre. At 1280x720 with 72
		// px per unit, x = (1184 - 640) / 72 ≈ 7.56 and y = (86.4 - 360) / 72 = -3.8; z stays
		// fixed at 3.5.
		GameObject.Find("moreApps").transform.position = new Vector3((Screen.width * 0.925f-center_x)/aspectRatio,(Screen.height * 0.12f-center_y)/aspectRatio,3.5f);
		// Each stat index feeds three tiers. Clamp caps the shown count at the tier target and
		// floors it at 0, so a count of 450 reads 200/200, 400/400 and 450/600 across the three
		// lines.
		GameObject.Find("progress0").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0],0,200) + "/200";
		GameObject.Find("progress1").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0],0,400) + "/400";
		GameObject.Find("progress2").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0],0,600) + "/600";
		GameObject.Find("progress3").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[1],0,25) + "/25";
		GameObject.Find("progress4").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[1],0,100) + "/100";
		GameObject.Find("progress5").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[1],0,500) + "/500";
		GameObject.Find("progress6").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2],0,50) + "/50";
		GameObject.Find("progress7").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2],0,100) + "/100";
		GameObject.Find("progress8").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2],0,250) + "/250";
		GameObject.Find("progress9").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[3],0,10) + "/10";
		GameObject.Find("progress10").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[3],0,50) + "/50";
		GameObject.Find("progress11").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[3],0,100) + "/100";
		GameObject.Find("progress12").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[4],0,250) + "/250";
		GameObject.Find("progress13").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[4],0,500) + "/500";
		GameObject.Find("progress14").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[4],0,999) + "/999";
		GameObject.Find("progress15").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[5],0,100) + "/100";
		GameObject.Find("progress16").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[5],0,250) + "/250";
		GameObject.Find("progress17").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[5],0,500) + "/500";
		
		// Index 7 drives progress18–20. Index 6 has no counter here because its single
		// achievement, checked below, has no progress text.
		GameObject.Find("progress18").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[7],0,50) + "/50";
		GameObject.Find("progress19").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[7],0,250) + "/250";
		GameObject.Find("progress20").GetComponent<TextMesh>().text =Mathf.Clamp(BeginScript.achievements[7],0,500) + "/500";
		
	// Recomputes the same value as the top of Start, because nothing in between changes the screen
	// height or the camera size.
	aspectRatio = Screen.height/(camera.orthographicSize *2);
		// Tiers are checked independently and cumulatively: a count of 450 on index 0 passes the
		// 200 and 400 checks but not 600. Each reached tier swaps its icon material to Maton,
		// replaces its text and hides its now full progress counter.
		if(BeginScript.achievements[0] >= 200){
			GameObject.Find("AchIcon0").renderer.material = Maton;
			GameObject.Find("text0").GetComponent<TextMesh>().text =  "You have killed\n200 enemies\nwith Blast";
			GameObject.Find("progress0").renderer.enabled = false;
		}
		if(BeginScript.achievements[0] >= 400){
			GameObject.Find("AchIcon1").renderer.material = Maton;
			GameObject.Find("text1").GetComponent<TextMesh>().text =  "You have killed\n400 enemies\nwith Blast";
			GameObject.Find("progress1").renderer.enabled = false;
		}
		if(BeginScript.achievements[0] >= 600){
			GameObject.Find("AchIcon2").renderer.material = Maton;
			GameObject.Find("text2").GetComponent<TextMesh>().text =  "You have killed\n600 enemies\nwith Blast";
			GameObject.Find("progress2").renderer.enabled = false;
		}
		if(BeginScript.achievements[1] >= 25){
			GameObject.Find("AchIcon3").renderer.material = Maton;
			GameObject.Find("text3").GetComponent<TextMesh>().text =  "You have increased\ncombo multiplier\nto 25";
			GameObject.Find("progress3").renderer.enabled = false;
			
		}
		if(BeginScript.achievements[1] >= 100){
			GameObject.Find("AchIcon4").renderer.material = Maton;
			GameObject.Find("text4").GetComponent<TextMesh>().text =  "You have increased\ncombo multiplier\nto 100";
			GameObject.Find("progress4").renderer.enabled = false;
		}
		if(BeginScript.achievements[1] >= 500){
			GameObject.Find("AchIcon5").renderer.material = Maton;
			GameObject.Find("text5").GetComponent<TextMesh>().text =  "You have increased\ncombo multiplier\nto 500";
			GameObject.Find("progress5").renderer.enabled = false;
		}
		if(BeginScript.achievements[2] >= 50){
			GameObject.Find("AchIcon6").renderer.material = Maton;
			GameObject.Find("text6").GetComponent<TextMesh>().text =  "You have stunned\n50 enemies\nwith your turret";
			GameObject.Find("progress6").renderer.enabled = false;
		}
		if(BeginScript.achievements[2] >= 100){
			GameObject.Find("AchIcon7").renderer.material = Maton;
			GameObject.Find("text7").GetComponent<TextMesh>().text =  "You have stunned\n100 enemies\nwith your turret";
			GameObject.Find("progress7").renderer.enabled = false;
		}
		if(BeginScript.achievements[2] >= 250){
			GameObject.Find("AchIcon8").renderer.material = Maton;
			GameObject.Find("text8").GetComponent<TextMesh>().text =  "You have stunned\n250 enemies\nwith your turret";
			GameObject.Find("progress8").renderer.enabled = false;
		}
		if(BeginScript.achievements[3] >= 10){
			GameObject.Find("AchIcon9").renderer.material = Maton;
			GameObject.Find("text9").GetComponent<TextMesh>().text =  "You have finished\n10 levels\nwith rank A";
			GameObject.Find("progress9").renderer.enabled = false;
		}
		if(BeginScript.achievements[3] >= 50){
			GameObject.Find("AchIcon10").renderer.material = Maton;
			GameObject.Find("text10").GetComponent<TextMesh>().text =  "You have finished\n50 levels\nwith rank A";
			GameObject.Find("progress10").renderer.enabled = false;
		}
		if(BeginScript.achievements[3] >= 100){
			GameObject.Find("AchIcon11").renderer.material = Maton;
			GameObject.Find("text11").GetComponent<TextMesh>().text =  "You have finished\n100 levels\nwith rank A";
			GameObject.Find("progress11").renderer.enabled = false;
		}
		if(BeginScript.achievements[4] >= 250){
			GameObject.Find("AchIcon12").renderer.material = Maton;
			GameObject.Find("text12").GetComponent<TextMesh>().text =  "You have killed\n250 enemies\nwith Mayhem";
			GameObject.Find("progress12").renderer.enabled = false;
		}
		if(BeginScript.achievements[4] >= 500){
			GameObject.Find("AchIcon13").renderer.material = Maton;
			GameObject.Find("text13").GetComponent<TextMesh>().text =  "You have killed\n500 enemies\nwith Mayhem";
			GameObject.Find("progress13").renderer.enabled = false;
		}
		if(BeginScript.achievements[4] >= 999){
			GameObject.Find("AchIcon14").renderer.material = Maton;
			GameObject.Find("text14").GetComponent<TextMesh>().text =  "You have killed\n999 enemies\nwith Mayhem";
			GameObject.Find("progress14").renderer.enabled = false;
		}
		if(BeginScript.achievements[5] >= 100){
			GameObject.Find("AchIcon15").renderer.material = Maton;
			GameObject.Find("text15").GetComponent<TextMesh>().text =  "You have killed\n100 enemies\nwith Salvo";
			GameObject.Find("progress15").renderer.enabled = false;
		}
		if(BeginScript.achievements[5] >= 250){
			GameObject.Find("AchIcon16").renderer.material = Maton;
			GameObject.Find("text16").GetComponent<TextMesh>().text =  "You have killed\n250 enemies\nwith Salvo";
			GameObject.Find("progress16").renderer.enabled = false;
		}
		if(BeginScript.achievements[5] >= 500){
			GameObject.Find("AchIcon17").renderer.material = Maton;
			GameObject.Find("text17").GetComponent<TextMesh>().text =  "You have killed\n500 enemies\nwith Salvo";
			GameObject.Find("progress17").renderer.enabled = false;
		}
		// Index 6 has one threshold and uses AchIcon21/text21. Unlike the other tiers, it has no
		// progress text to hide.
		if(BeginScript.achievements[6] >= 11111){
			GameObject.Find("AchIcon21").renderer.material = Maton;
			GameObject.Find("text21").GetComponent<TextMesh>().text =  "You have gotten\nevery possible\nrank";
		}
		// Index 7's tiers use icons 18–20, so icon numbers do not follow stat order from here on.
		if(BeginScript.achievements[7]>= 50){
			GameObject.Find("AchIcon18").renderer.material = Maton;
			GameObject.Find("text18").GetComponent<TextMesh>().text =  "You have\nlanded 50\ncritical strikes";
			GameObject.Find("progress18").renderer.enabled = false;
		}
		if(BeginScript.achievements[7]>= 250){
			GameObject.Find("AchIcon19").renderer.material = Maton;
			GameObject.Find("text19").GetComponent<TextMesh>().text =  "You have\nlanded 250\ncritical strikes";
			GameObject.Find("progress19").renderer.enabled = false;
		}
		if(BeginScript.achievements[7]>= 500){
			GameObject.Find("AchIcon20").renderer.material = Maton;
			GameObject.Find("text20").GetComponent<TextMesh>().text =  "You have\nlanded 500\ncritical strikes";
			GameObject.Find("progress20").renderer.enabled = false;
		}

		 
		// On screens narrower than 1.4:1, the achievements panel's scale is divided by the aspect
		// ratio. At 4:3 (aspect ≈ 1.333) the scale becomes 0.75 of its current value.
		if(Camera.main.aspect <1.4f)GameObject.Find("achivments vlada").transform.localScale /= Camera.main.aspect;
		
		// Shows the number of the level just played, because the increment near the end of Start
		// has not run yet.
		GameObject.Find("LeveNumber").GetComponent<TextMesh>().text = LevelManager.Level.ToString();
		
		// Records when this screen started, in seconds since the game began.
		startTime = Time.time;
		// Uses the same fraction-to-world formula as above: MoneyHolder goes near the top-left (1%
		// across, 90% up), AchIcon near the bottom-left, and Invertory near the top-right.
		GameObject.Find("MoneyHolder").transform.position = new Vector3((Screen.width * 0.01f-center_x)/aspectRatio,(Screen.height * 0.9f-center_y)/aspectRatio,3.5f);
		GameObject.Find("AchIcon").transform.position = new Vector3((Screen.width * 0.014f-center_x)/aspectRatio,(Screen.height * 0.118f-center_y)/aspectRatio,3.5f);
		GameObject.Find("Invertory").transform.position = new Vector3((Screen.width * 0.88f-center_x)/aspectRatio,(Screen.height * 0.85f-center_y)/aspectRatio,3.5f);
		// Plays the MovLeft1 clip on this object's own Animation component.
		animation.Play("MovLeft1");
		// Clears PlayerScript's per-run score, combo and streak counters. This happens before Save
		// below, so Save sees them already reset.
		PlayerScript.gainedPoints = 0;
		PlayerScript.maxmultiplier = 1;
		PlayerScript.multiplier =1;
		PlayerScript.maxenemysInaRow = 0;
		
		showInvertory = false;
		hideInvertory = true;
		// Save runs after the counters are reset but before the level-based Unlocked flags and the
		// Level increment below, so anything it records reflects the values at this point.
		Save();
		// Resources.Load returns null when nothing exists at the path, and "as Font" also yields
		// null for an asset of another type. A bad path therefore surfaces later as a null field,
		// not here.
		Red = Resources.Load("Fonts/Red") as Font;
		Level1 =Resources.Load("Fonts/level1") as Font;
		Level2 =Resources.Load("Fonts/level2") as Font;
		RedCost = Resources.Load("Fonts/RedCost") as Font;
		RedCost2 = Resources.Load("Fonts/RedCost2") as Font;
		Upgrade = Resources.Load("Fonts/UpgradeNeki 3") as Font;
		Green = Resources.Load("Fonts/Green") as Font;
		Green2 = Resources.Load("Fonts/Normal2") as Font;
		Normal = Resources.Load("Fonts/Normal") as Font;
		Description = Resources.Load("Fonts/Description") as Font;
		// Text meshes are found once and kept in fields, so they can be updated later without
		// searching the scene again.
		CategoryText = GameObject.Find("CategoryText").GetComponent<TextMesh>();
		costText =  GameObject.Find("CostText").GetComponent<TextMesh>();
		MoneyText =  GameObject.Find("MoneyText").GetComponent<TextMesh>();
		EnergyText =  GameObject.Find("EnergyText").GetComponent<TextMesh>();
		Line1Text =  GameObject.Find("Line1Text").GetComponent<TextMesh>();
		Line2Text =  GameObject.Find("Line2Text").GetComponent<TextMesh>();
		Line11Text =  GameObject.Find("Line11Text").GetComponent<TextMesh>();
		Line22Text =  GameObject.Find("Line22Text").GetComponent<TextMesh>();
		UnlockedText = GameObject.Find("UnlockedText").GetComponent<TextMesh>();
		DescriptionText = GameObject.Find("DescriptionText").GetComponent<TextMesh>();
		loading = false;
		// F0 formats with no decimal places, rounding any fractional part, so 1234.6 shows as
		// 1235.
		MoneyText.text =PlayerScript.money.ToString("F0");
		EnergyText.text =PlayerScript.energyPoints.ToString("F0");
		showInvertory = false;
		hideInvertory = true;
		
		// UnlockStuff runs before the level checks below. The Unlocked flags those checks set are
		// therefore not yet set during this call.
		UnlockStuff();
		
		// Runs only when the level was not lost; Level still holds the finished level's number
		// here. Each of the six blocks ties one level (5, 10, 15, 20, 25, 30) to one inventory
		// slot and runs only while that slot is still locked, so a later visit to the same level
		// shows nothing. Because Level equals a single value, at most one block runs.
		if(!PlayerScript.Gameover) {
		
				if(LevelManager.Level == 10&& !PlayerScript.Invertory[1].Unlocked){
					// Clip layers are set before playing. In legacy Animation, Play stops only
					// clips on the same layer by default, and a higher layer wins when weights
					// conflict. Giving each clip its own layer lets the intro clip and "New
					// Animation 12" run together on one object.
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					// A speed of 0.5 plays the clip at half rate, which doubles its on-screen
					// length.
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					// The two text clips sit on layers 5 and 6, so the second Play call does not
					// stop the first clip.
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					// The second and third rotating parts run at quarter speed, four times slower
					// than authored.
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					// Places the notification at the origin, offset only along z.
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					// The notification sound plays only when sound is enabled; the animations run
					// either way.
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					// Marks slot 1 unlocked, which also keeps this block from running again on a
					// later visit to level 10.
					PlayerScript.Invertory[1].Unlocked = true;	
				
					// Loads the unlocked item's icon. A missing asset gives null, which leaves the
					// icon material with no texture.
					Texture newt=Resources.Load("turrets/turretSpeedInventory0")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					// Set to true once the notification starts; nothing in Start sets it back.
					NeedToHideNotification =true;
				}	
				// Level 5 unlocks slot 4 with the same notification sequence. Only the slot index
				// and the icon path differ from the level 10 block.
				if(LevelManager.Level == 5&& !PlayerScript.Invertory[4].Unlocked){
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					PlayerScript.Invertory[4].Unlocked = true;	
				
					Texture newt=Resources.Load("turrets/turretDamageInventory0")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					NeedToHideNotification =true;
				}	
				// Level 20 unlocks slot 2 and uses the turretSpeedInventory1 icon; the steps are
				// otherwise identical.
				if(LevelManager.Level == 20&& !PlayerScript.Invertory[2].Unlocked){
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					PlayerScript.Invertory[2].Unlocked = true;	
				
					Texture newt=Resources.Load("turrets/turretSpeedInventory1")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					NeedToHideNotification =true;
				}	
				// Level 15 unlocks slot 5 and uses the turretDamageInventory1 icon.
				if(LevelManager.Level == 15&& !PlayerScript.Invertory[5].Unlocked){
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					PlayerScript.Invertory[5].Unlocked = true;	
				
					Texture newt=Resources.Load("turrets/turretDamageInventory1")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					NeedToHideNotification =true;
				}	
				// Level 30 unlocks slot 3 and uses the turretSpeedInventory2 icon.
				if(LevelManager.Level == 30&& !PlayerScript.Invertory[3].Unlocked){
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					PlayerScript.Invertory[3].Unlocked = true;	
				
					Texture newt=Resources.Load("turrets/turretSpeedInventory2")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					NeedToHideNotification =true;
				}	
				// Level 25 unlocks slot 6 and uses the turretDamageInventory2 icon.
				if(LevelManager.Level == 25 && !PlayerScript.Invertory[6].Unlocked){
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer=1;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer=2;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer=3;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer=4;
				
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed =0.5f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
				
					GameObject.Find("NotificationText").animation["NotificationTextEnters"].layer=5;	
					GameObject.Find("NotificationText").animation["NotificationText"].layer=6;						
					GameObject.Find("NotificationText").animation.Play("NotificationText");
					GameObject.Find("NotificationText").animation.Play("NotificationTextEnters");
					
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed =0.25f;
					GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
				
					GameObject.Find("UnlockedBack").animation.Play("AnimBackIn");
					GameObject.Find("Notification").transform.position = Vector3.forward*-3.399379f;
					if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
				
					PlayerScript.Invertory[6].Unlocked = true;	
				
					Texture newt=Resources.Load("turrets/turretDamageInventory2")as Texture;
					GameObject.Find("NotificationIcon").renderer.material.mainTexture = newt as Texture;
					
					GameObject.Find("NotificationIcon").animation.Play();
					GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
					GameObject.Find("Notification").transform.FindChild("NotificationIcon").animation.Play();
					NeedToHideNotification =true;
				}	
			
				// Starts the coroutine only when PlayerPrefs has no Tutorial2 key. StartCoroutine
				// with a string looks up a method of exactly this name on this component at run
				// time, so renaming that method breaks this call without a compile error.
				if(!PlayerPrefs.HasKey("Tutorial2")){
					StartCoroutine ("UpgradeTutorail");
				}
			}
		// Advances the level only after a level that was not lost, and only after every use of the
		// old value above; after a game over, Level keeps its value.
		if(!PlayerScript.Gameover) LevelManager.Level+=1;
		
		// Cleared in every case, so a game over does not carry into the next time this flag is
		// read.
		PlayerScript.Gameover = false;
		// sharedMaterial is the material asset itself, so this colour applies to every renderer
		// that uses the same material, not only these objects.
		GameObject.Find("Invertory").transform.renderer.sharedMaterial.color= Color.white;
		GameObject.Find("Skills").transform.renderer.sharedMaterial.color= Color.white;
		// Seven inventory slots, indexes 0–6, map to the children Item1–Item7. Unlocked slots are
		// tinted white and locked ones Grayish.
		for(int i=0;i<7;i++){
			if(PlayerScript.Invertory[i].Unlocked){
				GameObject.Find("InvertoryMenu").transform.FindChild("Item"+(i+1)).renderer.sharedMaterial.color=Color.white;
			}else{
				GameObject.Find("InvertoryMenu").transform.FindChild("Item"+(i+1)).renderer.sharedMaterial.color=  Grayish;
			}
		}
	
		// GetComponentsInChildren includes the menu's own renderer and, by default, only active
		// children. Every renderer whose name contains Sel is hidden.
		foreach(Renderer mr in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>()) {
			
			if(mr.name.Contains("Sel")){
				mr.enabled =  false;
			}
		}
			
	
		// All Equip markers are hidden first, so the one enabled below ends up as the only visible
		// marker.
		foreach(Renderer mr in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>()) {
			
			if(mr.name.Contains("Equip")){
				mr.enabled =  false;
			}
		}
	
		// A value of -1 means nothing is equipped. Otherwise, index 2 shows Item3Equip, matching
		// the 1-based child names.
		if(PlayerScript.equipped > -1){
			GameObject.Find("InvertoryMenu").transform.FindChild("Item"+(PlayerScript.equipped+1)+"Equip").renderer.enabled=true;
		}
	
	
	}
}
