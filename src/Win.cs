/*
 * Keeps the fields for a Unity menu screen and moves the player's state between that screen, the
 * stored save slot and other scenes. Save copies the PlayerScript and LevelManager values into
 * PlayerPrefs under keys prefixed by the loaded slot, and Load2 runs it before leaving for
 * FirstScene. Two coroutines pace visual and audio effects with short timed waits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Win : MonoBehaviour
{
    public GUITexture diagram;

    public bool hideInvertory = true;
    private DateTime timeToShowNextElement;

    public float mov = 0f;
    public float step = 2f;
    public bool tutorialStarted = false;
    public bool tutorialDamage = false;
    public bool tutorialBuy = false;

    private float startTime;
    
    public Material invertory1;
    public Material invertory2;
    /// <summary>
    /// Static, so one value is shared by every Win instance; Load reads it to decide whether to
    /// switch scenes.
    /// </summary>
    public static bool Back = false;

    public bool showInvertory = false;
    private bool loading = false;

    private bool NeedToHideNotification = false;
    private bool NeedToHideNotificationMana = false;
    private bool NeedToHideNotificationHp = false;
    public GameObject bckg;
    public GameObject achivmentHolder;
    
    private float aspectRatio;
    private float force;
    private float timeClicked;
    private float StartY;
    private float EndY;
    private bool clicked;
    private bool moved;
    public Material Maton;
    public Material matOff;
    public Material HolderMat;
    /// <summary>
    /// White at half alpha, so anything tinted with it shows its own colours at half opacity.
    /// </summary>
    private Color Grayish = new Color(1, 1, 1, 0.5f);
    private string clickedOn = string.Empty;
    private string clickedOnMove = string.Empty;
    private string clickedOn2 = string.Empty;
    private string OnTop = "Skills";
    private bool NotClickable = false;
    private GUISkin d;
    private float NotificationTime;
    private bool NeedToHideNotification2 = false;
    private Font Red;
    private Font RedCost;
    private Font RedCost2;
    private Font Level1;
    private Font Level2;
    private Font Green;
    private Font Upgrade;
    private Font Description;
    private Font level1;
    private Font level2;
    private Font Green2;
    private Font Normal;
    public Material enabledMenu;
    private Material save;
    private string rezzz = string.Empty;
    private TextMesh CategoryText;
    private TextMesh Line1Text;
    private TextMesh Line2Text;
    private TextMesh DescriptionText;
    private TextMesh costText;
    private TextMesh MoneyText;
    private TextMesh EnergyText;

    private TextMesh Line22Text;
    private TextMesh Line11Text;
    private TextMesh UnlockedText;

    private Color greenish;
    private Color cyanish;
    private Color redish;
    public GameObject UpgradeIcon;
    public Material iconEnergy;
    public Material iconMoney;
    private bool tutorialBlast = false;
    private int clicks = 0;
    private Material save2;
    private Material save3;
    private bool backingUp = false;
    private static Dictionary<string, int> fg;

    /// <summary>
    /// Every stat key starts with PlayerScript.loadedSave, so each slot keeps its own set of values
    /// and writing one slot leaves the others untouched.
    /// </summary>
    private void Save()
    {
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "IceDmg", PlayerScript.iceDmg);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "IceDur", PlayerScript.iceDur);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "ChargedBlast", PlayerScript.chargedBlast);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "CloneDmg", PlayerScript.cloneDmg);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "CloneDur", PlayerScript.cloneDuration);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "Critical", PlayerScript.criticalChance);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "Stun", PlayerScript.stunChance);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "MaxHP", PlayerScript.MaxHP);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "MaxMana", PlayerScript.MaxMana);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "Money", PlayerScript.money);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "ScaterLevel", PlayerScript.ScatterLevel);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "PlayerDamage", PlayerScript.playerDamage);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "NumberofGuns", PlayerScript.gunNumber);
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "BulletSpeed", PlayerScript.fireRate);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "PlayerSpeed", PlayerScript.playerSpeed);    
        PlayerPrefs.SetFloat(PlayerScript.loadedSave + "ScaterPercente", PlayerScript.scaterPercent);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "EnergyPoints", PlayerScript.energyPoints);
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "Level", LevelManager.Level);
        // Builds a short summary for the slot, with a blank line between fields; for level 3,
        // money 120 and energy 5 it reads "Level: 3\n\n120\n\n5".
        string saveString = "Level: " + LevelManager.Level + "\n" + "\n" + PlayerScript.money + "\n" + "\n" + PlayerScript.energyPoints;
        // This key puts the slot after "Save" rather than before the name, so it does not follow
        // the pattern of the keys above.
        PlayerPrefs.SetString("Save" + PlayerScript.loadedSave, saveString);
        PlayerPrefs.SetString(PlayerScript.loadedSave + "Invertory", PlayerScript.saveInvertory());
        PlayerPrefs.SetInt(PlayerScript.loadedSave + "Equipped", PlayerScript.equipped);
        // Called last so that every value set above is written to storage together.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Switches to LoadingScene only while Win.Back is false; otherwise the call does nothing.
    /// </summary>
    public void Load()
    {
        if (!Win.Back)
        {
            Application.LoadLevel("LoadingScene");
        }
    }

    public void Load2()
    {
        // Checks the flag on First, not Win.Back, so this path depends on a different static than
        // Load.
        if (First.Back)
        {
            // Saving before LoadLevel writes the current stats before the scene changes.
            Save();
            Application.LoadLevel("FirstScene");
        }
    }

    /// <summary>
    /// Only waits: it checks the Note object's alpha every 0.05 s and finishes once the alpha
    /// reaches zero, but nothing here lowers that alpha.
    /// </summary>
    IEnumerator FlickerOut()
    {
        while (GameObject.FindGameObjectWithTag("Note").guiTexture.color.a > 0)
        {
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Starts the hover sound at full volume and lowers it by 0.1 every 0.05 s, in two waits of
    /// 0.025 s. From 1.0 it stops near 0.1 after about 0.45 s, and the clip keeps playing at that
    /// low volume.
    /// </summary>
    IEnumerator PlayHover()
    {
        GameObject.Find("HoverSound").audio.volume = 1;
        GameObject.Find("HoverSound").audio.Play();
        // HoverSound is looked up by name again on each access instead of being stored once.
        while (GameObject.Find("HoverSound").audio.volume > 0.1f)
        {
            yield return new WaitForSeconds(0.025f);
            GameObject.Find("HoverSound").audio.volume -= 0.1f;
            yield return new WaitForSeconds(0.025f);
        }
    }
}
