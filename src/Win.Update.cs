/*
 * Handles every frame of input for the upgrade menu. Mouse or simulated controller input is turned
 * into target names with RaycastFunct and handled as press, release and hold, in that order. The
 * top branch picks one of three modes: scrolling the achievement list while NotClickable is set,
 * the normal menu while no tutorial has started, and doing nothing otherwise. A press stores its
 * target in clickedOn2, and most actions run on release only if the same target is still under the
 * pointer. Player stats are statics on PlayerScript and are written to PlayerPrefs under keys that
 * begin with loadedSave. Skill purchases take money or energy, raise a stat, refresh the labels,
 * and unlock a skill once both of its paired prerequisites reach level 3.
 */
using UnityEngine;


public partial class Win : MonoBehaviour {

	/// <summary>
	/// Unity calls this once per frame. In the menu branch, the press, release and hold checks are
	/// separate ifs, so on the frame a button goes down both the press code and the hold code run.
	/// </summary>
	void Update () 
	{
		// While the achievement list is open, this branch takes all input, so the upgrade buttons,
		// Escape and notifications are ignored until Unflicker runs.
		if (NotClickable) {

			// The simulated flags let a controller cursor follow the same paths as the mouse, and
			// either source counts as one press.
			if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown) {
				// Each press starts a fresh drag. clicked gates the hold branch, so once the list
				// hits an edge it stops following the finger until the next press.
				moved = false;
				clicked = true;
				// Only a press on "Close" is remembered. Any other hit is blanked, so a drag that
				// starts elsewhere can never close the list on release.
				rezzz = RaycastFunct (Input.mousePosition);
				if(rezzz != "Close"){
					rezzz = string.Empty;
				}
				// Both ends start at the press height, so the first hold frame gives zero force
				// instead of a jump from an old position.
				StartY = EndY = Input.mousePosition.y;
			}

			else if (Input.GetMouseButtonUp (0) || MogaCursorScript.simulateMouseButtonUp) {

				// Only the drag positions are cleared on release. force is kept, so the list keeps
				// gliding and fades by the per-frame factor below.
				StartY = EndY = 0;
				string rez = RaycastFunct (Input.mousePosition);
				// Close needs both the press and the release on it. rezzz is also tested because
				// two empty names would otherwise count as a match.
				if (rez == rezzz && rezzz == "Close") {
						StartCoroutine ("Unflicker");
				} 
			}

			else if (Input.GetMouseButton (0) || MogaCursorScript.simulateMouseButton) {
			
					// clicked can be false while the button is still held, after an edge was hit.
					// The drag is then ignored.
					if (clicked) {
							EndY = Input.mousePosition.y;
							// Dividing by aspectRatio scales finger motion to the screen shape. A
							// finger moving up 20 pixels with aspectRatio 2 gives force -10, and
							// the list then moves up 5 units.
							force = (StartY - EndY) / aspectRatio;
						    // StartY is moved up each frame, so force is the movement of this
						    // frame only, not the total drag distance.
						    StartY = EndY;
							// A frame with no movement leaves force at zero and moved unchanged.
							if (force !=  0) {
									timeClicked = 0.0f;
									moved = true;
							}
						
					}
			}

			// The list may move only while its y stays between -5.5 and 4.5. Past either edge the
			// drag is cut off and a small opposite force pushes it back inside.
			if (achivmentHolder.transform.position.y - force * 0.5f < 4.5f) {
					if (achivmentHolder.transform.position.y - force * 0.5f > -5.5f) {
							// The list moves by half the force, in the opposite sign, so a
							// negative force from an upward drag moves the list up.
							achivmentHolder.transform.Translate (0, -force * 0.5f, 0);
							// Each frame keeps 92% of the force, so a flick of 1 fades to about
							// 0.43 after 10 frames.
							force = force * 0.92f;
					} else {
							// Clearing clicked stops the held finger from driving the list any
							// further. The next press sets it again.
							clicked = false;
							// The push back is a fixed 0.05 units per frame (0.1 times 0.5). It
							// repeats each frame until the list is back within range.
							force = -0.1f;
							achivmentHolder.transform.Translate (0, -force * 0.5f, 0);
					}
			} else {
					clicked = false;
					force = 0.1f;
					achivmentHolder.transform.Translate (0, -force * 0.5f, 0);
			}
		} else if(!tutorialStarted){

			// Escape saves only after the second tutorial is marked done, and backingUp stops a
			// held or repeated key from saving and animating twice.
			if(( Input.GetKeyUp(KeyCode.Escape)||MogaCursorScript.simulateEscapeUp)&& !backingUp){
				if(PlayerPrefs.HasKey("Tutorial2")){
					
					backingUp = true;
					// Every stat key is loadedSave followed by the stat name, so each save slot
					// keeps its own copy. Play and Back write the same key set, and all three must
					// stay in step for a slot to reload the same stats.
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
					// fireRate is stored under the key BulletSpeed, so any reader has to use that
					// key name.
					PlayerPrefs.SetFloat(PlayerScript.loadedSave+"BulletSpeed",PlayerScript.fireRate);
					PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerSpeed",PlayerScript.playerSpeed);
					PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ScaterPercente", PlayerScript.scaterPercent);
					PlayerPrefs.SetInt(PlayerScript.loadedSave+"EnergyPoints",PlayerScript.energyPoints);
					PlayerPrefs.SetInt(PlayerScript.loadedSave+"Level",LevelManager.Level);
					// The slot summary is stored under "Save"+slot, unlike the other keys, which
					// put the slot first. Its text looks like "Level: 3\n\n1200\n\n450".
					string saveString = "Level: "+LevelManager.Level+"\n\n"+ PlayerScript.money +"\n\n" +PlayerScript.energyPoints;
					PlayerPrefs.SetString("Save"+PlayerScript.loadedSave, saveString);
					
					// saveInvertory turns the inventory into one string. The equipped index, -1
					// when nothing is worn, is stored next to it.
					PlayerPrefs.SetString(PlayerScript.loadedSave+"Invertory", PlayerScript.saveInvertory());
					PlayerPrefs.SetInt(PlayerScript.loadedSave+"Equipped", PlayerScript.equipped);
					// Save writes the preferences to disk before the exit animation starts.
					PlayerPrefs.Save ();
					First.Back = true;
					
					// Starting at the end with speed -1 plays MovLeft1 backwards, sliding the
					// screen out the way it came in.
					animation["MovLeft1"].time = animation["MovLeft1"].length;
					animation["MovLeft1"].speed = -1;
			
					animation.Play("MovLeft1");
				}
			}

			
			// Money and energy labels are refreshed every frame, so purchases and in-app grants
			// show at once.
			MoneyText.text = PlayerScript.money.ToString("F0");
			// energyPoints is an int, so F0 prints it as a plain whole number.
			EnergyText.text = PlayerScript.energyPoints.ToString("F0");
			
			// The press stores what was pressed and plays its press animation, and the action
			// waits for the matching release. When a notification is pending, it takes the press
			// instead.
			if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown) {
				// The unlock notice is checked before the HP and Mana notices, so one press
				// dismisses at most one notice.
				if(NeedToHideNotification){
					// Taps within one second of the notification appearing are ignored, so the tap
					// that caused it does not dismiss it at once.
					if(startTime +1.0f < Time.time){
						// NeedToHideNotification2 marks that this press started the hide. The
						// release below clears both flags only then.
						NeedToHideNotification2 = true;
						GameObject.Find("NotificationText").animation.Stop("NotificationText");
						GameObject.Find("NotificationText").animation.Play("NotificationTextExits");
						
						GameObject.Find("NotificationText").animation.Stop("NotificationRotateExit");
						GameObject.Find("NotificationRotate2").animation.Play("NotificationRotateExit");
						GameObject.Find("NotificationText").animation.Stop("NotificationRotateExit");
						GameObject.Find("NotificationRotate").animation.Play("NotificationRotateExit");
						GameObject.Find("NotificationText").animation.Stop("NotificationRotateExit");
						GameObject.Find("NotificationRotate3").animation.Play("NotificationRotateExit");
						GameObject.Find("NotificationText").animation.Stop("NotificationAway");
						GameObject.Find("Notification").animation.Play("NotificationAway");
						GameObject.Find("NotificationText").animation.Stop("NotificationIconAway");
						GameObject.Find("NotificationIcon").animation.Play("NotificationIconAway");
			
						GameObject.Find("NotificationText").animation.Stop("AnimBackOut");
		    			GameObject.Find("UnlockedBack").animation.Play("AnimBackOut");
						// Dismissing this notice also switches to the inventory view through
						// Transition, which is started by name with the view name as its argument.
						StartCoroutine("Transition", "Invertory");
					}
				}else if(NeedToHideNotificationHp && NotificationTime+1.0f < Time.time){
					// Speed 3 plays the exit animation three times faster than normal. HideManaHP
					// is started in the same frame.
					GameObject.Find("UnlockedHP").animation["UnlockAwayHp"].speed = 3;
	    			GameObject.Find("UnlockedHP").animation.Play("UnlockAwayHp");
					StartCoroutine("HideManaHP");
				}else if(NeedToHideNotificationMana && NotificationTime+1.0f < Time.time){
					GameObject.Find("UnlockedMana").animation["UnlockAwayMana"].speed = 3;
	    			GameObject.Find("UnlockedMana").animation.Play("UnlockAwayMana");
					StartCoroutine("HideManaHP");
				}else{
					// No notice is up, so the press goes to whatever RaycastFunct reports under
					// the pointer.
					string rtr = RaycastFunct (Input.mousePosition);

					// An empty name means nothing was hit. The press then changes nothing and
					// leaves clickedOn2 as it was.
					if(rtr != string.Empty ){
						// While a tutorial step is active, every target except the one being
						// taught is blanked, so other buttons do nothing.
						if(tutorialDamage){
							// Hitting the taught target sets tutorialStarted. From the next frame
							// the whole menu branch stops running, because it requires
							// tutorialStarted to be false.
							if(rtr != "Damage"){
								rtr = string.Empty;
							}else{tutorialDamage = false; tutorialStarted = true;} 
						}
						
						if(tutorialBlast){
							if(rtr != "EnergyBlast"){
								rtr = string.Empty;
							}else{tutorialBlast = false; tutorialStarted = true;} 
						}
						// Unlike the other two steps, the buy step keeps its flag here. Only a
						// successful Damage or EnergyBlast purchase clears it.
						if(tutorialBuy){
							if(rtr != "Upgrade")
								rtr = string.Empty;
							// In the buy step the selection is forced. Damage below 19 means the
							// Damage lesson is the one running, otherwise EnergyBlast.
							if(PlayerScript.playerDamage < 19) clickedOn = "Damage"; else clickedOn = "EnergyBlast"; 
						}
						// Only these names get a press animation and go into clickedOn2. Skills
						// and items clear clickedOn2, so releasing on them selects instead of
						// acting.
						if(	rtr.Contains("aItem")||rtr=="AchIcon"||rtr=="moreApps" ||rtr=="Equip" || rtr=="Upgrade" || rtr=="Play" ||rtr=="Back" || rtr=="Skills" || rtr=="Invertory" || rtr=="InApp" || rtr=="InAppBack"){
							// Mode 1 is the press animation. The release code calls AnimateButton
							// with 2 for the same name.
							AnimateButton(rtr, 1);
							clickedOn2 = rtr;
						}else{
							clickedOn2 = string.Empty;
						}
					}
				}
			}

			// The release acts only if the pointer is still over the name stored in clickedOn2 at
			// press time, so sliding off a button cancels it.
			if (Input.GetMouseButtonUp (0) || MogaCursorScript.simulateMouseButtonUp) {
				if(NeedToHideNotification){
					if(NeedToHideNotification2){
						// A release after the dismissing press clears both flags and opens the
						// menu to input again. A release after a press that came too early leaves
						// the notice up.
						NeedToHideNotification2 = NeedToHideNotification = false;
					}
					
				}else if(!NeedToHideNotificationHp && !NeedToHideNotificationMana){

					// Clears the hover highlight left by the drag branch. The InApp page uses its
					// own highlight routine.
					if(OnTop !="InApp"){
						AnimateButton2(clickedOnMove, string.Empty);
					}else{
						AnimateButton3(clickedOnMove, string.Empty);
					}
					// This guards against clickedOn2 being null. string.Empty passes the guard but
					// matches no name below.
					if(clickedOn2 != null){
						if(clickedOn2.Contains("aItem")||clickedOn2=="AchIcon"||clickedOn2=="moreApps" ||clickedOn2=="Play" || clickedOn2=="Back" || clickedOn2=="Upgrade" || clickedOn2=="Equip" || clickedOn2=="Skills" || clickedOn2=="Invertory" || clickedOn2=="InApp" || clickedOn2=="InAppBack"){
							AnimateButton(clickedOn2, 2);
						}
					}
					// The name is read again at release time and compared with clickedOn2 in every
					// action that follows.
					string rtr = RaycastFunct (Input.mousePosition);
					// During tutorials the description panel stays on the taught skill, whatever
					// was under the finger.
					if(tutorialDamage){
						setTexts("Damage");
					}else if(tutorialBlast){
						setTexts("EnergyBlast");
					}else if(tutorialBuy){
						if(PlayerScript.playerDamage < 19)setTexts("Damage"); else setTexts("EnergyBlast");
					}else{
						setTexts(rtr);
					}



					// Contains matches any aItem name holding the digit, so each pack button name
					// must hold only one of the digits 1 to 6.
					if(clickedOn2 == rtr && rtr.Contains("aItem")){				
						// clickedOn2 is cleared at once, so another release over the same button
						// needs a fresh press before it can act again.
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;
						if(rtr.Contains("1")){
							// Unity adds the (Clone) suffix to instantiated prefabs, so this finds
							// the spawned copy by name. SendMessage passes the product id string,
							// and that object handles the purchase.
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms1500");
						}
						if(rtr.Contains("2")){
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms3500");
						}
						if(rtr.Contains("3")){
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms10000");
						}
						if(rtr.Contains("4")){
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins5000");
						}
						if(rtr.Contains("5")){
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins12000");
						}
						if(rtr.Contains("6")){
							GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins50000");
						}
					}
					
					if(clickedOn2 == rtr && rtr=="AchIcon" ){	
						
						// Flicker starts and NotClickable is set in the same frame, so from the
						// next frame Update runs the achievement list branch at the top.
						StartCoroutine("Flicker");
						NotClickable = true;
						// Native calls fail outside an Android build or when the activity lacks
						// the method. The exception is dropped so the menu keeps working.
						try{
							// UnityPlayer's static currentActivity gives the running Android
							// activity. The using blocks dispose both Java references after the
							// call.
							using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							{
								using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
								{
									unityActivity.Call("ShowAchievements");
								}
							}
						}
						
						catch(System.Exception ex){
						}
					} 
					
					if(clickedOn2 == rtr && rtr=="moreApps" ){	
						
						
						// This uses the same activity lookup, calling moreapps. Nothing else on
						// the menu changes.
						try{
							using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							{
								using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
								{
									unityActivity.Call("moreapps");
								}
							}
						}
						
						catch(System.Exception ex){
						}
					} 
					// This closes the achievement list from the menu branch, clearing NotClickable
					// at once while Unflicker runs.
					if(clickedOn2 == rtr && rtr=="Close" ){	
						StartCoroutine("Unflicker");
						NotClickable = false;
					} 
					if(clickedOn2 == rtr && rtr == "Play"){			
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;
						// The same keys are written as on Back and Escape, so a level starts from
						// the stats just bought.
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDmg", PlayerScript.iceDmg);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDur", PlayerScript.iceDur);				
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ChargedBlast", PlayerScript.chargedBlast);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDmg", PlayerScript.cloneDmg);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDur", PlayerScript.cloneDuration);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Critical", PlayerScript.criticalChance);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Stun", PlayerScript.stunChance);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxHP", PlayerScript.MaxHP);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"ScaterLevel", PlayerScript.ScatterLevel);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxMana", PlayerScript.MaxMana);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Money", PlayerScript.money);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerDamage", PlayerScript.playerDamage);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"NumberofGuns", PlayerScript.gunNumber);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"BulletSpeed",PlayerScript.fireRate);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerSpeed",PlayerScript.playerSpeed);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ScaterPercente", PlayerScript.scaterPercent);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"EnergyPoints",PlayerScript.energyPoints);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Level",LevelManager.Level);
						string saveString = "Level: "+LevelManager.Level+"\n\n"+ PlayerScript.money +"\n\n" +PlayerScript.energyPoints;
						PlayerPrefs.SetString("Save"+PlayerScript.loadedSave, saveString);
						PlayerPrefs.SetString(PlayerScript.loadedSave+"Invertory", PlayerScript.saveInvertory());
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Equipped", PlayerScript.equipped);
						Application.LoadLevel("LoadingScene");
					}
					// Invertory and Skills switch views through Transition. The store pages InApp
					// and InAppBack use Transition2. Each is passed the button name.
					if(clickedOn2 == rtr && rtr =="Invertory"){
						StartCoroutine("Transition", rtr);	
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;
					}
					if(clickedOn2 == rtr && rtr =="Skills"){
						StartCoroutine("Transition", rtr);	
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;
					}
					
					if(clickedOn2 == rtr && rtr == "InApp"){
						StartCoroutine("Transition2", rtr);	
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;	
					}
					if(clickedOn2 == rtr && rtr == "InAppBack"){
						StartCoroutine("Transition2", rtr);	
						AnimateButton(clickedOn2,2);
						clickedOn2 = string.Empty;	
					}
					
					// Back writes the same keys as Escape and plays the same reversed MovLeft1
					// slide. It does not test Tutorial2 or backingUp.
					if(clickedOn2 == rtr && rtr == "Back"){		
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDmg", PlayerScript.iceDmg);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"IceDur", PlayerScript.iceDur);				
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ChargedBlast", PlayerScript.chargedBlast);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDmg", PlayerScript.cloneDmg);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"CloneDur", PlayerScript.cloneDuration);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Critical", PlayerScript.criticalChance);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"ScaterLevel", PlayerScript.ScatterLevel);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"Stun", PlayerScript.stunChance);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxHP", PlayerScript.MaxHP);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"MaxMana", PlayerScript.MaxMana);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Money", PlayerScript.money);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerDamage", PlayerScript.playerDamage);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"NumberofGuns", PlayerScript.gunNumber);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"BulletSpeed",PlayerScript.fireRate);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"PlayerSpeed",PlayerScript.playerSpeed);
						PlayerPrefs.SetFloat(PlayerScript.loadedSave+"ScaterPercente", PlayerScript.scaterPercent);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"EnergyPoints",PlayerScript.energyPoints);
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Level",LevelManager.Level);
						string saveString = "Level: "+LevelManager.Level+"\n\n"+ PlayerScript.money +"\n\n" +PlayerScript.energyPoints;
						PlayerPrefs.SetString("Save"+PlayerScript.loadedSave, saveString);
						
						PlayerPrefs.SetString(PlayerScript.loadedSave+"Invertory", PlayerScript.saveInvertory());
						PlayerPrefs.SetInt(PlayerScript.loadedSave+"Equipped", PlayerScript.equipped);
						PlayerPrefs.Save ();
						First.Back = true;
						
						animation["MovLeft1"].time = animation["MovLeft1"].length;
						animation["MovLeft1"].speed = -1;
						
						animation.Play("MovLeft1");
					}

					// Upgrade acts on the skill last selected in clickedOn. Each skill below is
					// its own if, but clickedOn holds one name, so at most one of them runs.
					if(clickedOn2 == rtr && rtr=="Upgrade"){
						AnimateButton(clickedOn2, 2);
						clickedOn2 = string.Empty;
						// Play and Back are excluded because tapping them stores their names in
						// clickedOn through the selection branch at the end.
						if(clickedOn != string.Empty &&clickedOn !="Play" && clickedOn !="Back"){
							// OnTop names the current view. Outside the skills view, Upgrade only
							// plays its button animation, and setTexts is skipped too.
							if(OnTop == "Skills"){
								if(clickedOn == "Scatter"){
									// Scatter costs 1000+500*level and caps at 35. Level 2 costs
									// 2000. It also needs Critical and Stun at 3 or more.
									if(PlayerScript.ScatterLevel < 35 && PlayerScript.money >= 1000+500*PlayerScript.ScatterLevel){	
										// With enough money but Critical or Stun below 3, nothing
										// happens. The store opens only when money is short.
										if(PlayerScript.criticalChance >=3 && PlayerScript.stunChance >= 3 ){
											// The cost is taken before ScatterLevel changes, so
											// level n pays 1000+500n and the first purchase pays
											// 1000.
											PlayerScript.money-= (1000+500*PlayerScript.ScatterLevel);
											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														// UpgradeSkill reports the purchase to the activity
														// by skill name. Some of these names differ from the
														// menu names, such as Battery for Capacity and Salvo
														// for Dual.
														unityActivity.Call("UpgradeSkill", "Scatter");
													}
												}
											}

											catch(System.Exception ex){
											}

											// A gun is added on the first purchase and on every
											// fifth Scatter level. All other levels only widen
											// scaterPercent by 0.2 divided by the current gun
											// count.
											if(PlayerScript.ScatterLevel%5 == 0 || PlayerScript.gunNumber ==1){
												// The pre-increment raises gunNumber before the
												// division, so the spread is rescaled from the old
												// gun count to the new one. For example, 0.6 with 2
												// guns becomes 0.6*2/3 = 0.4.
												PlayerScript.scaterPercent = PlayerScript.scaterPercent * PlayerScript.gunNumber /(++PlayerScript.gunNumber);
												PlayerScript.ScatterLevel++;		
															
												if(PlayerScript.gunNumber >=2){
													GameObject.Find("ScatterBar").transform.renderer.enabled = true;
												}
												// The first purchase raises gunNumber from 1 to 2
												// and loads Baars/scatter01.
												if(PlayerScript.gunNumber-1<8){
													// Bar textures exist for indices 0 to 7 only, so the
													// gun count past 8 leaves the last texture in place.
													GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/scatter0"+(PlayerScript.gunNumber-1)) as Texture;
												}
											}else{
												// With 3 guns, each of these levels adds 0.2/3,
												// about 0.067, so more guns widen the spread more
												// slowly.
												PlayerScript.scaterPercent += 0.2f/PlayerScript.gunNumber;
												PlayerScript.ScatterLevel++;		

											}
											// At level 35 the cost label reads MAX, because no
											// further purchase is accepted.
											if(PlayerScript.ScatterLevel != 35){
												// The color shows whether the next level is
												// affordable: red when short, green otherwise. Every
												// skill below follows the same rule.
												if(PlayerScript.money < (1000+500*PlayerScript.ScatterLevel)){
													costText.color = Color.red;
												}else{
													costText.color = Color.green;
												}
												costText.text = (1000+500*PlayerScript.ScatterLevel).ToString("F0");
											}else{
												costText.text = "MAX";
											}
											GameObject.Find("upgradeMenu").transform.FindChild("Scatter").FindChild("ScatterText").renderer.enabled = true;
											if(PlayerScript.ScatterLevel == 35){	
												GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = ("MAX");
											}else{
												GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = (PlayerScript.ScatterLevel).ToString("F0");
											}
											// After any successful purchase, the selected skill's
											// texture under upgradeMenuTextures is turned on.
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
										}
									}else if(PlayerScript.money < 1000+500*PlayerScript.ScatterLevel){
										StartCoroutine("Transition2", "InApp");	
									}
								}
								if(clickedOn=="Barrier"){
									// The Barrier cost follows MaxHP. At 100 it is 400+100*1 =
									// 500, and at 110 it is 600.
									if(PlayerScript.energyPoints >= 400+100*(int)(PlayerScript.MaxHP/10-9)){
										// MaxHP is a float. MaxHP/10-9 is computed in float and
										// truncated by the int cast before the multiply.
										PlayerScript.energyPoints -= (400+100*(int)(PlayerScript.MaxHP/10-9));
										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "Barrier");
												}
											}
										}

										catch(System.Exception ex){
										}
	
										// Each Barrier level adds 10 max HP, which also raises the
										// next cost by 100.
										PlayerScript.MaxHP += 10;
													
										// MaxHP reaches 110 only on the first Barrier purchase, so
										// the HP unlock notice shows once.
										if(PlayerScript.MaxHP == 110){
											GameObject.Find("UnlockedHP").animation["UnlockAppear"].speed = 2.0f;
	
											// The sound plays only when BeginScript.soundOn is
											// set. The unlock animation plays either way.
											if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
											// NotificationTime starts the one-second guard that
											// the press code checks before a tap may dismiss this
											// notice.
											NotificationTime = Time.time;
											GameObject.Find("UnlockedHP").animation.Play("UnlockAppear");
											// While this flag is set, hold and release handling
											// are blocked until the notice is dismissed.
											NeedToHideNotificationHp = true;
										}
										if(PlayerScript.energyPoints < 400+100*(int)(PlayerScript.MaxHP/10-9)){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}

										costText.text = (400+100*(int)(PlayerScript.MaxHP/10-9)).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("Barrier").FindChild("BarrierText").renderer.enabled = true;
										// The displayed level is (MaxHP-100)/10, so 130 shows 3.
										GameObject.Find("upgradeMenu").transform.FindChild("Barrier").GetComponentInChildren<TextMesh>().text = (((PlayerScript.MaxHP-100)/10)).ToString("F0");
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
										
										if(PlayerScript.MaxHP>=110){
											GameObject.Find("BarrierBar").transform.renderer.enabled = true;
										}
										// The bar texture index is (MaxHP-110)/100, so 310 uses
										// barrier2, and indices 5 and up keep the previous
										// texture.
										if(((int)(PlayerScript.MaxHP-110)/100)<5){
											GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/barrier"+(int)(PlayerScript.MaxHP-110)/100) as Texture;
										}			
										// Freeze unlocks when Barrier reaches exactly level 3 with
										// EnergyBlast already at 3 or more. The EnergyBlast branch
										// holds the mirror check, so whichever reaches 3 second
										// does the unlock.
										if((((PlayerScript.iceDmg-60)/5) >= 3) && (((PlayerScript.MaxHP-100)/10) == 3)){	
											// UnlockedMenu runs as a coroutine for the newly
											// opened skill. Its menu entry gets the enabledMenu
											// material at once.
											StartCoroutine(UnlockedMenu("Freeze"));
											GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.sharedMaterial = enabledMenu;
										}
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
								}
								if(clickedOn=="Capacity"){
									
									// The Capacity cost is 400+100*(1+(MaxMana-100)/20). At 100 it
									// is 500, and at 120 it is 600.
									if(PlayerScript.energyPoints >= 400+100*(1+(int)((PlayerScript.MaxMana-100)/20))){
										// The float result is truncated by the cast. MaxMana 130
										// gives (30/20)=1.5, which becomes 1, a cost of 600, the
										// same as at 120.
										PlayerScript.energyPoints -=  400+100*(1+(int)((PlayerScript.MaxMana-100)/20));
										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "Battery");
												}
											}
										}

										catch(System.Exception ex){
										}				
										PlayerScript.MaxMana += 20;
										// MaxMana reaches 120 only on the first Capacity purchase,
										// so the mana unlock notice shows once.
										if(PlayerScript.MaxMana == 120){
											GameObject.Find("UnlockedMana").animation["UnlockAppear"].speed = 2.0f;

											if(BeginScript.soundOn)GameObject.Find("NotificationSound").audio.Play();
											NeedToHideNotificationMana = true;
											GameObject.Find("UnlockedMana").animation.Play("UnlockAppear");
											NotificationTime = Time.time;
										}
										if(PlayerScript.energyPoints < 400+100*(1+(int)((PlayerScript.MaxMana-100)/20))){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}
										costText.text = (400+100*(1+(int)((PlayerScript.MaxMana-100)/20))).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("Capacity").FindChild("CapacityText").renderer.enabled = true;
										// The level label is (MaxMana-100)/20, so 160 shows 3.
										GameObject.Find("upgradeMenu").transform.FindChild("Capacity").GetComponentInChildren<TextMesh>().text = (((PlayerScript.MaxMana-100)/20)).ToString("F0");
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
										
										// The bar check uses 110 while mana moves in steps of 20,
										// so any MaxMana of 120 or more shows the bar.
										if(PlayerScript.MaxMana>=110){
											GameObject.Find("CapacityBar").transform.renderer.enabled = true;
										}
										// The texture index is (MaxMana-120)/200, so 520 uses
										// battery2.
										if(((int)(PlayerScript.MaxMana-120)/200)<5){
											GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/battery"+(int)(PlayerScript.MaxMana-120)/200) as Texture;
										}

										// DualTime unlocks when Capacity reaches exactly 3 with
										// Dual at 3 or more. The Dual branch holds the mirror
										// check.
										if((PlayerScript.cloneDmg-99) >= 3  && ((PlayerScript.MaxMana-100)/20) == 3){
											StartCoroutine(UnlockedMenu("DualTime"));
											GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.sharedMaterial = enabledMenu;
										}
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
									
								}
								
								if(clickedOn == "Damage"){
									// This is integer arithmetic: the multiply runs before the
									// divide. Damage 18 costs 500, and damage 22 costs 500+200*4/4
									// = 700.
									if(PlayerScript.money >= (500+200*(PlayerScript.playerDamage-18)/4) ){
										PlayerScript.money-= (500+200*(PlayerScript.playerDamage-18)/4);
										// Each Damage level adds 4. The level shown is
										// (playerDamage-18)/4 in integer division, so 22 shows 1.
										PlayerScript.playerDamage+=4;
										// Any successful purchase ends the buy tutorial step.
										tutorialBuy = false;
										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "IntenseShooter");
												}
											}
										}

										catch(System.Exception ex){
										}				
										if(PlayerScript.money < (500+200*(PlayerScript.playerDamage-18)/4) ){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}
										costText.text = (500+200*(PlayerScript.playerDamage-18)/4).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText").renderer.enabled = true;
										GameObject.Find("upgradeMenu").transform.FindChild("Damage").GetComponentInChildren<TextMesh>().text = (((PlayerScript.playerDamage-18)/4).ToString("F0"));
										GameObject.Find("upgradeMenuTextures").transform.FindChild("Damage").renderer.enabled = true;
										// The equipped item's bonus is shown beside the level in
										// the same units, with damage divided by 4.
										if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Damage > 0){
											// The item's Damage is divided by 4 and shown with a
											// plus sign, so an item with Damage 8 shows +2.
											GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Damage/4;
											GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = true;
										}else{
											GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = false;
										}
										
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
									
										// Stun unlocks once, when damage goes from 26 to 30,
										// giving level (30-18)/4 = 3.
										if((PlayerScript.playerDamage-18)/4 == 3 ){	
											StartCoroutine(UnlockedMenu("Stun"));
											GameObject.Find("upgradeMenu").transform.FindChild("Stun").renderer.sharedMaterial = enabledMenu;
										}
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								if(clickedOn == "Dual"){
									// The Dual cost is 150+50*(cloneDmg-99). At 100 it is 200.
									if(PlayerScript.energyPoints >= 150+50*((int)(PlayerScript.cloneDmg-99))){
										// cloneDmg is a float, and its amount above 99 is cast to
										// int. A value of 101 costs 150+50*2 = 250.
										PlayerScript.energyPoints -= (150+50*(int)(PlayerScript.cloneDmg-99));
										// Dual adds 1 to cloneDmg, so its level is cloneDmg-99,
										// and 102 shows 3.
										PlayerScript.cloneDmg+= 1;
										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "Salvo");
												}
											}
										}

										catch(System.Exception ex){
										}
										if(PlayerScript.energyPoints < (150+50*((int)(PlayerScript.cloneDmg-99)))){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}
										costText.text = (150+50*((int)(PlayerScript.cloneDmg-99))).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("Dual").FindChild("DualText").renderer.enabled = true;
										GameObject.Find("upgradeMenu").transform.FindChild("Dual").GetComponentInChildren<TextMesh>().text = ((PlayerScript.cloneDmg-99)).ToString("F0");
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
															
										if( ((int)(PlayerScript.cloneDmg-99) == 3) && (((PlayerScript.MaxMana-100)/20) >= 3) ){
											StartCoroutine(UnlockedMenu("DualTime"));
											GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.sharedMaterial = enabledMenu;
										}
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
								}
								if(clickedOn == "DualTime"){
									// The DualTime cost is 500+100*((cloneDuration-4.5)/0.5). At
									// 5.0 it is 600.
									if(PlayerScript.energyPoints >= 500+100*((int)((PlayerScript.cloneDuration-4.5f)/0.5f))){
										// DualTime needs both Dual and Capacity at 3 or more. With
										// enough energy but those unmet, nothing happens. The
										// store opens whenever energy is short.
										if( (((int)(PlayerScript.cloneDmg-99) >= 3) && (((PlayerScript.MaxMana-100)/20) >= 3))){
										
											PlayerScript.energyPoints -=  500+100*((int)((PlayerScript.cloneDuration-4.5f)/0.5f));
											// Each level adds 0.5 to cloneDuration. Sums of 4.5
											// and 0.5 are exact in binary floating point, so the
											// exact level-3 test below holds.
											PlayerScript.cloneDuration+=0.5f;

											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														unityActivity.Call("UpgradeSkill", "SalvoTime");
													}
												}
											}

											catch(System.Exception ex){
											}
											if(( 500+100*((int)((PlayerScript.cloneDuration-4.5f)/0.5f))) < PlayerScript.energyPoints){
												costText.color = Color.red;
											}else{
												costText.color = Color.green;
											}
											// The color set here is the one that stays: red when
											// the energy left is below the next cost.
											if(PlayerScript.energyPoints < ( 500+100*((int)((PlayerScript.cloneDuration-4.5f)/0.5f))) ){
												costText.color = Color.red;
											}else{
												costText.color = Color.green;
											}
											costText.text = ( 500+100*((int)((PlayerScript.cloneDuration-4.5f)/0.5f))).ToString("F0");	
											GameObject.Find("upgradeMenu").transform.FindChild("DualTime").FindChild("DualTimeText").renderer.enabled = true;
											// The level label is (cloneDuration-4.5)/0.5, so 6.0
											// shows 3.
											GameObject.Find("upgradeMenu").transform.FindChild("DualTime").GetComponentInChildren<TextMesh>().text = (((PlayerScript.cloneDuration-4.5f)/0.5f)).ToString("F0");
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;			
									
											// Mega unlocks when DualTime reaches exactly level 3
											// with Freeze at 3 or more. The Freeze branch holds
											// the mirror check.
											if( (((PlayerScript.iceDur/0.5f) >= 3) && (((PlayerScript.cloneDuration-4.5f)/0.5f) == 3))){
												StartCoroutine(UnlockedMenu("Mega"));
												GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.sharedMaterial = enabledMenu;
											}
										}
									
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								if(clickedOn == "EnergyBlast"){
									// The EnergyBlast cost is 150+50*((iceDmg-60)/5). At 60 it is
									// 150, and at 65 it is 200.
									if(PlayerScript.energyPoints >= 150+50*((int)((PlayerScript.iceDmg-60)/5))){

										// iceDmg moves in steps of 5 from 60, so (iceDmg-60)/5 is
										// the EnergyBlast level that the Freeze checks read.
										PlayerScript.energyPoints -= 150+50*((int)((PlayerScript.iceDmg-60)/5));
										PlayerScript.iceDmg+=5;
										tutorialBuy = false;
										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "EnergyBlast");
												}
											}
										}

										catch(System.Exception ex){
										}
										if(PlayerScript.energyPoints < (150+50*((int)((PlayerScript.iceDmg-60)/5)))){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}
										
										costText.text = (150+50*((int)((PlayerScript.iceDmg-60)/5))).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").FindChild("EnergyBlastText").renderer.enabled = true;
										GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").GetComponentInChildren<TextMesh>().text = (((PlayerScript.iceDmg-60)/5).ToString("F0"));
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
										
										if((((PlayerScript.iceDmg-60)/5) == 3) && (((PlayerScript.MaxHP-100)/10) >= 3)){
											StartCoroutine(UnlockedMenu("Freeze"));
											GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.sharedMaterial = enabledMenu;
										}
									}
									else{
										StartCoroutine("Transition2", "InApp");	
									}
								}

								if(clickedOn == "Freeze"){
									// The Freeze cost is 500+100*(iceDur/0.5). At 0 it is 500, and
									// at 1.0 it is 700.
									if(PlayerScript.energyPoints >= 500+100*((int)(PlayerScript.iceDur/0.5f))){
										// Freeze needs EnergyBlast and Barrier both at 3. The
										// store opens only when energy is short and these are met,
										// so a locked Freeze does nothing when tapped.
										if( ((((PlayerScript.iceDmg-60)/5) >= 3) && (((PlayerScript.MaxHP-100)/10) >= 3)) ){

											PlayerScript.energyPoints -= 500+100*((int)(PlayerScript.iceDur/0.5f));
											// iceDur steps by 0.5, so iceDur/0.5 is the Freeze
											// level, and 1.5 gives the level 3 that Mega needs.
											PlayerScript.iceDur+=0.5f;
											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														unityActivity.Call("UpgradeSkill", "EMP");
													}
												}
											}

											catch(System.Exception ex){
											}
											if(PlayerScript.energyPoints < (500+100*((int)(PlayerScript.iceDur/0.5f)))){
												costText.color = Color.red;
											}else{
												costText.color = Color.green;
											}
											costText.text = (500+100*(int)(PlayerScript.iceDur/0.5f)).ToString("F0");
											GameObject.Find("upgradeMenu").transform.FindChild("Freeze").FindChild("FreezeText").renderer.enabled = true;
											GameObject.Find("upgradeMenu").transform.FindChild("Freeze").GetComponentInChildren<TextMesh>().text = ((PlayerScript.iceDur/0.5f).ToString("F0"));
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
											
											if( (((PlayerScript.iceDur/0.5f) == 3)) && (((PlayerScript.cloneDuration-4.5f)/0.5f >= 3)) ){
												StartCoroutine(UnlockedMenu("Mega"));
												GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.sharedMaterial = enabledMenu;
											}
										}
									}else if((((PlayerScript.iceDmg-60)/5) >= 3) && (((PlayerScript.MaxHP-100)/10) >= 3)){
										StartCoroutine("Transition2", "InApp");	
									}
								}

								if(clickedOn == "Mega"){
									// The Mega cost is 1000+300*(chargedBlast*10-4). At 0.5 it is
									// 1300.
									if(PlayerScript.energyPoints >= 1000+300*((int)(PlayerScript.chargedBlast*10-4))){
										// Mega needs Freeze and DualTime both at 3 or more. The
										// store opens only when energy is short and both are met.
										if( ((PlayerScript.iceDur/0.5f) >= 3 && ((PlayerScript.cloneDuration-4.5f)/0.5f) >= 3) ){

											PlayerScript.energyPoints -= 1000+300*((int)(PlayerScript.chargedBlast*10-4));
											PlayerScript.chargedBlast+=0.1f;
											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														unityActivity.Call("UpgradeSkill", "Mayhem");
													}
												}
											}

											catch(System.Exception ex){
											}
											if(PlayerScript.energyPoints < (1000+300*((int)(PlayerScript.chargedBlast*10-4)))){
												costText.color = Color.red;
											}else{
												costText.color = Color.green;
											}
											costText.text = (1000+300*((int)(PlayerScript.chargedBlast*10-4))).ToString("F0");
											GameObject.Find("upgradeMenu").transform.FindChild("Mega").FindChild("MegaText").renderer.enabled = true;
											// The level label is (chargedBlast-0.4)*10, rounded by
											// F0, so 0.7 shows 3.
											GameObject.Find("upgradeMenu").transform.FindChild("Mega").GetComponentInChildren<TextMesh>().text = (((PlayerScript.chargedBlast-0.4f)*10).ToString("F0"));
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
											
										}
									}else if((PlayerScript.iceDur/0.5f) >= 3 && ((PlayerScript.cloneDuration-4.5f)/0.5f) >= 3 ){
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								
								if(clickedOn == "Speed"){
									// The Speed cost is 500+200*((fireRate-2)/0.2). At 2.6 it is
									// 500+200*3 = 1100.
									if(PlayerScript.money >= 500+200*((int)((PlayerScript.fireRate-2)/0.2f+0.5f))){

										PlayerScript.money -= 500+200*((int)((PlayerScript.fireRate-2)/0.2f+0.5f));
										PlayerScript.fireRate+=0.2f;

										try{
											using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
											{
												using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													unityActivity.Call("UpgradeSkill", "SwiftShooter");
												}
											}
										}

										catch(System.Exception ex){
										}

										if(PlayerScript.money < (500+200*((int)((PlayerScript.fireRate-2)/0.2f+0.5f)))){
											costText.color = Color.red;
										}else{
											costText.color = Color.green;
										}
										costText.text = (500+200*((int)((PlayerScript.fireRate-2)/0.2f+0.5f))).ToString("F0");
										GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText").renderer.enabled = true;
										GameObject.Find("upgradeMenu").transform.FindChild("Speed").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.fireRate-2)/0.2f+0.5f)).ToString("F0");
										GameObject.Find("upgradeMenuTextures").transform.FindChild("Speed").renderer.enabled = true;
										// FireRate/0.2 turns the item's fire rate into Speed
										// levels, so an item with FireRate 0.4 shows +2.
										if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate > 0){
											GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].FireRate/0.2f;
											GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = true;
										}else{
											GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = false;
										}
										
										GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
										
										// A 3 to 3.1 window is checked instead of an exact 3,
										// because repeated 0.2f additions leave float drift.
										// Critical still unlocks only at level 3.
										if(((PlayerScript.fireRate-2)/0.2f >= 3) && ((PlayerScript.fireRate-2)/0.2f <=3.1f)){
											StartCoroutine(UnlockedMenu("Critical"));
											GameObject.Find("upgradeMenu").transform.FindChild("Critical").renderer.sharedMaterial = enabledMenu;
										}
									}else{
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								if(clickedOn == "Critical"){
									// Critical costs 500+300 per point, so 3 costs 1400. It stops
									// at 99 and needs Speed level 3 or more.
									if((PlayerScript.money >= 500+300*(int)(PlayerScript.criticalChance)) && ((int)PlayerScript.criticalChance < 99)){
										// Here Speed level 3 or more is enough, with no upper
										// bound.
										if(((PlayerScript.fireRate-2)/0.2f >= 3)){
											PlayerScript.money -= 500+300*(int)(PlayerScript.criticalChance);
											// Critical rises one point per level, so its level and
											// its chance are the same number.
											PlayerScript.criticalChance++;
											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														unityActivity.Call("UpgradeSkill", "Surgeon");
													}
												}
											}

											catch(System.Exception ex){
											}
											// At 99 both the cost label and the level label switch
											// to a max text, and the check above refuses further
											// purchases.
											if(((int)PlayerScript.criticalChance < 99)){
												if(PlayerScript.money < (500+300*(int)(PlayerScript.criticalChance))){
													costText.color = Color.red;
												}else{
													costText.color = Color.green;
												}
												costText.text = (500+300*(int)(PlayerScript.criticalChance)).ToString("F0");
											}else{
												costText.text = "MAX";
											}
											
											
											GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText").renderer.enabled = true;
											if(((int)PlayerScript.criticalChance < 99)){
												GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = (((int)PlayerScript.criticalChance)).ToString("F0");
												if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Critical > 0){
													GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Critical;
													GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = true;
												}else{
													GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = false;
												}
											
											}else{
												GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = ("max");	
											}
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
											// Scatter unlocks when Critical reaches exactly 3 with
											// Stun at 3 or more. The Stun branch holds the mirror
											// check.
											if((PlayerScript.criticalChance == 3) && PlayerScript.stunChance>=3){		
												StartCoroutine(UnlockedMenu("Scatter"));
												GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.sharedMaterial = enabledMenu;
											}	
										}
									}else if((((PlayerScript.fireRate-2)/0.2f) >= 3)){
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								if(clickedOn == "Stun"){
									// Stun is priced like Critical, stops at 99, and needs damage
									// level 3.
									if((PlayerScript.money >= 500+300*(int)(PlayerScript.stunChance)) && (PlayerScript.stunChance < 99)){

										// A damage level of 3 or more, (playerDamage-18)/4, means
										// playerDamage is 30 or higher.
										if(((PlayerScript.playerDamage-18)/4 >= 3)){
											PlayerScript.money -= 500+300*(int)(PlayerScript.stunChance);
											PlayerScript.stunChance++;
											try{
												using(var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												{
													using(var unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														unityActivity.Call("UpgradeSkill", "Shock");
													}
												}
											}

											catch(System.Exception ex){
											}
											if(PlayerScript.stunChance < 99){
												if(PlayerScript.money < (500+300*(int)(PlayerScript.stunChance))){
													costText.color = Color.red;
												}else{
													costText.color = Color.green;
												}
												costText.text = (500+300*(int)(PlayerScript.stunChance)).ToString("F0");
											}else{
												costText.text = "MAX";
											}
											GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText").renderer.enabled = true;
											if(PlayerScript.stunChance < 99){
												GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = (PlayerScript.stunChance).ToString("F0");
												if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Stun > 0){
													GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Stun;
													GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = true;
												}else{
													GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = false;
												}
											}else{
												GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = ("MAX");
											}
											GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
											if(PlayerScript.criticalChance >=3 && PlayerScript.stunChance == 3 ){	
												StartCoroutine(UnlockedMenu("Scatter"));
												GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.sharedMaterial = enabledMenu;
											}	
										}
										
									}else if(((PlayerScript.playerDamage-18)/4 >= 3)){
										StartCoroutine("Transition2", "InApp");	
									}
								}
								
								
								// Refreshes the description for the selected skill after any
								// purchase attempt, including a failed one.
								setTexts(clickedOn);
							}
						}
					}
					// Equip acts only in the inventory view and uses the item last selected in
					// clickedOn.
					if(rtr=="Equip"){
						AnimateButton(clickedOn2, 2);
						clickedOn2 = string.Empty;
						if(clickedOn != string.Empty &&clickedOn !="Play" && clickedOn !="Back"){						
							
							if(OnTop == "Invertory"){
								
								// Each digit from 1 to 7 is checked in turn, and the digit in the
								// item name picks the slot one lower: a name holding 3 equips
								// index 2.
								if(clickedOn.Contains("1")){

									// A locked item is ignored, and the current item stays
									// equipped.
									if(PlayerScript.Invertory[0].Unlocked){
										// equipped is -1 when nothing is worn. Otherwise the old
										// item's marker is hidden first, and marker names count
										// from 1 while indices count from 0.
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 0;
										// The new item's Equip marker animation plays. The old
										// marker was hidden just before.
										GameObject.Find("Item1Equip").animation.Play();
									}
								}
								
								if(clickedOn.Contains("2")){
									
									if(PlayerScript.Invertory[1].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 1;
										GameObject.Find("Item2Equip").animation.Play();
									}
								}
								
								if(clickedOn.Contains("3")){
									if(PlayerScript.Invertory[2].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 2;
										GameObject.Find("Item3Equip").animation.Play();
									}
								}
								
								if(clickedOn.Contains("4")){
									if(PlayerScript.Invertory[3].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 3;
										GameObject.Find("Item4Equip").animation.Play();
									}
								}							
								
								if(clickedOn.Contains("5")){
									if(PlayerScript.Invertory[4].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 4;
										GameObject.Find("Item5Equip").animation.Play();
									}
								}
								
								if(clickedOn.Contains("6")){
									if(PlayerScript.Invertory[5].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 5;
										GameObject.Find("Item6Equip").animation.Play();
									}
								}
								
								if(clickedOn.Contains("7")){
									if(PlayerScript.Invertory[6].Unlocked){
										if(PlayerScript.equipped > -1) GameObject.Find("Item" + (PlayerScript.equipped +1)+"Equip").renderer.enabled = false;
										PlayerScript.equipped = 6;
										GameObject.Find("Item7Equip").animation.Play();
									}
								}
								
								//Damage
								if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Damage > 0){
									GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Damage/4;
									GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = true;
								}else{
									GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = false;
								}
								//Stun	
								if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Stun > 0){
									GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Stun;
									GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = true;
								}else{
									GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = false;
								}
								//Speed
								if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate > 0){
									GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].FireRate/0.2f;
									GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = true;
								}else{
									GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = false;
								}
								//Critical
								if(PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Critical > 0){
									GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text ="+"+ PlayerScript.Invertory[PlayerScript.equipped].Critical;
									GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = true;
								}else{
									GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = false;
								}
								
								
							}
						}
					}else if(rtr != string.Empty && rtr!="Upgrade"){
						// A tapped skill or item is remembered for the next Upgrade or Equip
						// press. Pressing Upgrade itself must not overwrite the selection.
						clickedOn = rtr;
					}
				}
			}
			
			// The hold code runs every frame the button is down, including the press frame. It
			// only updates hover highlights and description text and never buys anything.
			if (Input.GetMouseButton (0) || MogaCursorScript.simulateMouseButton) {
				
				// While any notification is up, dragging does nothing, so no hover highlight or
				// selection changes underneath it.
				if(NeedToHideNotification){}else if(NeedToHideNotificationHp){}else if(NeedToHideNotificationMana){}else
				if(!NeedToHideNotificationHp && !NeedToHideNotificationMana){
					string rtr = RaycastFunct (Input.mousePosition);

					// The same tutorial blanking as on press keeps the hover highlight on the
					// taught target.
					if(tutorialDamage){
						if(rtr != "Damage"){
							rtr = string.Empty;
						}
					}
					
					if(tutorialBlast){
						if(rtr != "EnergyBlast"){
							rtr = string.Empty;
						}
					}
					if(tutorialBuy){
						if(rtr != "Upgrade")
							rtr = string.Empty;
						// The buy step also forces clickedOn here, on every frame the pointer is
						// held.
						if(PlayerScript.playerDamage < 19) clickedOn = "Damage"; else clickedOn = "EnergyBlast"; 
					}
					
					// Hovering highlights only skills and items. Navigation and action buttons
					// have their own press animation.
					if(rtr != string.Empty && !rtr.Contains("aItem") && 
						!(rtr =="Play" || rtr=="Back" || rtr=="Skills" || rtr=="Invertory" || rtr=="InApp" || rtr=="InAppBack" || rtr=="Info" || rtr=="Upgrade" || rtr=="Equip")){
					
						if(OnTop == "Skills"){	
							// In the skills view, exactly one selection frame is lit: the one
							// named like the hovered skill.
							foreach (Renderer rendererOne in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>()) {
								// Frames are matched by GameObject name, so each selection frame
								// must be named exactly like its skill's hit name.
								if(rendererOne.gameObject.name != rtr){
									rendererOne.enabled = false;
								}else{
									rendererOne.enabled = true;
									setTexts(rtr);
								}						
							}
						}else if(OnTop == "Invertory"){
							// The inventory and store views use setTexts2 and setTexts3 and have
							// no selection frame.
							setTexts2(rtr);
						}else{
							setTexts3(rtr);
						}
						if(rtr != string.Empty){
							if(OnTop != "InApp"){
								// AnimateButton2 receives the previous and the new hovered names.
								// The release passes string.Empty as the new name to clear the
								// highlight.
								AnimateButton2(clickedOnMove, rtr);
							}else{
								AnimateButton3(clickedOnMove, rtr);
							}
							// clickedOnMove holds the hovered target, so the next hover or release
							// can un-highlight it.
							clickedOnMove = rtr;
						}
					}
				}
			
			}
			if(loading){
				// While loading, the background slides in 10 pixels per frame until step reaches
				// -5 or more.
				if(step < -5){
					step += 10;
					// pixelInset is rebuilt from the current Screen.width and Screen.height.
					// Starting from -75 it takes 7 frames to reach -5 and stop.
					bckg.transform.GetComponent<GUITexture>().pixelInset = new Rect(0, step, Screen.width, Screen.height);
				}
			}
		}
	}
}
