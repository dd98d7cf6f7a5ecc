/*
 * Drives the upgrade screen's menus. UnlockStuff turns player stats into per-skill levels and
 * shows the matching textures, level texts, item bonuses and bar art, while Transition and
 * Transition2 swap between the skills, inventory and in-app purchase panels. The two transitions
 * share the OnTop string, which they set to "Skills", "Invertory" or "InApp", and each switch
 * fires only from the panel it leaves. Both transitions do nothing until the PlayerPrefs key
 * "Tutorial2" exists. HideManaHP is a coroutine that waits out the unlock-notification away
 * animations and then clears their pending flags. Every scene object is fetched with
 * GameObject.Find by name at each use, so a renamed scene object makes these lookups return null.
 */
using UnityEngine;
using System.Collections;

public partial class Win : MonoBehaviour {
	
	/// <summary>
	/// Derives one level per skill from PlayerScript and, at level 1 or more, shows that skill's
	/// icon texture, level text and, for some skills, a bar or item bonus. A skill below level 1
	/// that has an else-if branch gets enabledMenu once its prerequisite levels reach 3. Nothing
	/// here hides a skill again once shown; only the item-bonus texts are switched off.
	/// </summary>
	private void UnlockStuff(){
		// UnlockedScatter is reused as the scratch level for every skill below, despite its name.
		int UnlockedScatter=PlayerScript.ScatterLevel;
		string ObjectName;
		if (UnlockedScatter>=1){
			ObjectName="Scatter";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenu").transform.FindChild("Scatter").FindChild("ScatterText").renderer.enabled=true;
			// The level text reads "max" from ScatterLevel 36 upward.
			if (PlayerScript.ScatterLevel<36){
				GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text=PlayerScript.ScatterLevel.ToString("F0");
			}
			else{
				GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text="max";
			}
			// The bar art is picked by gun number: gunNumber 3 gives "Baars/scatter02", and
			// gunNumber 9 or more stays on scatter07.
			if ((PlayerScript.gunNumber-1)<8){
				GameObject.Find("ScatterBar").transform.renderer.enabled=true;
				GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture= Resources.Load("Baars/scatter0"+(PlayerScript.gunNumber-1)) as Texture;
			}
			else{
				GameObject.Find("ScatterBar").transform.renderer.enabled=true;
				GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture= Resources.Load("Baars/scatter07") as Texture;
			}
		}
		else if (PlayerScript.criticalChance>=3f && PlayerScript.stunChance>=3f){
			GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.material=enabledMenu;
		}
		// Barrier levels step every 10 MaxHP above 100, so MaxHP 130 gives level 3.
		UnlockedScatter=(int)((PlayerScript.MaxHP-100f)/10f);
		if (UnlockedScatter>=1){
			ObjectName="Barrier";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Barrier").FindChild("BarrierText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Barrier").GetComponentInChildren<TextMesh>().text=((PlayerScript.MaxHP-100f)/10f).ToString("F0");
			// Inside this block MaxHP is already at least 110, since level 1 needs it.
			if (PlayerScript.MaxHP>=110)
			{
				GameObject.Find("BarrierBar").transform.renderer.enabled=true;
			}
			// Below MaxHP 500 the bar index is (MaxHP-110)/100 truncated, so MaxHP 250 gives
			// barrier1; from 500 up it stays barrier4.
			if ((int)(PlayerScript.MaxHP/100)<5)
			{
				GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture=Resources.Load("Baars/barrier"+(int)((PlayerScript.MaxHP-110)/100)) as Texture;
			}
			else
			{
				GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture=Resources.Load("Baars/barrier4") as Texture;
			}
		}
		// Capacity levels step every 20 MaxMana above 100, so MaxMana 160 gives level 3.
		UnlockedScatter=(int)((PlayerScript.MaxMana-100)/20);
		if (UnlockedScatter>=1){
			ObjectName="Capacity";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Capacity").FindChild("CapacityText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Capacity").GetComponentInChildren<TextMesh>().text=((int)((PlayerScript.MaxMana-100f)/20f)).ToString("F0");
			if (PlayerScript.MaxMana>=120){
				GameObject.Find("CapacityBar").transform.renderer.enabled=true;
			}
			// Battery art changes every 200 mana above 120, so MaxMana 520 gives battery2, and
			// 1120 or more gives battery4.
			if ((int)((PlayerScript.MaxMana-120)/200)<5){
				GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture= Resources.Load("Baars/battery"+(int)((PlayerScript.MaxMana-120)/200)) as Texture;
			}
			else{
				GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture= Resources.Load("Baars/battery4") as Texture;
			}
		}
		// Critical level is criticalChance truncated, so 4.7 counts as level 4.
		UnlockedScatter=(int)(PlayerScript.criticalChance);
		if (UnlockedScatter>=1){
			ObjectName="Critical";
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText").renderer.enabled=true;
			// Level 99 and above shows "max" and skips the item bonus.
			if (UnlockedScatter<99){
				GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text=((int)(PlayerScript.criticalChance)).ToString("F0");
				// equipped is -1 when no item is worn; the check keeps the Invertory index in
				// range and hides the bonus text otherwise.
				if (PlayerScript.equipped>-1 && PlayerScript.Invertory[PlayerScript.equipped].Critical>0){
					GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text="+"+PlayerScript.Invertory[PlayerScript.equipped].Critical;
					GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled=true;
				}
				else{
					GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled=false;
				}
			}
			else{
				GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text="max";
			}
		}
		else if ((int)((PlayerScript.fireRate-2f)/0.2f+0.5f)>=3){
			GameObject.Find("upgradeMenu").transform.FindChild("Critical").renderer.material=enabledMenu;
		}
		// Integer division: playerDamage 30 gives (30-18)/4 = 3 levels, and 21 gives 0.
		UnlockedScatter=(PlayerScript.playerDamage-18)/4;
		if (UnlockedScatter>=1){
			ObjectName="Damage";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Damage").GetComponentInChildren<TextMesh>().text=((PlayerScript.playerDamage-18)/4).ToString("F0");
			GameObject.Find("upgradeMenuTextures").transform.FindChild("Damage").renderer.enabled=true;
			// The item bonus is shown in levels, Damage / 4, and DamageText2 is hidden when there is
			// none.
			if (PlayerScript.equipped>-1 && PlayerScript.Invertory[PlayerScript.equipped].Damage>0){
				GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text="+"+PlayerScript.Invertory[PlayerScript.equipped].Damage/4;
				GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled=true;
			}
			else{
				GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled=false;
			}
		}
		// DualTime levels step every 0.5 of cloneDuration above 4.5, so 6.0 gives level 3.
		UnlockedScatter=(int)((PlayerScript.cloneDuration-4.5f)/0.5f);
		if (UnlockedScatter>=1){
			ObjectName="DualTime";
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("DualTime").FindChild("DualTimeText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("DualTime").GetComponentInChildren<TextMesh>().text=((int)((PlayerScript.cloneDuration-4.5f)/0.5f)).ToString("F0");
		}
		else if ((int)(PlayerScript.cloneDmg-99)>=3 && (int)((PlayerScript.MaxMana-100)/20)>=3){
			GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.material=enabledMenu;
		}
		// Each point of cloneDmg above 99 is one Dual level, so 102 gives level 3.
		UnlockedScatter=(int)(PlayerScript.cloneDmg-99);
		if (UnlockedScatter>=1){
			ObjectName="Dual";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Dual").FindChild("DualText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Dual").GetComponentInChildren<TextMesh>().text=((int)((PlayerScript.cloneDmg-99))).ToString("F0");
		}
		// EnergyBlast levels step every 5 iceDmg above 60, so 75 gives level 3.
		UnlockedScatter=(int)((PlayerScript.iceDmg-60f)/5f);
		if (UnlockedScatter>=1){
			ObjectName="EnergyBlast";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").FindChild("EnergyBlastText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").GetComponentInChildren<TextMesh>().text=((int)((PlayerScript.iceDmg-60f)/5f)).ToString("F0");
		}
		// Freeze levels step every 0.5 of iceDur, so 1.5 gives level 3.
		UnlockedScatter=(int)(PlayerScript.iceDur/0.5f);
		if (UnlockedScatter>=1){
			ObjectName="Freeze";
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Freeze").FindChild("FreezeText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Freeze").GetComponentInChildren<TextMesh>().text=((int)(PlayerScript.iceDur/0.5f)).ToString("F0");
		}
		else if ((int)((PlayerScript.iceDmg-60f)/5f)>=3 && (int)((PlayerScript.MaxHP-100)/10f)>=3){
			GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.material=enabledMenu;
		}
		// Mega levels step every 0.1 of chargedBlast above 0.4, so 0.7 gives level 3; the test is
		// > 0, which for an int is the same as >= 1.
		UnlockedScatter=(int)(PlayerScript.chargedBlast*10f-4f);
		if (UnlockedScatter>0){
			ObjectName="Mega";
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Mega").FindChild("MegaText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Mega").GetComponentInChildren<TextMesh>().text=((int)(PlayerScript.chargedBlast*10f-4f)).ToString("F0");
		}
		else if ((int)(PlayerScript.iceDur/0.5f)>=3 && (int)((PlayerScript.cloneDuration-4.5f)/0.5f)>=3){
			GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.material=enabledMenu;
		}
		// fireRate of 2.6 gives (2.6-2)/0.2 = 3 Speed levels; the quotient is rounded, since
		// repeated 0.2 steps can leave it just below the whole level.
		UnlockedScatter=(int)((PlayerScript.fireRate-2f)/0.2f+0.5f);
		if (UnlockedScatter>=1){
			ObjectName="Speed";
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText").renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Speed").GetComponentInChildren<TextMesh>().text=((int)((PlayerScript.fireRate-2f)/0.2f+0.5f)).ToString("F0");
			GameObject.Find("upgradeMenuTextures").transform.FindChild("Speed").renderer.enabled=true;
			// The item's fire-rate bonus is shown in Speed levels, divided by the same 0.2 step.
			if (PlayerScript.equipped>-1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate>0){
				GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text="+"+PlayerScript.Invertory[PlayerScript.equipped].FireRate/0.2f;
				GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled=true;
			}
			else{
				GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled=false;
			}
		}
		// Stun level is stunChance truncated, but the text below formats the raw value with F0,
		// which rounds.
		UnlockedScatter=(int)(PlayerScript.stunChance);
		if (UnlockedScatter>=1){
			ObjectName="Stun";
			GameObject.Find("upgradeMenu").transform.FindChild(ObjectName).renderer.material=enabledMenu;
			GameObject.Find("upgradeMenuTextures").transform.FindChild(ObjectName).renderer.enabled=true;
			GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText").renderer.enabled=true;
			if (UnlockedScatter<99){
				GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text=(PlayerScript.stunChance).ToString("F0");
				if (PlayerScript.equipped>-1 && PlayerScript.Invertory[PlayerScript.equipped].Stun>0){
					GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text="+"+PlayerScript.Invertory[PlayerScript.equipped].Stun;
					GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled=true;
				}
				else{
					GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled=false;
				}
			}
			else{
				GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text="max";
			}
		}
		else if ((PlayerScript.playerDamage-18)/4>=3){
			GameObject.Find("upgradeMenu").transform.FindChild("Stun").renderer.material=enabledMenu;
		}
	}

	/// <summary>
	/// Opens the in-app purchase panel when asked with "InApp" from the skills panel; any other
	/// argument while the in-app panel is on top goes back to skills. "InApp" from any other panel
	/// does nothing.
	/// </summary>
	private void Transition2(string what){
		if (PlayerPrefs.HasKey("Tutorial2")){
			if (what=="InApp"){
				if (OnTop=="Skills"){
					GameObject.Find("Invertory").renderer.enabled=false;
					GameObject.Find("Invertory").collider.enabled=false;
					GameObject.Find("Skills").renderer.enabled=false;
					GameObject.Find("Skills").collider.enabled=false;
					// Rewinding to time 0 with speed 1 plays InfoMove forward; the back path plays
					// it in reverse.
					GameObject.Find("Info").animation["InfoMove"].time=0;
					GameObject.Find("Info").animation["InfoMove"].speed=1f;
					GameObject.Find("Info").animation.Play("InfoMove");
					// Hides every selection highlight so no skill stays marked behind the purchase
					// panel.
					foreach (Renderer r in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>()){
						r.enabled = false;
					}
					GameObject.Find("upgradeMenu").animation.Play("GoBackBig");
					GameObject.Find("upgradeMenuTextures").animation.Play("GoBackBig");
					GameObject.Find("BuyMenu").animation.Play("GoFrontBig");
					GameObject.Find("InApp").renderer.enabled=false;
					GameObject.Find("InApp").collider.enabled=false;
					GameObject.Find("InAppBack").renderer.enabled=true;
					GameObject.Find("InAppBack").collider.enabled=true;
					// OnTop is switched before the Java call, so the menu state holds even if that
					// call fails.
					OnTop = "InApp";
					// Any exception from reaching the Android activity or its OpenInapp method is
					// caught and ignored.
					try {
						using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
								currentActivity.Call ("OpenInapp");
							}
						}
					} catch (System.Exception e) {}
				}
			}
			else if (OnTop=="InApp"){
				// Restores the skills panel's buttons: Invertory shown, Skills kept hidden as the
				// current panel.
				GameObject.Find("Invertory").renderer.enabled=true;
				GameObject.Find("Invertory").collider.enabled=true;
				GameObject.Find("Skills").renderer.enabled=false;
				GameObject.Find("Skills").collider.enabled=false;
				// Starting at the clip's end with speed -1 plays InfoMove backward, undoing the
				// forward move.
				GameObject.Find("Info").animation["InfoMove"].time=GameObject.Find("Info").animation["InfoMove"].length;
				GameObject.Find("Info").animation["InfoMove"].speed=-1f;
				GameObject.Find("Info").animation.Play("InfoMove");
				GameObject.Find("upgradeMenu").animation.Play("GoFrontBig");
				GameObject.Find("upgradeMenuTextures").animation.Play("GoFrontBig");
				GameObject.Find("BuyMenu").animation.Play("GoBackBig");
				GameObject.Find("InAppBack").renderer.enabled=false;
				GameObject.Find("InAppBack").collider.enabled=false;
				GameObject.Find("InApp").renderer.enabled=true;
				GameObject.Find("InApp").collider.enabled=true;
				OnTop = "Skills";
			}
		}
	}
	
	/// <summary>
	/// Switches between the skills and inventory panels; each direction runs only from the opposite
	/// OnTop value, so repeated taps don't replay the animations.
	/// </summary>
	private void Transition(string what){
		if (PlayerPrefs.HasKey("Tutorial2")){
			if (what=="Invertory"){
				if (OnTop=="Skills"){
					GameObject.Find("Invertory").renderer.enabled=false;
					GameObject.Find("Invertory").collider.enabled=false;
					GameObject.Find("Skills").renderer.enabled=true;
					GameObject.Find("Skills").collider.enabled=true;
					// The detail lines are reused for item bonuses in green, and their value texts
					// are cleared until an item is picked.
					Line11Text.color=greenish;
					Line22Text.color=greenish;
					Line11Text.text="First Bonus";
					Line22Text.text="Second Bonus";
					Line1Text.text=string.Empty;
					Line2Text.text=string.Empty;
					DescriptionText.text=string.Empty;
					foreach (Renderer r in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>()){
						r.enabled = false;
					}
					UpgradeIcon.renderer.enabled=false;
					costText.text=string.Empty;
					costText.renderer.enabled=false;
					UnlockedText.text=string.Empty;
					// UnlockedText is made visible but empty, replacing the cost text in the
					// inventory layout.
					UnlockedText.renderer.enabled=true;
					GameObject.Find("Upgrade").renderer.enabled=false;
					GameObject.Find("Upgrade").collider.enabled=false;
					GameObject.Find("Equip").renderer.enabled=true;
					GameObject.Find("Equip").collider.enabled=true;
					GameObject.Find("upgradeMenu").animation.Play("GoBackBig");
					GameObject.Find("upgradeMenuTextures").animation.Play("GoBackBig");
					GameObject.Find("InvertoryMenu").animation.Play("GoFrontBig");
					OnTop = "Invertory";
					// The shared buy button is relabelled, and the Upgrade button is swapped for
					// Equip above.
					GameObject.Find("BuyText").transform.GetComponent<TextMesh>().text="EQUIP";
					// The in-app button is hidden here, so Transition2 can only open purchases
					// from the skills panel.
					GameObject.Find("InApp").renderer.enabled=false;
					GameObject.Find("InApp").collider.enabled=false;
				}
			}
			else if (what=="Skills"){
				if (OnTop=="Invertory"){
					GameObject.Find("Invertory").renderer.enabled=true;
					GameObject.Find("Invertory").collider.enabled=true;
					GameObject.Find("Skills").renderer.enabled=false;
					GameObject.Find("Skills").collider.enabled=false;
					// Restores the skills layout: cyan current and red next labels with
					// placeholder texts.
					Line11Text.color=cyanish;
					Line22Text.color=redish;
					Line11Text.text="Current:";
					Line22Text.text="Next:";
					Line1Text.text="Values For current";
					Line2Text.text="Values For Next";
					DescriptionText.text="Description of Skill";
					costText.text=string.Empty;
					costText.text=string.Empty;
					costText.renderer.enabled=true;
					UnlockedText.text=string.Empty;
					UnlockedText.renderer.enabled=false;
					GameObject.Find("Upgrade").renderer.enabled=true;
					GameObject.Find("Upgrade").collider.enabled=true;
					GameObject.Find("Equip").renderer.enabled=false;
					GameObject.Find("Equip").collider.enabled=false;
					UpgradeIcon.renderer.enabled=true;
					GameObject.Find("BuyText").transform.GetComponent<TextMesh>().text="UPGRADE";
					GameObject.Find("upgradeMenu").animation.Play("GoFrontBig");
					GameObject.Find("upgradeMenuTextures").animation.Play("GoFrontBig");
					GameObject.Find("InvertoryMenu").animation.Play("GoBackBig");
					OnTop = "Skills";
					// Re-shows the in-app button hidden when the inventory opened.
					GameObject.Find("InApp").renderer.enabled=true;
					GameObject.Find("InApp").collider.enabled=true;
				}
			}
		}
	}

	/// <summary>
	/// Must run through StartCoroutine. It finishes the mana wait before it checks the HP flag, so
	/// the two waits run one after the other.
	/// </summary>
	public IEnumerator HideManaHP(){
		if (NeedToHideNotificationMana){
			// Polls every 0.01 seconds until the away animation stops, then clears the flag.
			while(GameObject.Find("UnlockedMana").animation.IsPlaying("UnlockAwayMana")){
				yield return new WaitForSeconds(0.01f);
			}
			NeedToHideNotificationMana=false;
		}
		// The same wait for the HP notification, checked only after the mana wait ends.
		if (NeedToHideNotificationHp){
			while(GameObject.Find("UnlockedHP").animation.IsPlaying("UnlockAwayHp")){
				yield return new WaitForSeconds(0.01f);
			}
			NeedToHideNotificationHp=false;
		}
	}
}
