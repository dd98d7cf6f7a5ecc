/*
 * Handles the Win behaviour's menu buttons: finding the object under the pointer or controller
 * cursor, tinting hovered and pressed buttons, running the upgrade-screen tutorial and playing an
 * unlock flash. RaycastFunct returns a hit object's name, and the AnimateButton methods take
 * object names as their keys. They find an object either directly with GameObject.Find or as a
 * child of BuyMenu, InvertoryMenu or upgradeMenu. Each tint keeps the original material in a
 * single shared field (save, save2 or save3) so it can be put back later, so only one button per
 * field can be tinted at a time. The tutorial coroutine moves forward on clicks and waits on flags
 * such as tutorialDamage, tutorialBuy and tutorialBlast, which other code clears.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Win : MonoBehaviour {

	/// <summary>
	/// Returns the name of the first collider hit within 30 units, or string.Empty when nothing is
	/// hit. When any Moga simulated-button flag is set, the ray starts at the object named "cursor"
	/// and ignores tach. Otherwise it is built from the screen position tach.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		Ray ray;

		// The controller path goes straight along world +Z from the cursor object's position
		// instead of going through the camera, so the cursor object has to sit in front of the
		// buttons along Z.
		if (MogaCursorScript.simulateMouseButtonUp ||MogaCursorScript.simulateMouseButtonDown || MogaCursorScript.simulateMouseButton) {
				//Get the raycast
			RaycastHit hit;
			if (Physics.Raycast (GameObject.Find("cursor").transform.position, Vector3.forward, out hit, 30))
				{
					return hit.transform.name;
				}

						return string.Empty;
				}

        // tach gets a fixed 4.71 added to z before it is passed in, and the ray runs from the main
        // camera through that screen point.
        ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		RaycastHit hit1;

		if (Physics.Raycast (ray, out hit1, 30))
		{
			return hit1.transform.name;
		}

		return string.Empty;
	}

	
	/// <summary>
	/// Highlights the button named novv with a 0.6-alpha copy of its material and keeps the
	/// original in save3. Unlike AnimateButton2, it does not restore the previous button. Empty
	/// names, "Info" and the named screen buttons are taken out by the first two checks.
	/// </summary>
	void AnimateButton3(string old, string novv){
		if (novv != string.Empty && novv !="Info") {
			if (!novv.Contains ("aItem") && novv != "InAppBack" && novv != "InApp" && novv != "Play" && novv != "Back" && novv != "Skills" && novv != "Invertory" && novv != "Upgrade" && novv != "Equip") {
					
					// The hover sound plays only when the hovered name changes. Stopping PlayHover
					// by name before starting it again restarts the sound instead of stacking
					// copies.
					if (old != novv && BeginScript.soundOn) {		
						StopCoroutine ("PlayHover");
						StartCoroutine ("PlayHover");
					}


		if (novv.Contains ("Item")) {
										if (novv.Contains ("aItem")) {
												save3 = GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;
												
							
												foreach (Renderer g in GameObject.Find("BuyMenu").GetComponentsInChildren<Renderer>()) {
						
														if (g.name.Contains ("Sel"))
																g.enabled = false;
												}
												Material r = new Material (GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);


												GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = r;
												
										} else {
												// An "Item" name is looked up under InvertoryMenu.
												// Its "Sel" marker is the only one left enabled,
												// because every renderer whose name contains "Sel"
												// is hidden first.
												save3 = GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;
												
												foreach (Renderer u in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>()) {
						
														if (u.name.Contains ("Sel"))
																u.enabled = false;
												}
												GameObject.Find ("InvertoryMenu").transform.FindChild (novv + "Sel").gameObject.renderer.enabled = true;

							
												Material t1 = new Material (GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);
					
												// Only alpha changes on the copy. For example, a
												// material colour (1, 0.5, 0.2, 1) becomes (1, 0.5,
												// 0.2, 0.6), and the shared original stays untouched
												// in save3.
												t1.color = new Color (t1.color.r, t1.color.g, t1.color.b, 0.6f);
												
												GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = t1;
										}
				} else {
						// A name without "Item" is treated as a skill entry and looked up under
						// upgradeMenu.
						save3 = GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;

	
				
									
										Material t = new Material (GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);
					
										t.color = new Color (t.color.r, t.color.g, t.color.b, 0.6f);
										
										GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = t;
						
					}
			} else {
					// This branch covers names in the excluded list above, which are found
					// anywhere in the scene by their exact name.
					save3 = GameObject.Find (novv).renderer.sharedMaterial;
					Material t = new Material (GameObject.Find (novv).renderer.sharedMaterial);
					t.color = new Color (t.color.r, t.color.g, t.color.b, 0.6f);
					
					GameObject.Find (novv).renderer.sharedMaterial = t;
				}
		}
	}
	/// <summary>
	/// Onoff 1 is press and anything else is release. Pressing keeps the button's material in save
	/// and shows a 0.8-alpha copy; releasing puts save back and destroys the copy if both it and
	/// the button exist.
	/// </summary>
	void AnimateButton(string btn2, int Onoff){
		// btn is null when no object has that name. Only the release branch checks for this.
		GameObject btn = GameObject.Find (btn2);

		
		if (Onoff == 1) {
									// A click sound plays on press only for these names, and only
									// while sound is on. In the Invertory screen, Equip gets its
									// own sound.
									if (btn2.Contains ("aItem") || btn2 == "Skills" || btn2 == "Equip" || btn2 == "Back" || btn2 == "Play" || btn2 == "Invertory" || btn2 == "InApp" || btn2 =="InAppBack") {
													if (BeginScript.soundOn) {
															if (OnTop == "Invertory") {
																		if (btn2 == "Equip")
																				GameObject.Find ("EquipSound").audio.Play ();
																		else
																				GameObject.Find ("ClickSounds").audio.Play ();
															} else
																	GameObject.Find ("ClickSounds").audio.Play ();
													}

											}
										
										// save holds a single material, so a press must be
										// released on the same button before another button is
										// pressed. Otherwise the first button's original is
										// overwritten.
										save = btn.renderer.sharedMaterial;
										Material f = new Material (btn.renderer.sharedMaterial);


										// The alpha is taken as 0.8 and the RGB values come from
										// the original. The copy is what gets destroyed on
										// release.
										f.color = new Color (save.color.r, save.color.g, save.color.b, 0.8f);

										btn.renderer.sharedMaterial = f;
					

				} else {
										// The copy is destroyed only while it is still on the
										// renderer. If the renderer already shows save, nothing is
										// destroyed.
										if (btn != null && save != null && btn.renderer.sharedMaterial != save)
												Destroy (btn.renderer.sharedMaterial);
										if (btn != null && save != null)
												btn.renderer.sharedMaterial = save;

						// Upgrade plays its sound on release instead of on press.
						if (btn2 == "Upgrade" && BeginScript.soundOn)
								GameObject.Find ("UpgradeSound").audio.Play ();
				}
	}


	/// <summary>
	/// Walks the player through the upgrade screen as a chain of speech bubbles. Each step sets the
	/// bubble text, plays "TutorailAnim 1" forward to show it, waits, then plays it backward to
	/// hide it. A step either waits for a click or for another script to clear a tutorial flag.
	/// </summary>
	IEnumerator UpgradeTutorail(){

		// Tops money up to at least 500 and energy points to at least 150. Values already above
		// these floors are left as they are.
		if (PlayerScript.money < 500) {
			PlayerScript.money=500;
		}

		if (PlayerScript.energyPoints < 150) {
			PlayerScript.energyPoints=150;
		}

		tutorialStarted = true;
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Here you can upgrade \nvarious skills.";
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		// Delays use the DateTime.Now wall clock checked once per frame, so they don't depend on
		// Unity's time scale. The one second lets the bubble finish appearing before a click is
		// accepted.
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}

		// GetMouseButtonDown is true only in the frame the button goes down, so a held button
		// doesn't advance the tutorial. The Moga flag gives the controller the same role.
		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown){yield return null;}
		// Speed -1 with time set to the clip length plays the show animation in reverse, which
		// hides the bubble. isPlaying stays true until the reverse run ends.
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		while (GameObject.Find ("Tutorail").animation.isPlaying) {
						yield return null;}
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Let's upgrade a\ncouple of skills,just \nto get you started.";
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}

		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown){yield return null;}
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		while (GameObject.Find ("Tutorail").animation.isPlaying) {
						yield return null;}
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Select \n\"Intense Shooter\".";
		GameObject.Find ("TutorialHand").animation.Play ("HandTutoraildmg");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		// tutorialStarted is cleared and tutorialDamage is set just before the hand points at the
		// first skill. Other code reads these flags to decide which selection the tutorial allows.
		tutorialStarted = false;
		tutorialDamage = true;
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}

		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown){yield return null;
		}

		GameObject.Find ("TutorialHand").animation.Stop ();
		// The hand is pushed 50 units along its local Z after its animation stops. This is
		// repeated each time it is dismissed.
		GameObject.Find ("TutorialHand").transform.Translate (0, 0, -50);

		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		// Blocks until other code clears tutorialDamage, which is when the prompted skill has been
		// chosen.
		while (tutorialDamage) {
						yield return null;}
		tutorialStarted = true;

		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Description and \nrequiremenets for \nselected skill are \nlisted here.";

		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailb");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		// This step waits 1.7 seconds instead of 1, which gives the hand animation more time
		// before a click is taken.
		timeToShowNextElement = DateTime.Now.AddSeconds(1.7f);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}

		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown){ yield return null;
		}
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Price and type of \ncurrency needed to \nupgrade selected \nskill are shown on \nupgrade button.";
	
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailupg2");

		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");


		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}

		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown) {yield return null;}



		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").transform.Translate (0, 0, -50);





		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		// Exactly one selection flag, tutorialBuy, is left set; the other three are cleared.
		// tutorialBuy is set again below, just before the wait that depends on it.
		tutorialBuy = true;
		tutorialStarted = false;
		tutorialDamage = false;
		tutorialBlast = false;
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Click the upgrade \nbutton.";
		
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailupg");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
				
		
		
		tutorialBuy = true;
		// Blocks until other code clears tutorialBuy after the upgrade button is clicked.
		while (tutorialBuy) {
						yield return null;
		}
		timeToShowNextElement = DateTime.Now.AddSeconds(0.2f);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");



		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").transform.Translate (0, 0, -50);
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}


		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		// The Energy Blast step sets tutorialBlast and clears the other three flags, then waits
		// for it to be cleared after at least two seconds.
		tutorialBlast = true;
		tutorialDamage = false;
		tutorialStarted = false;
		tutorialBuy = false;
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Now select \n\"Energy Blast\".";

		
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailBlast");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");


		timeToShowNextElement = DateTime.Now.AddSeconds(2);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		while (tutorialBlast) {
						yield return null;}
		
		// tutorialStarted is set again while the currency note is shown, as it was for the earlier
		// description steps.
		tutorialStarted = true;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		timeToShowNextElement = DateTime.Now.AddSeconds(0.5f);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}


		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Notice that you need \ndifferent currecy to \nupgrade ndifferent \nskills.";

		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailupg2");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		timeToShowNextElement = DateTime.Now.AddSeconds(2);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown) {yield return null;}


	
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		tutorialBuy = true;
		tutorialStarted = false;
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Click the upgrade \nbutton, again.";
		
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").transform.Translate (0, 0, -50);
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");

		
		timeToShowNextElement = DateTime.Now.AddSeconds(3);
		while (DateTime.Now < timeToShowNextElement){
			yield return null;}

		
		// The Tutorial2 key is written and saved three seconds after the last prompt appears,
		// before the final upgrade click is awaited. So it is stored even if that click never
		// comes.
		PlayerPrefs.SetInt ("Tutorial2",1);
		PlayerPrefs.Save();

		// Blocks on the second upgrade click, as at the first one.
		while (tutorialBuy) {
						yield return null;
		}
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		timeToShowNextElement = DateTime.Now.AddSeconds(1);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		GameObject.Find ("Tutorail").GetComponentInChildren<TextMesh> ().text = "Ok, you are all set. \nTo war!";
		
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").animation.Play ("HandTutorailplay");
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = 1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = 0;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");



		// The closing bubble stays up for five seconds with no click required. It then gets two
		// seconds to hide before both the bubble and the hand are pushed 50 units back along their
		// local Z.
		timeToShowNextElement = DateTime.Now.AddSeconds(5);
		while (DateTime.Now < timeToShowNextElement){
			yield return null;	}
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].speed = -1;
		GameObject.Find ("Tutorail").animation["TutorailAnim 1"].time = GameObject.Find ("Tutorail").animation ["TutorailAnim 1"].length;
		GameObject.Find ("Tutorail").animation.Play ("TutorailAnim 1");
		timeToShowNextElement = DateTime.Now.AddSeconds(2);
		while (DateTime.Now < timeToShowNextElement){
						yield return null;}
		GameObject.Find ("Tutorail").transform.Translate (0,0, -50);

							
		GameObject.Find ("TutorialHand").animation.Stop ();
		GameObject.Find ("TutorialHand").transform.Translate (0, 0, -50);

		yield return null;
		
	}

	/// <summary>
	/// Moves the hover highlight from old to novv. It first puts save2 back on the old button, then
	/// stores the new button's original in save2 and gives it a 0.6-alpha copy. Restoring has to
	/// come first, because save2 is overwritten in the same call.
	/// </summary>
	void AnimateButton2(string old, string novv){


		// Names containing "aItem" are turned into empty strings, so they are never restored or
		// highlighted here.
		if (old.Contains ("aItem"))
						old = string.Empty;

		if (novv.Contains ("aItem"))
						novv = string.Empty;
		// The old button is found the same way the new one was highlighted, so save2 must still
		// hold that button's original material. Passing the same name as old and novv restores it
		// and then highlights it again.
		if (old != string.Empty && old != "Info") {
				if (!old.Contains ("aItem") && old != "InAppBack"  && old != "InApp" && old != "Play" && old != "Back" && old != "Skills" && old != "Invertory" && old !="Upgrade" && old !="Equip" ) {

						if (old.Contains ("aItem")) {
								GameObject.Find ("BuyMenu").transform.FindChild (old).gameObject.renderer.sharedMaterial = save2;
						} else if (old.Contains ("Item")) {
								GameObject.Find ("InvertoryMenu").transform.FindChild (old ).gameObject.renderer.sharedMaterial = save2;
						} 
						else
							GameObject.Find ("upgradeMenu").transform.FindChild(old).gameObject.renderer.sharedMaterial = save2;
				}
					 else
									GameObject.Find (old).renderer.sharedMaterial = save2;
						
		}
		if (novv != string.Empty && novv !="Info") {
			if (!novv.Contains ("aItem") && novv != "InAppBack" && novv != "InApp" && novv != "Play" && novv != "Back" && novv != "Skills" && novv != "Invertory" && novv !="Upgrade" && novv != "Equip") {
		
				if (old != novv && BeginScript.soundOn) {		
						StopCoroutine ("PlayHover");
						StartCoroutine ("PlayHover");
					}
				
				if (novv.Contains ("Item")) {

					
	
							// While the InApp screen is on top, "Item" names are looked up under
							// BuyMenu. Otherwise they are looked up under InvertoryMenu. In both
							// cases every "Sel" renderer is hidden before the hovered item's own
							// "Sel" child is shown.
							if (OnTop == "InApp") {
									save2 = GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;


									foreach (Renderer g in GameObject.Find("BuyMenu").GetComponentsInChildren<Renderer>()) {
				
											if (g.name.Contains ("Sel"))
													g.enabled = false;
									}


									GameObject.Find ("BuyMenu").transform.FindChild (novv + "Sel").gameObject.renderer.enabled = true;

									Material t2 = new Material (GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);

									t2.color = new Color (t2.color.r, t2.color.g, t2.color.b, 0.6f);
						
								GameObject.Find ("BuyMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = t2;
							} else {
									save2 = GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;
									foreach (Renderer u in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>()) {
				
											if (u.name.Contains ("Sel"))
													u.enabled = false;
									}
									GameObject.Find ("InvertoryMenu").transform.FindChild (novv + "Sel").gameObject.renderer.enabled = true;


									
	
									Material t1 = new Material (GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);

									t1.color = new Color (t1.color.r, t1.color.g, t1.color.b, 0.6f);
						
									GameObject.Find ("InvertoryMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = t1;
							}
	
						
				
					
				
				} else {
						// A non-item name is looked up under upgradeMenu, and only its alpha is
						// lowered. No Sel marker is involved.
						save2 = GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial;

	
				
								
									Material t = new Material (GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial);

									t.color = new Color (t.color.r, t.color.g, t.color.b, 0.6f);
						
									GameObject.Find ("upgradeMenu").transform.FindChild (novv).gameObject.renderer.sharedMaterial = t;

						
				}

			}
				else {
					// This branch covers the excluded screen buttons, found anywhere in the scene
					// by exact name.
					save2 =GameObject.Find (novv).renderer.sharedMaterial;
					Material t = new Material (GameObject.Find (novv).renderer.sharedMaterial);
					t.color = new Color (t.color.r, t.color.g, t.color.b, 0.6f);
					
					GameObject.Find (novv).renderer.sharedMaterial = t;
				}
		}
		
	}

	/// <summary>
	/// Flashes the upgradeMenu entry named what as unlocked. It swaps in enabledMenu, shows the
	/// child overlay with the same name and plays the child named what + "Particle". The overlay
	/// alpha then rises in 0.1 steps to about 0.7, falls back to zero or below, and the overlay is
	/// hidden.
	/// </summary>
	IEnumerator UnlockedMenu(string what){

		GameObject.Find ("upgradeMenu").transform.FindChild(what).renderer.sharedMaterial = enabledMenu;
		GameObject.Find ("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.enabled = true;
		Color t = new Color (1, 1, 1, 0);

		if (BeginScript.soundOn)
			GameObject.Find ("UnlockSound").audio.Play ();
		GameObject.Find ("upgradeMenu").transform.FindChild(what).FindChild(what+"Particle").transform.particleSystem.Play ();
		// The alpha is compared with a double while it grows by float steps of 0.1, so the peak
		// lands near 0.7 after about seven steps.
		while (t.a < 0.7) {
						t.a += 0.1f;
						GameObject.Find ("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.sharedMaterial.color = t;
						// A wait this short still resumes on a later frame, so each 0.1 step takes
						// about one frame and the whole flash lasts roughly fourteen frames.
						yield return new WaitForSeconds (0.0001f);
				}
		while (t.a > 0) {
			t.a -= 0.1f;
			// The overlay's shared material colour is changed directly, so any other renderer
			// sharing that material fades with it.
			GameObject.Find ("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.sharedMaterial.color = t;
			yield return new WaitForSeconds (0.0001f);
		}

				GameObject.Find ("upgradeMenu").transform.FindChild(what).FindChild (what).renderer.enabled = false;

		yield return new WaitForSeconds(0.001f);
	}
	
}
