/*
 * Drives the in-app purchase screen of the partial Win class. AnimInApp takes a product string,
 * plays that pack's glow and points animations, swaps the price texture, adds the pack's energy or
 * coins to PlayerScript's static totals, and then asks the Android activity to start the purchase
 * through its BuyInApp method. Every call, matched or not, schedules zvuk to play two notification
 * sounds 0.3 seconds later when sound is enabled. setTexts2 and setTexts3 fill one shared set of
 * text fields with a selected item's details: setTexts2 for seven inventory items whose lock state
 * comes from PlayerScript.Invertory, and setTexts3 for six fixed shop packs.
 */
using UnityEngine;
using System;

public partial class Win  : MonoBehaviour
{
	/// <summary>
	/// The product string must equal one of the case labels exactly, because a C# string switch is
	/// case-sensitive. An unmatched or empty string changes nothing on screen or in the totals, but
	/// the delayed sound below still runs. Every GameObject.Find target must be an active object in
	/// the scene, or the member access on the null result throws.
	/// </summary>
	void AnimInApp (string what)
	{
		switch (what)
			{
			case "Atoms1500":
				// Each pack lights its own glow object, glow1 through glow6 in case order, and
				// loads its own price texture onto the shared Number object.
				GameObject.Find ("glow1").animation.Play ();
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceAtom3000") as Texture;
				// The credit goes into the static total before the Android call, so it is already
				// in place when the bridge call throws and the catch below drops the exception.
				PlayerScript.energyPoints += 1500;
				// Stopping first rewinds the points animation, so each purchase replays it from
				// the start even if a previous one is still running.
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				try {
										// Gets Unity's current Android activity from the
										// UnityPlayer class's static currentActivity field and
										// calls its Java method BuyInApp with the same product id.
										// The using blocks release both Java references once the
										// call returns.
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Atoms1500"});
												}
										}
								} catch (Exception) {
								}
				break;
			case "Atoms3500":
				
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceAtom15000") as Texture;
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				GameObject.Find ("glow2").animation.Play ();
				// This case plays the points animation before the glow, while the first case plays
				// the glow first; the order has no effect on the result because neither call
				// depends on the other.
				PlayerScript.energyPoints += 3500;
				try {
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Atoms3500"});
												}
										}
								} catch (Exception) {
								}
				break;
			case "Atoms10000":
				
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceAtom40000") as Texture;
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				GameObject.Find ("glow3").animation.Play ();
				PlayerScript.energyPoints += 10000;
				try {
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Atoms10000"});
												}
										}
								} catch (Exception) {
								}
				break;
			case "Coins5000":
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceCoin10000") as Texture;
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				GameObject.Find ("glow4").animation.Play ();
				// The three coin packs credit PlayerScript.money, while the three atom packs above
				// credit energyPoints.
				PlayerScript.money += 5000;
				try {
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Coins5000"});
												}
										}
								} catch (Exception) {
								}
				break;
			case "Coins12000":
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceCoin50000") as Texture;
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				GameObject.Find ("glow5").animation.Play ();
				PlayerScript.money += 12000;
				try {
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Coins12000"});
												}
										}
								} catch (Exception) {
								}
				
				break;
			case "Coins50000":
				GameObject.Find ("Number").renderer.material.mainTexture = Resources.Load ("inAppPriceCoin90000") as Texture;
				GameObject.Find ("AdPoints").animation.Stop ();
				GameObject.Find ("AdPoints").animation.Play ();
				GameObject.Find ("glow6").animation.Play ();
				PlayerScript.money += 50000;
				try {
										using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
														jo.Call ("BuyInApp", new object[]{"Coins50000"});
												}
										}
								} catch (Exception) {
								}
				break;

			}
		// Invoke finds zvuk by its name string, so renaming the method without changing this
		// string stops the sound with no compile error.
		Invoke ("zvuk", 0.3f);
	}

	void zvuk ()
	{

		// Both sounds play only while BeginScript.soundOn is true. When it is false, the delayed
		// call still runs but does nothing.
		if (BeginScript.soundOn) {
			GameObject.Find ("Notification2Sound").audio.Play ();
			GameObject.Find ("InappSound").audio.Play ();
		}
	}

	/// <summary>
	/// Digit n selects PlayerScript.Invertory[n - 1], so Invertory needs at least seven entries.
	/// The checks are separate ifs, so every digit present runs its block and the last match wins.
	/// For example, "15" first writes item 1's texts and then overwrites them with Bullfrog's. A
	/// string with none of the digits 1 to 7 leaves every field unchanged.
	/// </summary>
	void setTexts2 (string text)
	{
		// A null text throws at this first Contains call, before any field changes.
		if (text.Contains ("1")) {
			//unlocked
			if (PlayerScript.Invertory [0].Unlocked == false) {

				// Red marks a locked item and green an unlocked one. The color and the text below
				// both read the same Unlocked flag, so they always agree.
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}

			// Unlocked items list their bonuses in the two short lines. The long Line1Text and
			// Line2Text fields are always cleared so that texts from an earlier selection do not
			// stay behind.
			if (PlayerScript.Invertory [0].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "greenhorn";
				DescriptionText.text = string.Empty;
				Line11Text.text = "No Bonuses";
				Line22Text.text = string.Empty;
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				// Unlike the other six items, the locked first item shows no unlock level, and
				// Line22Text is left empty.
				UnlockedText.text = "Locked";
				CategoryText.text = "Default";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = string.Empty;
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;

			}
		}
		if (text.Contains ("2")) {
			//unlocked
			if (PlayerScript.Invertory [1].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [1].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Stinger";
				DescriptionText.text = string.Empty;
				Line11Text.text = "swift shooter +2";
				Line22Text.text = string.Empty;
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Stinger";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level 10";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}

		if (text.Contains ("3")) {
			//unlocked
			if (PlayerScript.Invertory [2].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [2].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Wasp";
				DescriptionText.text = string.Empty;
				Line11Text.text = "swift shooter +6";
				Line22Text.text = "surgeon +2";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Wasp";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level 20";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}

		if (text.Contains ("4")) {
			//unlocked
			if (PlayerScript.Invertory [3].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [3].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Hornet";
				DescriptionText.text = " ";
				Line11Text.text = "swift shooter +10";
				Line22Text.text = "surgeon +4";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Hornet";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level 30";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}

		if (text.Contains ("5")) {
			//unlocked
			if (PlayerScript.Invertory [4].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [4].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Bullfrog";
				DescriptionText.text = string.Empty;
				Line11Text.text = "intense shooter +3";
				Line22Text.text = string.Empty;
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Bullfrog";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level 5";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}

		if (text.Contains ("6")) {
			//unlocked
			if (PlayerScript.Invertory [5].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [5].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Warhog";
				DescriptionText.text = string.Empty;
				Line11Text.text = "intense shooter +8";
				Line22Text.text = "shock +4";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Warhog";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level 15";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}

		if (text.Contains ("7")) {
			//unlocked
			if (PlayerScript.Invertory [6].Unlocked == false) {
				
				UnlockedText.color = Color.red;
			} else {
				UnlockedText.color = Color.green;
			}
			if (PlayerScript.Invertory [6].Unlocked == true) {
				UnlockedText.text = "Unlocked";
				CategoryText.text = "Taurus";
				DescriptionText.text = string.Empty;
				Line11Text.text = "intense shooter +12";
				Line22Text.text = "shock +6";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
			} else {
				UnlockedText.text = "Locked";
				CategoryText.text = "Taurus";
				DescriptionText.text = string.Empty;
				Line11Text.text = "Not Available";
				Line22Text.text = "Unlocks at level  25";
				Line1Text.text = string.Empty;
				Line2Text.text = string.Empty;
				
			}
		}
	}


	/// <summary>
	/// Uses the same last-match-wins digit checks as setTexts2, but here digits 1 to 6 name fixed
	/// shop packs and no inventory state is read. For example, "46" ends up showing Big Coins. Null
	/// text throws at the first Contains call.
	/// </summary>
	void setTexts3 (string text)
	{

		if (text.Contains ("1")) {

			// Only the text is cleared here. UnlockedText keeps whatever red or green color
			// setTexts2 last gave it.
			UnlockedText.text = string.Empty;
			CategoryText.text = "Small Energy";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 3000 Energy";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;
	
		}
		if (text.Contains ("2")) {
		
			UnlockedText.text = string.Empty;
			CategoryText.text = "Medium Energy";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 15000 Energy";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;
		}

		if (text.Contains ("3")) {
		
			UnlockedText.text = string.Empty;
			CategoryText.text = "Big Energy";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 40000 Energy";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;
		}

		// Digits 4 to 6 are the coin packs, matching the three Coins cases in AnimInApp's order,
		// just as digits 1 to 3 match the three Atoms cases.
		if (text.Contains ("4")) {
		
			UnlockedText.text = string.Empty;
			CategoryText.text = "Small Coins";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 10000 Coins";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;
		}

		if (text.Contains ("5")) {
		
			UnlockedText.text = string.Empty;
			CategoryText.text = "medium Coins";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 50000 Coins";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;

		}

		if (text.Contains ("6")) {
		
			UnlockedText.text = string.Empty;
			CategoryText.text = "Big Coins";
			DescriptionText.text = string.Empty;
			Line11Text.text = "Adds 90000 Coins";
			Line22Text.text = string.Empty;
			Line1Text.text = string.Empty;
			Line2Text.text = string.Empty;
		}
	}
}
