/*
 * Fills the shop's upgrade detail panel from the player's current stats and plays the achievement
 * popup's fade in and fade out. setTexts takes an upgrade key and writes the icon material, cost,
 * title, description and a "Current/Next" or "Needed/Next" pair of lines, all computed live from
 * PlayerScript fields. Cost turns red when the player lacks the currency or a prerequisite upgrade
 * is below level 3. Flicker and Unflicker step five shared materials through alpha values, move
 * the popup's parent into or away from its shown position, and set the NotClickable and
 * click-tracking fields.
 */
using UnityEngine;
using System.Collections;

public partial class Win : MonoBehaviour 
{
	/// <summary>
	/// The key is compared against each upgrade name in turn; the keys are distinct, so at most one
	/// block runs, and an unknown key leaves every text field as it was. Money upgrades compare
	/// cost with PlayerScript.money and energy upgrades with PlayerScript.energyPoints; the icon
	/// material shows which currency applies.
	/// </summary>
	void setTexts(string text)
	{
		if(text == "Scatter")
		{
			UpgradeIcon.renderer.sharedMaterial = iconMoney;
			if(PlayerScript.ScatterLevel < 36)
			{
				// Cost grows 500 per level from 1000, e.g. ScatterLevel 4 costs 3000. Even when
				// affordable it stays red until both Surgeon and Shock reach 3.
				if(PlayerScript.money < 1000+(500*PlayerScript.ScatterLevel) || PlayerScript.criticalChance < 3 || PlayerScript.stunChance < 3) costText.color = Color.red;
				else costText.color = Color.green;
                costText.text = (1000+(500*PlayerScript.ScatterLevel)).ToString("F0");
			}
			else{costText.text = "MAX";}
			CategoryText.text = "Scatter Shoot";
			DescriptionText.text = "Turret fires multiple shots";
			
			// While the prerequisites are unmet, the first line lists them instead of the current
			// value, and the second line still previews one extra shot.
			if(PlayerScript.criticalChance < 3 || PlayerScript.stunChance < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "Surgeon 3, Shock 3";
				Line2Text.text = (PlayerScript.gunNumber+1) + " shots";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current:";
				// Every fifth level adds a shot and the levels in between add 20% damage each.
				// ScatterLevel 4 gives (4-1)%5 = 3, so "+ 60% dmg"; level 6 gives 5%5 = 0, so the
				// suffix is dropped.
				if(PlayerScript.ScatterLevel < 35)Line1Text.text = PlayerScript.gunNumber + ((PlayerScript.gunNumber > 1) ? " shots" : " shot")+
					(((PlayerScript.ScatterLevel-1)%5 > 0) ? " + "+(PlayerScript.ScatterLevel-1)%5*20+"% dmg": string.Empty);
				else Line1Text.text = PlayerScript.gunNumber + " shots max damage!";
				
				if(PlayerScript.ScatterLevel < 35)
				{
					Line22Text.text = "Next:";
					// At a multiple of 5 (or with a single gun) the next level adds a shot;
					// otherwise it previews the next damage step, e.g. level 4 shows "+ 80% dmg".
					if(PlayerScript.ScatterLevel%5 == 0 || PlayerScript.gunNumber == 1) {if (PlayerScript.ScatterLevel < 36)Line2Text.text = PlayerScript.gunNumber+1 + " shots ";}
					else{if(PlayerScript.ScatterLevel < 35)Line2Text.text = PlayerScript.gunNumber + " shots + "+PlayerScript.ScatterLevel%5*20+"% dmg";
					else Line2Text.text = PlayerScript.gunNumber + " shots max damage!";}
				}else{Line22Text.text = "MAX";Line2Text.text = string.Empty;}
			}
		}
		if(text == "Barrier")
		{
			UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Cost is derived from how far MaxHP is above 90 in steps of 10, e.g. MaxHP 120 gives
			// 12-9 = 3, so 700 energy. Each purchase previews +10 HP.
			if(PlayerScript.energyPoints < 400+(100*(int)(PlayerScript.MaxHP/10-9)))costText.color = Color.red;
			else costText.color = Color.green;
			costText.text = (400+(100*(int)(PlayerScript.MaxHP/10-9))).ToString("F0");
			CategoryText.text = "Energy Barrier";
			DescriptionText.text = "Increases shield capacity";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			Line1Text.text = PlayerScript.MaxHP.ToString("F0");
			Line2Text.text = (PlayerScript.MaxHP+10).ToString("F0");
		}
		if(text == "Capacity")
		{
			UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Level is counted from MaxMana 100 in steps of 20, plus one, e.g. MaxMana 140 gives
			// 1+2 = 3, so 700 energy.
			if(PlayerScript.energyPoints < 400+(100*(1+(int)((PlayerScript.MaxMana-100)/20))))costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (400 + (100 * (1 + (int)((PlayerScript.MaxMana - 100) / 20)))).ToString("F0");
            CategoryText.text = "Energy Battery";
			DescriptionText.text = "Increases energy capacity";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			Line1Text.text = PlayerScript.MaxMana.ToString("F0");
			Line2Text.text = (PlayerScript.MaxMana+20).ToString("F0");
		}
		if(text == "Critical")
		{
			UpgradeIcon.renderer.sharedMaterial = iconMoney;
			// Cost is 500 plus 300 per percent, e.g. 5% costs 2000; at 99% (truncated) the cost
			// reads "MAX". The second condition is the Speed prerequisite below.
			if((int)PlayerScript.criticalChance < 99){if(PlayerScript.money < 500+(300*(int)PlayerScript.criticalChance)|| (PlayerScript.fireRate-2)/0.2f < 3) costText.color = Color.red;
			else costText.color = Color.green; costText.text = (500+(300*(int)PlayerScript.criticalChance)).ToString("F0");}
            else costText.text = "MAX";
            DescriptionText.text = "Chance for critical damage";
			CategoryText.text = "Surgeon";

			// Speed level is counted as 0.2 steps above a fire rate of 2, so fireRate 2.4 gives 2
			// and Surgeon stays locked.
			if((PlayerScript.fireRate-2)/0.2f < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "Swift Shooter 3";
				Line2Text.text = (PlayerScript.criticalChance + 1).ToString("F0") + "% chance.";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current:";
				Line1Text.text = PlayerScript.criticalChance.ToString("F0") + "% chance.";
				if((int)PlayerScript.criticalChance < 99)
				{
					Line22Text.text = "Next:";
					Line2Text.text = (PlayerScript.criticalChance+ 1).ToString("F0") + "% chance.";
				}else{Line22Text.text = "MAX";Line2Text.text = string.Empty;}
			}
		}
		if(text == "Damage")
		{
			UpgradeIcon.renderer.sharedMaterial = iconMoney;
			// Damage level is counted in steps of 4 above 18, e.g. playerDamage 26 costs 500 +
			// 200*8/4 = 900.
			if(PlayerScript.money < 500+(200*(PlayerScript.playerDamage-18)/4))costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (500 + (200 * (PlayerScript.playerDamage - 18) / 4)).ToString("F0");
            DescriptionText.text = "Increases damage";
			CategoryText.text = "Intense shooter";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			Line1Text.text = PlayerScript.playerDamage.ToString("F0") + " ";
			Line2Text.text = (PlayerScript.playerDamage+4).ToString("F0") + " ";
		} 
		if(text == "Dual")
		{
			 UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Salvo level is cloneDmg minus 99, e.g. cloneDmg 101 gives 2, so 250 energy.
			if(PlayerScript.energyPoints < 150+(50*(int)(PlayerScript.cloneDmg-99)))costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (150 + (50 * (int)(PlayerScript.cloneDmg - 99))).ToString("F0");
            DescriptionText.text = "Activates backup turret";
			CategoryText.text = "Salvo";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			// Below cloneDmg 100 the backup turret is shown as inactive rather than printing the
			// raw percentage.
			if(PlayerScript.cloneDmg-99 >= 1) Line1Text.text = PlayerScript.cloneDmg.ToString("F0") + "% of turret damage";
			else Line1Text.text = "0% of turret damage";
			Line2Text.text = (PlayerScript.cloneDmg+1).ToString("F0") + "% of turret damage";
		}
		if(text == "DualTime")
		{
			 UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Level counts 0.5 second steps above 4.5, e.g. cloneDuration 5.5 gives 2, so 700
			// energy. It also requires Salvo 3 (cloneDmg at least 102) and Battery 3 (MaxMana at
			// least 160).
			if(PlayerScript.energyPoints < 500+(100*(int)((PlayerScript.cloneDuration-4.5f)/0.5f)) || PlayerScript.cloneDmg-99 < 3 || (PlayerScript.MaxMana-100)/20 < 3)costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (500 + (100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f))).ToString("F0");
            DescriptionText.text = "Increases \"Salvo\" duration.";
			CategoryText.text = "salvo time";
			
			if(PlayerScript.cloneDmg-99 < 3 || (PlayerScript.MaxMana-100)/20 < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "Salvo 3, Battery 3";
				Line2Text.text = (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current:";
				Line22Text.text = "Next";
				 if ((PlayerScript.cloneDuration-4.5f)/0.5f > 0) {Line1Text.text = PlayerScript.cloneDuration.ToString("F1") + " seconds";
				 Line2Text.text = (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";}
				 else{Line1Text.text = "4.5 seconds";Line2Text.text = (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";}
			
			}
		}
 		if(text == "EnergyBlast")
		{
			UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Blast level counts 5 damage steps above 60, e.g. iceDmg 70 gives 2, so 250 energy.
			if(PlayerScript.energyPoints < 150+(50*(int)((PlayerScript.iceDmg-60)/5)))costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (150 + (50 * (int)((PlayerScript.iceDmg - 60) / 5))).ToString("F0");
            DescriptionText.text = "focused blast of energy";
			CategoryText.text = "Energy Blast";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			// Until (iceDmg-60)/5 is positive the blast is treated as not bought, so the lines
			// read "0 dmg" and the fixed first-purchase value of 80.
			Line1Text.text = ((PlayerScript.iceDmg-60)/5 > 0) ?  PlayerScript.iceDmg.ToString("F1")+"" : "0 dmg";
			Line2Text.text = ((PlayerScript.iceDmg-60)/5 > 0) ? (PlayerScript.iceDmg + 5).ToString("F1") + " " : "80 blast dmg ";
		}
		if(text == "Freeze")
		{
			UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Stun level counts 0.5 second steps of iceDur, e.g. 1.0 gives 2, so 700 energy. The
			// prerequisites measure Energy Blast from iceDmg 60 and Barrier from MaxHP 100, both
			// needing 3.
			if(PlayerScript.energyPoints < 500+(100*(int)(PlayerScript.iceDur/0.5f))||(PlayerScript.iceDmg-60)/5 < 3 || (PlayerScript.MaxHP-100)/10 < 3)costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (500 + (100 * (int)(PlayerScript.iceDur / 0.5f))).ToString("F0");
            DescriptionText.text = "Energy blast stuns enemies";
			CategoryText.text = "emp";

			if((PlayerScript.iceDmg-60)/5 < 3 || (PlayerScript.MaxHP-100)/10 < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "energy blast 3, barrier 3";
				Line2Text.text = (PlayerScript.iceDur + 0.5f).ToString("F1") + " seconds stunned";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current:";
				Line22Text.text = "Next:";
				if (PlayerScript.iceDur/0.5f > 0){Line1Text.text = PlayerScript.iceDur.ToString("F1") + " seconds stunned";
					Line2Text.text = (PlayerScript.iceDur + 0.5f).ToString("F1") + " seconds stunned";
				}
				else {Line1Text.text = "0 seconds stunned";
					Line2Text.text = (PlayerScript.iceDur + 0.5f).ToString("F1") + " seconds stunned";
				}
			}
		}
		if(text == "Mega")
		{
			UpgradeIcon.renderer.sharedMaterial = iconEnergy;
			// Level is chargedBlast in tenths above 0.4, e.g. 0.6 gives 2, so 1600 energy. It
			// requires emp 3 (iceDur 1.5) and salvo time 3 (cloneDuration 6.0).
			if(PlayerScript.energyPoints < 1000+(300*(int)(PlayerScript.chargedBlast*10-4))||PlayerScript.iceDur/0.5f < 3 || (PlayerScript.cloneDuration - 4.5f)/0.5f < 3)costText.color = Color.red;
            else costText.color = Color.green;
            costText.text = (1000 + (300 * (int)(PlayerScript.chargedBlast * 10 - 4))).ToString("F0");
            DescriptionText.text = "mayhem damages all enemies ";
			CategoryText.text = "mayhem";
			if(PlayerScript.iceDur/0.5f < 3 || (PlayerScript.cloneDuration-4.5f)/0.5f < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "emp 3,salvo time 3";
				Line2Text.text = ((PlayerScript.chargedBlast+0.1f)*100).ToString("F0") + "% of energy blast dmg";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current";
				Line22Text.text = "Next:";
				// At or below chargedBlast 0.4 nothing has been bought, so the lines read 0% and
				// the first purchase's 50%.
				if ((PlayerScript.chargedBlast-0.4f)*10 > 0){
				Line1Text.text = (PlayerScript.chargedBlast * 100).ToString("F1") + "% of blast dmg";
				Line2Text.text = ((PlayerScript.chargedBlast+0.1f)*100).ToString("F1") + "% of blast dmg";
				}
				else{
				Line1Text.text = "0% of blast dmg";
				Line2Text.text = "50% of blast dmg";	
				}
			}

		}
		if(text == "Speed")
		{
			 UpgradeIcon.renderer.sharedMaterial = iconMoney;
			// Adding 0.5 before truncating rounds the 0.2 step count to the nearest integer, so
			// float error such as 2.9999 still counts as 3. fireRate 2.4 gives 2, so 900 money.
			if(PlayerScript.money < 500+(200*(int)((PlayerScript.fireRate-2)/0.2f+0.5f)))costText.color = Color.red;
			else costText.color = Color.green;
			costText.text = (500+(200*(int)((PlayerScript.fireRate-2)/0.2f+0.5f))).ToString("F0");
			DescriptionText.text = "Increases fire rate";
			CategoryText.text = "Speed";
			Line11Text.color = cyanish;
			Line22Text.color = redish;
			Line11Text.text = "Current:";
			Line22Text.text = "Next:";
			Line1Text.text = PlayerScript.fireRate.ToString("F1") + " bullets per second";
			Line2Text.text = (PlayerScript.fireRate + 0.2f).ToString("F1") + " bullets per second";
		}
		if(text == "Stun")
		{
			UpgradeIcon.renderer.sharedMaterial = iconMoney;
			// Same shape as Surgeon: 500 plus 300 per percent, capped at 99%, gated on Damage
			// level 3 (playerDamage 30).
			if((int)PlayerScript.stunChance < 99){if(PlayerScript.money < 500+(300*(int)PlayerScript.stunChance)||(PlayerScript.playerDamage-18)/4 < 3)costText.color = Color.red;
			else costText.color = Color.green; costText.text = (500+(300*(int)PlayerScript.stunChance)).ToString("F0");}
            else costText.text = "MAX";

            DescriptionText.text = "Chance to stun enemy";
			CategoryText.text = "Shock";
			if((PlayerScript.playerDamage-18)/4 < 3)
			{
				Line11Text.color = Color.red;
				Line11Text.text = "Needed:";
				Line22Text.color = redish;
				Line22Text.text = "Next:";
				Line1Text.text = "intense shooter 3";
				Line2Text.text = PlayerScript.stunChance+1 + "% to stun enemy";
			}
			else
			{
				Line11Text.color = cyanish;
				Line22Text.color = redish;
				Line11Text.text = "Current:";
				Line1Text.text = PlayerScript.stunChance.ToString("F0") + "% to stun enemy";
				if((int)PlayerScript.stunChance < 99)
				{
					Line22Text.text = "Next:";
					Line2Text.text = (PlayerScript.stunChance + 1).ToString("F0") + "% to stun enemy";
				}else{Line22Text.text = "MAX";Line2Text.text = string.Empty;}
			}
		}		
	}
	
	/// <summary>
	/// Fades the popup in with an irregular flicker: fully transparent, then about a dozen alpha
	/// steps tens of milliseconds apart ending at full opacity, a hold of roughly 0.94 seconds, a
	/// short dip to 0.6 and 0.8, and back to opaque. NotClickable is set at the start and again at
	/// the end.
	/// </summary>
	private IEnumerator Flicker()
	{
		if(BeginScript.soundOn) GameObject.Find("AchivmentOnSounds").audio.Play();
		NotClickable = true;
		// These are shared materials, so each colour change applies to every renderer using them,
		// not only the found objects.
		Material mat = GameObject.Find ("text3").renderer.sharedMaterial;
		Material mat1 = GameObject.Find ("polySurface27").renderer.sharedMaterial;
		// The popup is made transparent before its parent is moved to the shown position, so it
		// does not appear at full opacity for a frame.
		Color colour = new Color(1,1,1,0);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		(achivmentHolder.gameObject.transform.parent).transform.position = new Vector3(-0.5f,-5.275394f,-3.6f);
		yield return new WaitForSeconds(0.15f);
		colour = new Color(1,1,1,0.4f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		yield return new WaitForSeconds(0.04f);
		colour = new Color(1,1,1,0.2f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		yield return new WaitForSeconds(0.036f);
		colour = new Color(1,1,1,0.6f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		yield return new WaitForSeconds(0.03f);
		colour = new Color(1,1,1,0.1f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;		
		yield return new WaitForSeconds(0.013f);
		colour = new Color(1,1,1,0.3f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		yield return new WaitForSeconds(0.02f);
		colour = new Color(1,1,1,0.1f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;	
		yield return new WaitForSeconds(0.04f);
		colour = new Color(1,1,1,0.6f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;	
		yield return new WaitForSeconds(0.036f);
		colour = new Color(1,1,1,0.3f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
        matOff.color = colour;
		yield return new WaitForSeconds(0.02f);
		colour = new Color(1,1,1,0.5f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
        matOff.color = colour;
		yield return new WaitForSeconds(0.04f);
		colour = new Color(1,1,1,0.2f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;	
		yield return new WaitForSeconds(0.036f);
		colour = new Color(1,1,1,0.6f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;	
		yield return new WaitForSeconds(0.03f);
		colour = new Color(1,1,1,0.8f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
        matOff.color = colour;
		yield return new WaitForSeconds(0.03f);
		colour = new Color(1,1,1,1f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
        matOff.color = colour;
		// Hold at full opacity before the final short flicker.
		yield return new WaitForSeconds(0.9f);
		yield return new WaitForSeconds(0.036f);
		colour = new Color(1,1,1,0.6f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		yield return new WaitForSeconds(0.03f);
		colour = new Color(1,1,1,0.8f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
        matOff.color = colour;
		yield return new WaitForSeconds(0.03f);
		colour = new Color(1,1,1,1f);
		HolderMat.color = colour;
		mat.color = colour;
		mat1.color = colour;
		Maton.color = colour;
		matOff.color = colour;
		NotClickable = true;
	}
	
	/// <summary>
	/// Reverses Flicker: plays the off sound, clears click state, steps alpha from 0.6 down to 0
	/// over about a quarter second, then moves the popup's parent back to its far position.
	/// </summary>
	private IEnumerator Unflicker()
	{
		// Unity's string overload halts a coroutine started under that name, so Flicker's pending
		// alpha steps cannot override this fade-out.
		StopCoroutine("Flicker");
		if(BeginScript.soundOn) GameObject.Find("AchivmentOffSounds").audio.Play();
		NotClickable = false;
		// Click tracking is reset here, before the fade, so input is accepted again while the
		// popup is still fading.
		clicked = false;
		force = 0;
		Material mat = GameObject.Find ("text3").renderer.sharedMaterial;
		Material mat1 = GameObject.Find ("polySurface27").renderer.sharedMaterial;
		NotClickable = false;
		timeClicked = 0;
		yield return new WaitForSeconds(0.036f);
		Color c1 = new Color(1,1,1,0.6f);
		HolderMat.color = c1;
		mat.color = c1;
		mat1.color = c1;
		Maton.color = c1;
		matOff.color = c1;
		yield return new WaitForSeconds(0.036f);
		Color c2 = new Color(1,1,1,0.3f);
		HolderMat.color = c2;
		mat.color = c2;
		mat1.color = c2;
		Maton.color = c2;
		matOff.color = c2;
		yield return new WaitForSeconds(0.02f);
		Color c3 = new Color(1,1,1,0.5f);
		HolderMat.color = c3;
		mat.color = c3;
		mat1.color = c3;
		Maton.color = c3;
		matOff.color = c3;
		yield return new WaitForSeconds(0.04f);
		Color c4 = new Color(1,1,1,0.2f);
		HolderMat.color = c4;
		mat.color = c4;
		mat1.color = c4;
		Maton.color = c4;
		matOff.color = c4;		
		yield return new WaitForSeconds(0.036f);
		Color c5 = new Color(1,1,1,0.6f);
		HolderMat.color = c5;
		mat.color = c5;
		mat1.color = c5;
		Maton.color = c5;
		matOff.color = c5;
		yield return new WaitForSeconds(0.03f);
		Color c6 = new Color(1,1,1,0.8f);
		HolderMat.color = c6;
		mat.color = c6;
		mat1.color = c6;
		Maton.color = c6;
		matOff.color = c6;
		yield return new WaitForSeconds(0.03f);
		Color c7 = new Color(1,1,1,0.4f);
		HolderMat.color = c7;
		mat.color = c7;
		mat1.color = c7;
		Maton.color = c7;
		matOff.color = c7;
		yield return new WaitForSeconds(0.03f);
		Color c = new Color(1,1,1,0f);
		HolderMat.color = c;
		mat.color = c;
		mat1.color = c;
		Maton.color = c;
		matOff.color = c;
		(achivmentHolder.gameObject.transform.parent).transform.position = new Vector3(-0.5f,-41.73747f,-0.55f);
	}
}
