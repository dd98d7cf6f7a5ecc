/*
 * Drives the upgrade screen of a Unity scene. It places HUD elements relative to the screen, fills
 * the achievement board from BeginScript.achievements, and lets the player buy skill upgrades,
 * equip inventory items and open an in-app shop. Each frame, Update routes pointer input or
 * MogaCursorScript-simulated input through RaycastFunct. It keeps the pressed button in clickedOn2
 * and the last selected entry in clickedOn, and acts on release only when press and release hit
 * the same object. Skill levels are derived from PlayerScript stats, so UnlockStuff, setTexts and
 * the Upgrade handler recompute the same formulas and must change together. OnTop names the panel
 * in front and gates which handlers run, and progress is written to PlayerPrefs before leaving by
 * Play, Back or Escape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour that needs a Camera on the same object, because Start reads
/// camera.orthographicSize. It also needs an Animation holding a MovLeft1 clip, which Start plays
/// forward and the Back and Escape paths play in reverse from its end.
/// </summary>
public class StartScript : MonoBehaviour
{
    /// <summary>
    /// Vertical pixel offset of the bckg GUITexture inset. At the end of Update it rises by 10 each
    /// frame while loading is set and it is still below -5.
    /// </summary>
    public float step = 2;
    /// <summary>
    /// Material the hovered entry had before AnimateButton2 swapped in its translucent copy. The
    /// next AnimateButton2 call puts it back on the previously hovered object, so only one hover
    /// highlight can be undone at a time.
    /// </summary>
    private Material save2;
    /// <summary>
    /// Static flag read by Load, which switches to LoadingScene only while this is false.
    /// </summary>
    public static bool Back = false;
    /// <summary>
    /// Cleared in Start; it gates the per-frame slide of the bckg inset at the end of Update.
    /// </summary>
    private bool loading;
    /// <summary>
    /// While set, a press plays the notification's exit animations and the following release clears
    /// the flag. While it is set, press and release do nothing else in the menu.
    /// </summary>
    public bool NeedToHideNotification;
    /// <summary>
    /// Raised when the first Capacity upgrade brings MaxMana to 120 and the UnlockedMana panel
    /// appears. HideManaHP clears it only after the UnlockAwayMana clip stops, and until then
    /// Update skips release and hover handling.
    /// </summary>
    public bool NeedToHideNotificationMana;
    /// <summary>
    /// Raised when the first Barrier upgrade brings MaxHP to 110 and the UnlockedHP panel appears.
    /// It is cleared by HideManaHP after UnlockAwayHp finishes, and it blocks release and hover
    /// handling the same way as the Mana flag.
    /// </summary>
    public bool NeedToHideNotificationHp;
    /// <summary>
    /// Object whose GUITexture pixelInset is rebuilt full-screen at vertical offset step while the
    /// slide runs.
    /// </summary>
    public GameObject bckg;
    //Achivments
    public GameObject achivmentHolder;
    /// <summary>
    /// Screen pixels per world unit for the orthographic camera, set in Start. It converts screen
    /// fractions into world positions and pointer drags into world distances.
    /// </summary>
    private float aspectRatio;
    /// <summary>
    /// Scroll velocity of the achievement list in world units per frame. It is set from drag
    /// deltas, decays by 0.92 each frame, and is forced to ±0.1 to push the list back inside its
    /// limits.
    /// </summary>
    private float force;
    /// <summary>
    /// Reset to zero on every drag step that moves and when the panel closes.
    /// </summary>
    private float timeClicked;
    /// <summary>
    /// Pointer y at the previous drag frame. Each frame its difference to EndY becomes force and
    /// then StartY catches up, so force is a per-frame delta rather than a running total.
    /// </summary>
    private float StartY;
    /// <summary>
    /// Pointer y sampled in the current drag frame; both Y fields are zeroed on release.
    /// </summary>
    private float EndY;
    /// <summary>
    /// Set by a press inside the open achievement panel; drag deltas update force only while it
    /// holds. Hitting a scroll limit clears it, so the list cannot be dragged further past the
    /// edge.
    /// </summary>
    private bool clicked;
    /// <summary>
    /// False on each press and set true once a drag frame produced a non-zero delta.
    /// </summary>
    private bool moved;
    /// <summary>
    /// Material given to earned achievement icons. SetAchievementAlpha also writes its colour, so
    /// every icon using it fades with the panel.
    /// </summary>
    public Material Maton;
    /// <summary>
    /// Second icon material whose colour SetAchievementAlpha fades together with the panel.
    /// </summary>
    public Material matOff;
    /// <summary>
    /// Panel background material, faded in step with the texts and icons by SetAchievementAlpha.
    /// </summary>
    public Material HolderMat;
    /// <summary>
    /// True while the achievement panel is open. Update then handles only scrolling and the Close
    /// button, and all other menu input, including Escape, is ignored.
    /// </summary>
    private bool NotClickable;
    /// <summary>
    /// White at half alpha, used in Start to dim inventory slots that are not yet unlocked.
    /// </summary>
    private Color Grayish = new Color(1, 1, 1, 0.5f);

    //Fonts
    Font Red;
    /// <summary>
    /// Fonts are loaded by path from Resources in Start. Resources.Load returns null for a missing
    /// asset, and the as Font cast then keeps null.
    /// </summary>
    Font RedCost;
    Font RedCost2;
    Font Level1;
    Font Level2;
    Font Green;
    Font Upgrade;
    Font Description;
    /// <summary>
    /// Green2 is loaded from the Normal2 asset, not from a Green one.
    /// </summary>
    Font Green2;
    Font Normal;

    //For Main menu
    public Material enabledMenu;

    /// <summary>
    /// Material of the button currently held down. AnimateButton stores it on press and puts it
    /// back on release; because this is one field, presses and releases must alternate for the
    /// right material to come back.
    /// </summary>
    Material save;
    /// <summary>
    /// Text meshes of the detail panel, looked up by name in Start. setTexts, setTexts2, setTexts3
    /// and Transition rewrite them to describe the selected skill, item or pack.
    /// </summary>
    TextMesh CategoryText;
    TextMesh Line1Text;
    TextMesh Line2Text;
    TextMesh DescriptionText;
    /// <summary>
    /// Price of the selected skill. It is green when the skill can be bought now and red when
    /// money, energy or a prerequisite is missing.
    /// </summary>
    TextMesh costText;
    /// <summary>
    /// The money and energy labels are rewritten every frame in Update from PlayerScript, so
    /// purchases show without extra calls.
    /// </summary>
    TextMesh MoneyText;
    TextMesh EnergyText;
    TextMesh Line22Text;
    TextMesh Line11Text;
    /// <summary>
    /// Shows Locked or Unlocked for an inventory item; it is enabled on the inventory panel and
    /// hidden on the skill panel.
    /// </summary>
    TextMesh UnlockedText;
    /// <summary>
    /// Time.time when an HP or Mana unlock panel appeared. A press dismisses that panel only once
    /// more than one second has passed since then.
    /// </summary>
    public float NotificationTime;
    public float mov;
    /// <summary>
    /// Currency icon next to the price; setTexts puts iconMoney or iconEnergy on it depending on
    /// which currency the skill costs.
    /// </summary>
    public GameObject UpgradeIcon;
    public Material iconEnergy;
    public Material iconMoney;
    /// <summary>
    /// Public flags that Start resets to not showing and hidden; panel switching itself goes
    /// through OnTop.
    /// </summary>
    public bool showInvertory;
    public bool hideInvertory = true;
    /// <summary>
    /// Label colours built in Start: greenish for inventory bonus headings, cyanish for Current
    /// lines and redish for Next lines.
    /// </summary>
    private Color greenish;
    private Color cyanish;
    private Color redish;
    /// <summary>
    /// Material captured by AnimateButton3 before it tints the hovered shop entry.
    /// </summary>
    private Material save3;
    /// <summary>
    /// Latches the Escape handler so a repeated Escape saves and starts the exit animation only
    /// once per scene visit.
    /// </summary>
    private bool backingUp;
    /// <summary>
    /// Name of the last selected object, which Upgrade and Equip act on. It is overwritten only
    /// when a release lands on a named object other than Upgrade or Equip.
    /// </summary>
    private string clickedOn = "";
    /// <summary>
    /// Object hovered on the previous drag frame. It is passed as old to AnimateButton2 and
    /// AnimateButton3 so its highlight can be removed.
    /// </summary>
    private string clickedOnMove = "";
    /// <summary>
    /// Button under the pointer at press time. Release actions fire only when the release hits the
    /// same name, and each handler resets it to empty once it has been consumed.
    /// </summary>
    private string clickedOn2 = "";
    /// <summary>
    /// Object under the press while the achievement panel is open, kept only if it is Close.
    /// Releasing on Close therefore closes the panel only when the press also started there.
    /// </summary>
    private string rezzz = "";

    //Achievement panel fade in
    private IEnumerator Flicker()
    {
        // Coroutine started by name when AchIcon is released, which is what lets FlickerOut stop
        // it with the same string. The open sound plays only when BeginScript.soundOn is set.
        if (BeginScript.soundOn)
        {
            GameObject.Find("AchivmentOnSounds").audio.Play();
        }
        // Set before the fade starts, so from the next frame Update switches to panel-scroll input
        // and ignores the menu beneath.
        NotClickable = true;
        // The text3 and polySurface27 materials are fetched as shared materials, so the alpha
        // written to them reaches every renderer that uses those assets.
        Material textMat = GameObject.Find("text3").renderer.sharedMaterial;
        Material surfaceMat = GameObject.Find("polySurface27").renderer.sharedMaterial;
        // The panel becomes fully transparent first and is then placed at its shown position, so
        // it never appears at full opacity before the flicker.
        SetAchievementAlpha(textMat, surfaceMat, 0f);
        achivmentHolder.transform.parent.transform.position = new Vector3(-0.5f, -5.275394f, -3.6f);
        yield return new WaitForSeconds(0.15f);

        // Paired tables: step i sets alphas[i] and then waits waits[i] seconds. This gives an
        // irregular flicker of 13 steps, about 1.27 s in total, ending opaque with a 0.9 s hold.
        // Both arrays must keep the same length because the loop indexes waits with the alphas
        // count.
        float[] alphas = { 0.4f, 0.2f, 0.6f, 0.1f, 0.3f, 0.1f, 0.6f, 0.3f, 0.5f, 0.2f, 0.6f, 0.8f, 1f };
        float[] waits = { 0.04f, 0.036f, 0.03f, 0.013f, 0.02f, 0.04f, 0.036f, 0.02f, 0.04f, 0.036f, 0.03f, 0.03f, 0.9f };
        for (int i = 0; i < alphas.Length; i++)
        {
            SetAchievementAlpha(textMat, surfaceMat, alphas[i]);
            yield return new WaitForSeconds(waits[i]);
        }
        // The panel is already opaque after the loop; the closing dip to 0.6 and back to 1 adds
        // one last flicker before it settles.
        yield return new WaitForSeconds(0.036f);

        SetAchievementAlpha(textMat, surfaceMat, 0.6f);
        yield return new WaitForSeconds(0.03f);
        SetAchievementAlpha(textMat, surfaceMat, 0.8f);
        yield return new WaitForSeconds(0.03f);
        SetAchievementAlpha(textMat, surfaceMat, 1f);
        // Leaves the panel in scroll-input mode once the animation is over.
        NotClickable = true;
    }

    //Achievement panel fade out
    private IEnumerator FlickerOut()
    {
        // Stops a fade-in still in progress so the two coroutines never write alpha at the same
        // time. This works only because Flicker is always started by its string name.
        StopCoroutine("Flicker");
        // The close sound also depends on BeginScript.soundOn.
        if (BeginScript.soundOn)
        {
            GameObject.Find("AchivmentOffSounds").audio.Play();
        }
        // Input returns to the menu at once, and the drag flag, velocity and timer are reset so
        // the list is still when the panel reopens.
        NotClickable = false;
        clicked = false;
        force = 0;
        Material textMat = GameObject.Find("text3").renderer.sharedMaterial;
        Material surfaceMat = GameObject.Find("polySurface27").renderer.sharedMaterial;
        NotClickable = false;
        timeClicked = 0;
        yield return new WaitForSeconds(0.036f);

        // Closing flicker of seven alpha steps, each followed by its paired wait, about 0.22 s in
        // total after the first 0.036 s pause. Both arrays must keep the same length.
        float[] alphas = { 0.6f, 0.3f, 0.5f, 0.2f, 0.6f, 0.8f, 0.4f };
        float[] waits = { 0.036f, 0.02f, 0.04f, 0.036f, 0.03f, 0.03f, 0.03f };
        for (int i = 0; i < alphas.Length; i++)
        {
            SetAchievementAlpha(textMat, surfaceMat, alphas[i]);
            yield return new WaitForSeconds(waits[i]);
        }

        SetAchievementAlpha(textMat, surfaceMat, 0f);
        // The parent moves back to its hidden position only after the panel is fully transparent,
        // so it vanishes rather than jumping away.
        achivmentHolder.transform.parent.transform.position = new Vector3(-0.5f, -41.73747f, -0.55f);
    }

    /// <summary>
    /// Writes one white colour with the given alpha to all five panel materials, so the background,
    /// texts and icons always fade together. Each call replaces any tint those materials had, and
    /// because these are shared assets the last alpha stays on them after the panel closes.
    /// </summary>
    private void SetAchievementAlpha(Material textMat, Material surfaceMat, float alpha)
    {
        Color temp = new Color(1, 1, 1, alpha);
        HolderMat.color = temp;
        textMat.color = temp;
        surfaceMat.color = temp;
        Maton.color = temp;
        matOff.color = temp;
    }

    /// <summary>
    /// Runs once when the scene starts. It positions screen-anchored HUD pieces, fills the
    /// achievement board, loads fonts, caches the detail-panel text meshes, calls UnlockStuff, and
    /// restores inventory tints and the equipped marker. Every lookup is by GameObject.Find name,
    /// so renaming a scene object breaks the matching line.
    /// </summary>
    void Start()
    {

	
        // An orthographic camera shows 2 × orthographicSize world units vertically, so this gives
        // pixels per unit. Example: Screen.height 720 with orthographicSize 5 gives 72.
        aspectRatio = Screen.height / (camera.orthographicSize * 2);
        // Screen centre in pixels. Screen.height and Screen.width are ints, so the division
        // truncates an odd size, for example 721 gives 360.
        float YY = Screen.height / 2;
        float XX = Screen.width / 2;

        // Channel values are written as n/255 to read as 8-bit colours: greenish is (102,255,0),
        // cyanish (0,255,223) and redish (255,129,0).
        greenish = new Color(102.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f);
        cyanish = new Color(00.0f / 255.0f, 255.0f / 255.0f, 223.0f / 255.0f);
        redish = new Color(255.0f / 255.0f, 129.0f / 255.0f, 0.0f / 255.0f);
        // Screen-anchored placement: a fraction of the screen size minus the centre, divided by
        // aspectRatio, gives a world offset from the centre. Example at 1280×720 and 72 px/unit:
        // moreApps goes to x = (1184 − 640) / 72 ≈ 7.56 and y = (86.4 − 360) / 72 ≈ −3.8, at depth
        // 3.5.
        GameObject.Find("moreApps").transform.position = new Vector3((Screen.width * 0.925f - XX) / aspectRatio, (Screen.height * 0.12f - YY) / aspectRatio, 3.5f);

        // Each counter is clamped to its own tier target so a finished tier reads as full. For
        // example, achievements[0] = 250 shows 200/200, 250/400 and 250/600 on the three tiers.
        // Indices 0–5 and 7 each feed three tiers, and index 6 has no counter text.
        GameObject.Find("progress0").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0], 0, 200) + "/200";
        GameObject.Find("progress1").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0], 0, 400) + "/400";
        GameObject.Find("progress2").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[0], 0, 600) + "/600";
        GameObject.Find("progress3").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[1], 0, 25) + "/25";
        GameObject.Find("progress4").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[1], 0, 100) + "/100";
        GameObject.Find("progress5").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[1], 0, 500) + "/500";
        GameObject.Find("progress6").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2], 0, 50) + "/50";
        GameObject.Find("progress7").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2], 0, 100) + "/100";
        GameObject.Find("progress8").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[2], 0, 250) + "/250";
        GameObject.Find("progress9").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[3], 0, 10) + "/10";
        GameObject.Find("progress10").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[3], 0, 50) + "/50";
        GameObject.Find("progress11").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[3], 0, 100) + "/100";
        GameObject.Find("progress12").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[4], 0, 250) + "/250";
        GameObject.Find("progress13").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[4], 0, 500) + "/500";
        GameObject.Find("progress14").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[4], 0, 999) + "/999";
        GameObject.Find("progress15").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[5], 0, 100) + "/100";
        GameObject.Find("progress16").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[5], 0, 250) + "/250";
        GameObject.Find("progress17").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[5], 0, 500) + "/500";
        GameObject.Find("progress18").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[7], 0, 50) + "/50";
        GameObject.Find("progress19").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[7], 0, 250) + "/250";
        GameObject.Find("progress20").GetComponent<TextMesh>().text = Mathf.Clamp(BeginScript.achievements[7], 0, 500) + "/500";

        // An earned tier gets the Maton icon, the completed wording and a hidden counter. Tiers
        // are tested independently, so with achievements[0] = 450 tiers 0 and 1 flip and tier 2
        // stays pending.
        if (BeginScript.achievements[0] >= 200)
        {
            GameObject.Find("AchIcon0").renderer.material = Maton;
            GameObject.Find("text0").GetComponent<TextMesh>().text = "You have killed\n200 enemies\nwith Blast";
            GameObject.Find("progress0").renderer.enabled = false;
        }
        if (BeginScript.achievements[0] >= 400)
        {
            GameObject.Find("AchIcon1").renderer.material = Maton;
            GameObject.Find("text1").GetComponent<TextMesh>().text = "You have killed\n400 enemies\nwith Blast";
            GameObject.Find("progress1").renderer.enabled = false;
        }
        if (BeginScript.achievements[0] >= 600)
        {
            GameObject.Find("AchIcon2").renderer.material = Maton;
            GameObject.Find("text2").GetComponent<TextMesh>().text = "You have killed\n600 enemies\nwith Blast";
            GameObject.Find("progress2").renderer.enabled = false;
        }
        if (BeginScript.achievements[1] >= 25)
        {
            GameObject.Find("AchIcon3").renderer.material = Maton;
            GameObject.Find("text3").GetComponent<TextMesh>().text = "You have increased\ncombo multiplier\nto 25";
            GameObject.Find("progress3").renderer.enabled = false;
        }
        if (BeginScript.achievements[1] >= 100)
        {
            GameObject.Find("AchIcon4").renderer.material = Maton;
            GameObject.Find("text4").GetComponent<TextMesh>().text = "You have increased\ncombo multiplier\nto 100";
            GameObject.Find("progress4").renderer.enabled = false;
        }
        if (BeginScript.achievements[1] >= 500)
        {
            GameObject.Find("AchIcon5").renderer.material = Maton;
            GameObject.Find("text5").GetComponent<TextMesh>().text = "You have increased\ncombo multiplier\nto 500";
            GameObject.Find("progress5").renderer.enabled = false;
        }
        if (BeginScript.achievements[2] >= 50)
        {
            GameObject.Find("AchIcon6").renderer.material = Maton;
            GameObject.Find("text6").GetComponent<TextMesh>().text = "You have stunned\n50 enemies\nwith your turret";
            GameObject.Find("progress6").renderer.enabled = false;
        }
        if (BeginScript.achievements[2] >= 100)
        {
            GameObject.Find("AchIcon7").renderer.material = Maton;
            GameObject.Find("text7").GetComponent<TextMesh>().text = "You have stunned\n100 enemies\nwith your turret";
            GameObject.Find("progress7").renderer.enabled = false;
        }
        if (BeginScript.achievements[2] >= 250)
        {
            GameObject.Find("AchIcon8").renderer.material = Maton;
            GameObject.Find("text8").GetComponent<TextMesh>().text = "You have stunned\n250 enemies\nwith your turret";
            GameObject.Find("progress8").renderer.enabled = false;
        }
        if (BeginScript.achievements[3] >= 10)
        {
            GameObject.Find("AchIcon9").renderer.material = Maton;
            GameObject.Find("text9").GetComponent<TextMesh>().text = "You have finished\n10 levels\nwith rank A";
            GameObject.Find("progress9").renderer.enabled = false;
        }
        if (BeginScript.achievements[3] >= 50)
        {
            GameObject.Find("AchIcon10").renderer.material = Maton;
            GameObject.Find("text10").GetComponent<TextMesh>().text = "You have finished\n50 levels\nwith rank A";
            GameObject.Find("progress10").renderer.enabled = false;
        }
        if (BeginScript.achievements[3] >= 100)
        {
            GameObject.Find("AchIcon11").renderer.material = Maton;
            GameObject.Find("text11").GetComponent<TextMesh>().text = "You have finished\n100 levels\nwith rank A";
            GameObject.Find("progress11").renderer.enabled = false;
        }
        if (BeginScript.achievements[4] >= 250)
        {
            GameObject.Find("AchIcon12").renderer.material = Maton;
            GameObject.Find("text12").GetComponent<TextMesh>().text = "You have killed\n250 enemies\nwith Mayhem";
            GameObject.Find("progress12").renderer.enabled = false;
        }
        if (BeginScript.achievements[4] >= 500)
        {
            GameObject.Find("AchIcon13").renderer.material = Maton;
            GameObject.Find("text13").GetComponent<TextMesh>().text = "You have killed\n500 enemies\nwith Mayhem";
            GameObject.Find("progress13").renderer.enabled = false;
        }
        if (BeginScript.achievements[4] >= 999)
        {
            GameObject.Find("AchIcon14").renderer.material = Maton;
            GameObject.Find("text14").GetComponent<TextMesh>().text = "You have killed\n999 enemies\nwith Mayhem";
            GameObject.Find("progress14").renderer.enabled = false;
        }
        if (BeginScript.achievements[5] >= 100)
        {
            GameObject.Find("AchIcon15").renderer.material = Maton;
            GameObject.Find("text15").GetComponent<TextMesh>().text = "You have killed\n100 enemies\nwith Salvo";
            GameObject.Find("progress15").renderer.enabled = false;
        }
        if (BeginScript.achievements[5] >= 250)
        {
            GameObject.Find("AchIcon16").renderer.material = Maton;
            GameObject.Find("text16").GetComponent<TextMesh>().text = "You have killed\n250 enemies\nwith Salvo";
            GameObject.Find("progress16").renderer.enabled = false;
        }
        if (BeginScript.achievements[5] >= 500)
        {
            GameObject.Find("AchIcon17").renderer.material = Maton;
            GameObject.Find("text17").GetComponent<TextMesh>().text = "You have killed\n500 enemies\nwith Salvo";
            GameObject.Find("progress17").renderer.enabled = false;
        }
        //For Rank
        if (BeginScript.achievements[6] >= 11111)
        {
            // This single achievement has no progress counter, so only the icon and label change.
            GameObject.Find("AchIcon21").renderer.material = Maton;
            GameObject.Find("text21").GetComponent<TextMesh>().text = "You have gotten\nevery possible\nrank";
        }
        //For critical
        if (BeginScript.achievements[7] >= 50)
        {
            // The critical-strike tiers use index 7 and write to icons and texts 18–20, after the
            // rank entry at 21.
            GameObject.Find("AchIcon18").renderer.material = Maton;
            GameObject.Find("text18").GetComponent<TextMesh>().text = "You have\nlanded 50\ncritical strikes";
            GameObject.Find("progress18").renderer.enabled = false;
        }
        if (BeginScript.achievements[7] >= 250)
        {
            GameObject.Find("AchIcon19").renderer.material = Maton;
            GameObject.Find("text19").GetComponent<TextMesh>().text = "You have\nlanded 250\ncritical strikes";
            GameObject.Find("progress19").renderer.enabled = false;
        }
        if (BeginScript.achievements[7] >= 500)
        {
            GameObject.Find("AchIcon20").renderer.material = Maton;
            GameObject.Find("text20").GetComponent<TextMesh>().text = "You have\nlanded 500\ncritical strikes";
            GameObject.Find("progress20").renderer.enabled = false;
        }

        // On screens narrower than 1.4:1 the achievement board is shrunk by dividing its scale by
        // the aspect. At 4:3 (about 1.33) it ends up at about 0.75 of its size.
        if (Camera.main.aspect < 1.4f)
        {
            GameObject.Find("achivments vlada").transform.localScale = GameObject.Find("achivments vlada").transform.localScale/Camera.main.aspect;
        }
        // Shows the current level number from LevelManager.Level.
        GameObject.Find("LeveNumber").GetComponent<TextMesh>().text = LevelManager.Level.ToString();

        // Uses the same screen-fraction placement as moreApps for the money counter, the
        // achievement button and the inventory button, all at depth 3.5.
        GameObject.Find("MoneyHolder").transform.position = new Vector3((Screen.width * 0.01f - XX) / aspectRatio, (Screen.height * 0.9f - YY) / aspectRatio, 3.5f);
        GameObject.Find("AchIcon").transform.position = new Vector3((Screen.width * 0.014f - XX) / aspectRatio, (Screen.height * 0.118f - YY) / aspectRatio, 3.5f);
        GameObject.Find("Invertory").transform.position = new Vector3((Screen.width * 0.88f - XX) / aspectRatio, (Screen.height * 0.85f - YY) / aspectRatio, 3.5f);



        // Plays the MovLeft1 entrance forward. The Back and Escape handlers later rewind it by
        // setting its time to the clip length and its speed to -1.
        animation.Play("MovLeft1");
		// Caps the frame rate at 35, which also sets the pace of the per-frame scrolling, friction
		// and fade steps in this class.
		Application.targetFrameRate = 35;
		// Font assets are loaded by path from the Resources folder.
		Red = Resources.Load( "Fonts/Red") as Font;
        Level1 = Resources.Load("Fonts/level1") as Font;
        Level2 = Resources.Load("Fonts/level2") as Font;
		RedCost = Resources.Load( "Fonts/RedCost") as Font;
        RedCost2 = Resources.Load("Fonts/RedCost2") as Font;
		Green = Resources.Load( "Fonts/Green") as Font;
        Green2 = Resources.Load("Fonts/Normal2") as Font;
        Normal = Resources.Load("Fonts/Normal") as Font;
		Upgrade = Resources.Load( "Fonts/UpgradeNeki 3") as Font;
		Description = Resources.Load( "Fonts/Description") as Font;
        // Caches the detail-panel TextMeshes. These names must exist in the scene, because
        // GameObject.Find returns null and the chained GetComponent call would then throw.
        CategoryText = GameObject.Find("CategoryText").GetComponent<TextMesh>();
        costText = GameObject.Find("CostText").GetComponent<TextMesh>();
        MoneyText = GameObject.Find("MoneyText").GetComponent<TextMesh>();
        EnergyText = GameObject.Find("EnergyText").GetComponent<TextMesh>();
        Line1Text = GameObject.Find("Line1Text").GetComponent<TextMesh>();
        Line2Text = GameObject.Find("Line2Text").GetComponent<TextMesh>();
        Line11Text = GameObject.Find("Line11Text").GetComponent<TextMesh>();
        Line22Text = GameObject.Find("Line22Text").GetComponent<TextMesh>();
        UnlockedText = GameObject.Find("UnlockedText").GetComponent<TextMesh>();
        DescriptionText = GameObject.Find("DescriptionText").GetComponent<TextMesh>();
        // Resets loading and the inventory flags before UnlockStuff builds the skill grid.
        loading = false;
        showInvertory = false;
        hideInvertory = true;
        // Rebuilds every skill tile (level number, enabled material, bar texture and equipped
        // bonus) from PlayerScript stats, since levels are not stored separately.
        UnlockStuff();
        
        // Resets the shared materials of the Invertory and Skills buttons to opaque white. Because
        // sharedMaterial is the asset used by every renderer that references it, the colour
        // reaches all of them.
        GameObject.Find("Invertory").transform.renderer.sharedMaterial.color = Color.white;
        GameObject.Find("Skills").transform.renderer.sharedMaterial.color = Color.white;
        // Seven inventory slots map to children Item1–Item7, index i to Item(i+1). Locked slots
        // are dimmed through Grayish and unlocked ones are opaque; the tint goes on shared
        // materials, so slots sharing a material share the tint.
        for (int i = 0; i < 7;i++ )
        {
            if (PlayerScript.Invertory[i].Unlocked)
            {
                GameObject.Find("InvertoryMenu").transform.FindChild("Item"+(i+1)).renderer.sharedMaterial.color = Color.white;
            }
            else
            {
                GameObject.Find("InvertoryMenu").transform.FindChild("Item" + (i + 1)).renderer.sharedMaterial.color = Grayish;
            }
        }


        // Hides every selection frame (names containing Sel), and the next loop hides every
        // equipped marker (names containing Equip), so only the marker re-enabled below stays
        // visible.
        foreach (Renderer rend in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>())
        {
            if (rend.name.Contains("Sel"))
            {
                rend.enabled = false;
            }
        }
        foreach (Renderer rend in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>())
        {
            if (rend.name.Contains("Equip"))
            {
                rend.enabled = false;
            }
        }
        // equipped is -1 when nothing is equipped; otherwise index 2, for example, shows the child
        // Item3Equip.
        if(PlayerScript.equipped > -1)
        {
            GameObject.Find("InvertoryMenu").transform.FindChild("Item" + (PlayerScript.equipped+1)+"Equip").renderer.enabled = true;
        }
    }

    /// <summary>
    /// Returns the name of the first collider hit within 30 units, or an empty string when nothing
    /// is hit; callers compare this name against button names. When any MogaCursorScript
    /// simulated-button flag is up, the ray starts at the cursor object and points along +Z, and
    /// the tach argument is not used.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        if (MogaCursorScript.simulateMouseButtonUp || MogaCursorScript.simulateMouseButtonDown || MogaCursorScript.simulateMouseButton)
        {
            RaycastHit hit;
            if (Physics.Raycast(GameObject.Find("cursor").transform.position, Vector3.forward, out hit, (30)))
            {
                return hit.transform.name;               
            }
            return "";
        }
        else
        {

            Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
            RaycastHit hit;
            // Both paths use the same 30-unit range, so clickable objects must lie within 30 units
            // of the camera or the cursor object along the ray.
            if (Physics.Raycast(ray, out hit, (30)))
            {
                return hit.transform.name;
            }
            return "";

        }
    }

    /// <summary>
    /// Switches to LoadingScene only while StartScript.Back is false.
    /// </summary>
    public void Load()
    {
        if (!StartScript.Back)
            Application.LoadLevel("LoadingScene");
    }


    /// <summary>
    /// Switches to FirstScene once First.Back is set. The Back and Escape handlers set that flag
    /// just before rewinding MovLeft1.
    /// </summary>
    public void Load2()
    {
        if (First.Back)
        {
            Application.LoadLevel("FirstScene");
        }
    }

    /// <summary>
    /// Grants a purchased pack by its product name. Each case swaps the Number texture, restarts
    /// the AdPoints animation, plays that pack's glow, adds the amount to PlayerScript.energyPoints
    /// or money, and reports the product through BuyInApp. A name that matches no case grants
    /// nothing but still schedules the sound.
    /// </summary>
    private void AnimInApp(string what)
    {
        switch (what)
        {
            case "Atoms1500":
                GameObject.Find("glow1").animation.Play();
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceAtom3000") as Texture;
                PlayerScript.energyPoints += 1500;
                // Calling Stop before Play makes the clip restart from the beginning even if an
                // earlier purchase left it running.
                GameObject.Find("AdPoints").animation.Stop();
                GameObject.Find("AdPoints").animation.Play();
                // Reports the purchase to the Android activity. Any exception from the Java bridge
                // is swallowed, and the currency has already been added above, so the grant stands
                // even if the report fails.
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Atoms1500");
                    }
                }
                catch (System.Exception e)
                {

                }
                //Great, Atoms added
                break;
            case "Atoms3500":
                // The Atoms3500 pack follows the same steps with glow2 and adds 3500 energy
                // points.
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceAtom15000") as Texture;
                GameObject.Find("AdPoints").animation.Stop();
                GameObject.Find("AdPoints").animation.Play();

                GameObject.Find("glow2").animation.Play();
                PlayerScript.energyPoints += 3500;
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Atoms3500");
                    }

                }
                catch (System.Exception e)
                {

                }
                //Great, Atoms added
                break;
            // The Atoms10000 pack uses glow3 and adds 10000 energy points.
            case "Atoms10000":
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceAtom40000") as Texture;
                GameObject.Find("AdPoints").animation.Stop();
                GameObject.Find("AdPoints").animation.Play();
                GameObject.Find("glow3").animation.Play();
                PlayerScript.energyPoints += 10000;
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Atoms10000");
                    }
                }
                catch (System.Exception e)
                {

                }
                //Great, Atoms added
                break;
            // The coin packs add to PlayerScript.money instead of energy; Coins5000 uses glow4.
            case "Coins5000":
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceCoin10000") as Texture;
                GameObject.Find("AdPoints").animation.Stop();
                GameObject.Find("AdPoints").animation.Play();
                GameObject.Find("glow4").animation.Play();
                PlayerScript.money += 5000;
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Coins5000");
                    }

                }
                catch (System.Exception e)
                {

                }
                //Great, Coins added
                break;
            // Coins12000 uses glow5 and adds 12000 money.
            case "Coins12000":
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceCoin50000") as Texture;
                 GameObject.Find("AdPoints").animation.Stop();
                 GameObject.Find("AdPoints").animation.Play();

                GameObject.Find("glow5").animation.Play();
                PlayerScript.money += 12000;
                 try
                 {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Coins12000");
                    }
                 }
                 catch (System.Exception e)
                 {

                 }
                //Great, Coins added
                break;
            // Coins50000 uses glow6 and adds 50000 money.
            case "Coins50000":
                GameObject.Find("Number").renderer.material.mainTexture = Resources.Load("inAppPriceCoin90000") as Texture;
                GameObject.Find("AdPoints").animation.Stop();
                GameObject.Find("AdPoints").animation.Play();

                GameObject.Find("glow6").animation.Play();
                PlayerScript.money += 50000;
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("BuyInApp", "Coins50000");
                    }

                }
                catch (System.Exception e)
                {

                }
                //Great, Coins added
                break; 
        }
        // The sounds play 0.3 s after the grant. Invoke finds zvuk by its name, so renaming that
        // method silently stops the sounds.
        Invoke("zvuk", 0.3f);

    }

    /// <summary>
    /// Plays the notification sound and the purchase sound together, and only when sound is
    /// enabled.
    /// </summary>
    private void zvuk()
    {
        if (BeginScript.soundOn)
        {
            GameObject.Find("Notification2Sound").audio.Play();
            GameObject.Find("InappSound").audio.Play();
        }
    }
    //Button Highligt on press
    private void AnimateButton(string btn2, int Onoff){
		// Press and release feedback for a named button. Onoff 1 plays a click sound and swaps in
		// a copy of the material at 0.8 alpha; any other value restores the saved material and
		// destroys the copy. GameObject.Find returns null for an unknown name, so the press path
		// needs the name to exist.
		GameObject btn = GameObject.Find(btn2);


        if (Onoff == 1)
        {
            // Only these buttons click on press. On the inventory panel Equip plays its own equip
            // sound, and Upgrade sounds on release instead.
            if(btn2.Contains("aItem") || btn2 == "Skills" || btn2 == "Equip" || btn2 == "Back" || btn2 == "Play" || btn2 == "Invertory" || btn2 == "InApp" || btn2 == "InAppBack")
            {
                if (BeginScript.soundOn)
                {
                    if (OnTop == "Invertory")
                    {
                        if (btn2 == "Equip")
                        {
                            GameObject.Find("EquipSound").audio.Play();
                        }
                        else
                        {
                            GameObject.Find("ClickSounds").audio.Play();
                        }
                    }
                    else
                    {
                        GameObject.Find("ClickSounds").audio.Play();
                    }
                }
            }
            // The original is kept in the single field save, so the release for this button must
            // come before another press for the right material to return.
            save = btn.renderer.sharedMaterial;
            
            // A new Material copies the shared one, so lowering the alpha affects only this button
            // and not other renderers using the same asset.
            Material temp = new Material(btn.renderer.sharedMaterial);
            temp.color = new Color(save.color.r, save.color.g, save.color.b, 0.8f);
            btn.renderer.sharedMaterial = temp;
        }
        else
        {
            // On release the copy is destroyed only while it is still installed, so restoring
            // twice never destroys the original material.
            if (btn != null && save != null)
            {
                if (btn.renderer.sharedMaterial != save)
                    Destroy(btn.renderer.sharedMaterial);
                btn.renderer.sharedMaterial = save;
            }
            // Upgrade plays its sound on release, after the pressed look has been removed.
            if (btn2 == "Upgrade")
            {
                if (BeginScript.soundOn)
                {
                    GameObject.Find("UpgradeSound").audio.Play();
                }
            }
            
        }
	}

    /// <summary>
    /// Restarts the hover sound at full volume and lowers it by 0.1 every 0.05 s while it stays
    /// above 0.1, about nine steps or 0.45 s. It is started by name so the hover handlers can stop
    /// a running fade and restart it.
    /// </summary>
    private IEnumerator PlayHover()
    {
        GameObject.Find("HoverSound").audio.volume = 1.0f;
        GameObject.Find("HoverSound").audio.Play();

        while (GameObject.Find("HoverSound").audio.volume > 0.1f)
        {
            yield return new WaitForSeconds(0.025f);
            GameObject.Find("HoverSound").audio.volume -= 0.1f;
            yield return new WaitForSeconds(0.025f);
        }
    }
	

    //Button Highligt on Hover
    private void AnimateButton3(string old,string novv)
    {
        // Hover highlight for the shop panel. Unlike AnimateButton2 it never restores the
        // previously hovered entry: it only stores the new entry's material in save3 and installs
        // a translucent copy. Empty names and Info are ignored.
        if (novv != "" && novv != "Info")
        {
            
            // Names in this button list skip the entry logic and use the plain global lookup in
            // the else branch. Entries are looked up as children of BuyMenu, InvertoryMenu or
            // upgradeMenu.
            if (!novv.Contains("aItem") && novv != "InAppBack" && novv != "InApp" && novv != "Play" && novv != "Back" && novv != "Skills" && novv != "Invertory" && novv != "Upgrade" && novv != "Equip")
            {
                // The hover sound restarts only when the pointer moves onto a different object,
                // not on every frame it stays on one.
                if (old != novv)
                {
                    if (BeginScript.soundOn)
                    {
                        StopCoroutine("PlayHover");
                        StartCoroutine("PlayHover");
                    }
                }
                if (novv.Contains("Item"))
                {
                    if (novv.Contains("aItem"))
                    {

                        save3 = GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                        // Selection frames are children named after the entry plus Sel. All are
                        // hidden before the hovered entry's frame is shown, so at most one frame
                        // is lit.
                        foreach (Renderer r in GameObject.Find("BuyMenu").GetComponentsInChildren<Renderer>())
                        {
                            if (r.name.Contains("Sel"))
                            {
                                r.enabled = false;
                            }
                        }
                        GameObject.Find("BuyMenu").transform.FindChild(novv + "Sel").gameObject.renderer.enabled = true;
                        Material tempMaterial = new Material(GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                        GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                    }
                    else
                    {
                        // Inventory entries get the same frame treatment and a material copy at
                        // 0.6 alpha.
                        save3 = GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                        foreach (Renderer r in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>())
                        {
                            if (r.name.Contains("Sel"))
                            {
                                r.enabled = false;
                            }
                        }
                        GameObject.Find("InvertoryMenu").transform.FindChild(novv + "Sel").gameObject.renderer.enabled = true;
                        Material tempMaterial = new Material(GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                        tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                        GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                    }
                }
                else
                {
                    // Any other name is treated as a skill tile under upgradeMenu. FindChild
                    // returns null for a name not found there, and the chained renderer access
                    // would then throw.
                    save3 = GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                    Material tempMaterial = new Material(GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                    tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                    GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                }
            }
            else
            {
                // Buttons are found globally by name and dimmed to 0.6 alpha the same way.
                save3 = GameObject.Find(novv).renderer.sharedMaterial;
                Material tempMaterial = new Material(GameObject.Find(novv).renderer.sharedMaterial);
                tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                GameObject.Find(novv).renderer.sharedMaterial = tempMaterial;
            }
        }
    }



    //Button Highligt on Hover
    private void AnimateButton2(string old, string novv)
    {
        // Hover highlight for the skill and inventory panels. It puts save2 back on old, then
        // saves novv's material into save2 and installs a copy at 0.6 alpha, so each call moves
        // the highlight from one object to the next. Shop entries, whose names contain aItem, are
        // blanked first so they are never tinted here.
        if (old.Contains("aItem"))
        {
            old = string.Empty;
        }
        if (novv.Contains("aItem"))
        {
            novv = string.Empty;
        }

        // old must be the object highlighted by the previous call, because save2 holds that
        // object's material; Update passes clickedOnMove for this.
        if (old != "" && old != "Info")
        {

            
            if (!old.Contains("aItem") && old != "InAppBack" && old != "InApp" && old != "Play" && old != "Back" && old != "Skills" && old != "Invertory" && old != "Upgrade" && old != "Equip")
            {
                if (old.Contains("aItem"))
                {
                    GameObject.Find("BuyMenu").transform.FindChild(old).gameObject.renderer.sharedMaterial = save2;
                }
                else if (old.Contains("Item"))
                {
                    GameObject.Find("InvertoryMenu").transform.FindChild(old).gameObject.renderer.sharedMaterial = save2;
                }
                else
                {
                    GameObject.Find("upgradeMenu").transform.FindChild(old).gameObject.renderer.sharedMaterial = save2;
                }
            }
            else
            {
                // Buttons are restored through a global name lookup.
                GameObject.Find(old).renderer.sharedMaterial = save2;
            }
        }

        if (novv != "" && novv != "Info")
        {
            
            if (!novv.Contains("aItem") && novv != "InAppBack" && novv != "InApp" && novv != "Play" && novv != "Back" && novv != "Skills" && novv != "Invertory" && novv != "Upgrade" && novv != "Equip")
            {
                // The hover sound restarts only on a change of hovered object.
                if (old != novv)
                {
                    if (BeginScript.soundOn)
                    {
                        StopCoroutine("PlayHover");
                        StartCoroutine("PlayHover");
                    }
                }
                if (novv.Contains("Item"))
                {
                    // Item entries belong to BuyMenu while the shop is in front and to
                    // InvertoryMenu otherwise, so OnTop decides which tree is searched.
                    if (OnTop == "InApp")
                    {

                        save2 = GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                        foreach (Renderer r in GameObject.Find("BuyMenu").GetComponentsInChildren<Renderer>())
                        {
                            if (r.name.Contains("Sel"))
                            {
                                r.enabled = false;
                            }
                        }
                        GameObject.Find("BuyMenu").transform.FindChild(novv + "Sel").gameObject.renderer.enabled = true;
                        Material tempMaterial = new Material(GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                        tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                        GameObject.Find("BuyMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                    }
                    else
                    {
                        save2 = GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                        foreach (Renderer r in GameObject.Find("InvertoryMenu").GetComponentsInChildren<Renderer>())
                        {
                            if (r.name.Contains("Sel"))
                            {
                                r.enabled = false;
                            }
                        }
                        GameObject.Find("InvertoryMenu").transform.FindChild(novv + "Sel").gameObject.renderer.enabled = true;
                        Material tempMaterial = new Material(GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                        tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                        GameObject.Find("InvertoryMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                    }
                }
                else
                {
                    // Skill tiles only get the alpha change here; their selection frames are the
                    // upgradeMenuSelection children that Update lights while dragging.
                    save2 = GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial;
                    Material tempMaterial = new Material(GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial);
                    tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                    GameObject.Find("upgradeMenu").transform.FindChild(novv).gameObject.renderer.sharedMaterial = tempMaterial;
                }
            }
            else
            {
                save2 = GameObject.Find(novv).renderer.sharedMaterial;
                Material tempMaterial = new Material(GameObject.Find(novv).renderer.sharedMaterial);
                tempMaterial.color = new Color(tempMaterial.color.r, tempMaterial.color.g, tempMaterial.color.b, 0.6f);
                GameObject.Find(novv).renderer.sharedMaterial = tempMaterial;
            }
        }
    }

    //Unlocking effect
    private IEnumerator UnlockedMenu(string what)
    {

        // Plays the unlock effect for a skill tile. It switches the tile to enabledMenu, shows its
        // same-named child overlay, plays the sound and the particle system named after the tile,
        // then ramps the overlay alpha up to about 0.7 and back to 0 in 0.1 steps. Each
        // WaitForSeconds resumes no earlier than the next frame, so at the 35 fps cap the roughly
        // sixteen steps take about half a second.
        GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.sharedMaterial = enabledMenu;
        GameObject.Find("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.enabled = true;

        Color temp = new Color(1, 1, 1, 0);
        if (BeginScript.soundOn)
        {
            GameObject.Find("UnlockSound").audio.Play();
        }
        GameObject.Find("upgradeMenu").transform.FindChild(what).FindChild(what + "Particle").transform.particleSystem.Play();
        // The overlay's colour is written to its shared material, so every renderer using that
        // material flashes with it.
        while (temp.a < 0.7f)
        {
            temp.a += 0.1f;
            GameObject.Find("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.sharedMaterial.color = temp;
            yield return new WaitForSeconds(0.0001f);
        }
        while (temp.a > 0.0f)
        {
            temp.a -= 0.1f;
            GameObject.Find("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.sharedMaterial.color = temp;
            yield return new WaitForSeconds(0.0001f);
        }
        // The overlay is hidden again at the end, so it shows only while the effect runs.
        GameObject.Find("upgradeMenu").transform.FindChild(what).FindChild(what).renderer.enabled = false;
        yield return new WaitForSeconds(0.001f);
    }

    //Unlocking the next category
    private void UnlockStuff()
    {
        // Rebuilds the skill grid from PlayerScript stats. For each skill it derives a level from
        // the stat; at level 1 or more it shows the tile texture, level number, bar and equipped
        // bonus. A skill still at 0 gets enabledMenu only when its prerequisites are met. The same
        // formulas appear in setTexts and in the Upgrade handler, so changing a stat step means
        // changing all three.
        int UnlockedScatter = PlayerScript.ScatterLevel;
        string what;
        // Scatter's level is stored directly in ScatterLevel; from level 35 the tile label reads
        // max.
        if (UnlockedScatter >= 1)
        {
            what = "Scatter";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenu").transform.FindChild("Scatter").FindChild("ScatterText").renderer.enabled = true;
            if (PlayerScript.ScatterLevel < 35)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = PlayerScript.ScatterLevel.ToString("F0");
            }
            else
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = "max";
            }


            // Bar textures run from scatter00 to scatter07 by gunNumber − 1, and more than eight
            // guns keep scatter07. Example: gunNumber 3 loads Baars/scatter02.
            if (PlayerScript.gunNumber - 1 < 8)
            {
                GameObject.Find("ScatterBar").transform.renderer.enabled = true;
                GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/scatter0" + (PlayerScript.gunNumber - 1)) as Texture;
            }
            else
            {
                GameObject.Find("ScatterBar").transform.renderer.enabled = true;
                GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/scatter07") as Texture;
            }
        }
        else
        {
            // Scatter at level 0 is enabled only once Critical and Stun have both reached 3.
            if (PlayerScript.criticalChance >= 3 && PlayerScript.stunChance >= 3)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.material = enabledMenu;
            }
        }

        // Barrier level is (MaxHP − 100) / 10, so MaxHP 130 gives level 3. The same local variable
        // is reused for every skill below.
        UnlockedScatter = (int)((PlayerScript.MaxHP - 100f) / 10f);
        if (UnlockedScatter >= 1)
        {
            what = "Barrier";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Barrier").FindChild("BarrierText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Barrier").GetComponentInChildren<TextMesh>().text = ((PlayerScript.MaxHP - 100f) / 10f).ToString("F0");
            if (PlayerScript.MaxHP >= 110)
            {
                GameObject.Find("BarrierBar").transform.renderer.enabled = true;

            }
            // Bar index is (int)(MaxHP − 110) / 100 in integer division, capped at 4. MaxHP 320
            // gives 210 / 100 = 2, so barrier2; MaxHP 700 gives 5, which falls back to barrier4.
            if ((int)(PlayerScript.MaxHP - 110) / 100 < 5)
                GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/barrier" + (int)(PlayerScript.MaxHP - 110) / 100) as Texture;
            else
            {
                GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/barrier" + 4) as Texture;
            }
        }

        // Capacity level is (MaxMana − 100) / 20, so MaxMana 160 gives 3.
        UnlockedScatter = (int)((PlayerScript.MaxMana - 100f) / 20f);
        if (UnlockedScatter >= 1)
        {
            what = "Capacity";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Capacity").FindChild("CapacityText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Capacity").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.MaxMana - 100f) / 20f)).ToString("F0");
            if (PlayerScript.MaxMana >= 120)
            {
                GameObject.Find("CapacityBar").transform.renderer.enabled = true;

            }
            // Battery bar index is (int)(MaxMana − 120) / 200, capped at 4; MaxMana 520 gives
            // battery2.
            if ((int)(PlayerScript.MaxMana - 120) / 200 < 5)
                GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/battery" + (int)(PlayerScript.MaxMana - 120) / 200) as Texture;
            else
            {
                GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/battery" + 4) as Texture;
            }
        }

        // Critical level is the whole part of criticalChance, and 99 or more shows max. The second
        // label shows the equipped item's Critical bonus with a plus sign.
        UnlockedScatter = (int)PlayerScript.criticalChance;
        if (UnlockedScatter >= 1)
        {
            what = "Critical";
            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText").renderer.enabled = true;
            if (UnlockedScatter < 99)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = ((int)PlayerScript.criticalChance).ToString("F0");
                // equipped is checked against -1 first because it is used as an index into
                // PlayerScript.Invertory.
                if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Critical > 0)
                {
                    GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Critical;
                    GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = true;
                }
                else
                {
                    GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = false;
                }
            }
            else
                GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = "max";
        }
        else
        {
            // Critical at level 0 becomes buyable once the Speed level, (fireRate − 2) / 0.2,
            // reaches 3.
            if ((PlayerScript.fireRate - 2f) / 0.2f >= 3f)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Critical").renderer.material = enabledMenu;
            }
        }

        // Damage level is (playerDamage − 18) / 4 in integer arithmetic, so 30 gives 3. The
        // equipped item's Damage bonus is divided by 4 so it reads in levels, for example 12 gives
        // +3.
        UnlockedScatter = (PlayerScript.playerDamage - 18) / 4;
        if (UnlockedScatter >= 1)
        {
            what = "Damage";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Damage").GetComponentInChildren<TextMesh>().text = ((PlayerScript.playerDamage - 18) / 4).ToString("F0");
            GameObject.Find("upgradeMenuTextures").transform.FindChild("Damage").renderer.enabled = true;
            if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Damage > 0)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Damage / 4f;
                GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = true;
            }
            else
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = false;
            }
        }

        // DualTime level counts 0.5 s steps above 4.5 s of cloneDuration, so 6.0 gives 3. At level
        // 0 it is enabled once Dual (cloneDmg − 99) and Capacity have both reached 3.
        UnlockedScatter = (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f);
        if (UnlockedScatter >= 1)
        {
            what = "DualTime";
            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("DualTime").FindChild("DualTimeText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("DualTime").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.cloneDuration - 4.5f) / 0.5f)).ToString("F0");
        }
        else
        {
            if (PlayerScript.cloneDmg - 99 >= 3f && (PlayerScript.MaxMana - 100f) / 20f >= 3f)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.material = enabledMenu;
            }
        }

        // Dual level is cloneDmg − 99, so cloneDmg 102 gives 3; Dual has no prerequisite here.
        UnlockedScatter = (int)(PlayerScript.cloneDmg - 99);
        if (UnlockedScatter >= 1)
        {

            what = "Dual";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Dual").FindChild("DualText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Dual").GetComponentInChildren<TextMesh>().text = (PlayerScript.cloneDmg - 99f).ToString("F0");
        }
        // EnergyBlast level is (iceDmg − 60) / 5, so iceDmg 75 gives 3.
        UnlockedScatter = (int)((PlayerScript.iceDmg - 60f) / 5f);
        if (UnlockedScatter >= 1)
        {
            what = "EnergyBlast";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").FindChild("EnergyBlastText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.iceDmg - 60f) / 5f)).ToString("F0");
        }

        // Freeze level counts 0.5 s steps of iceDur, so 1.5 gives 3. At level 0 it is enabled once
        // EnergyBlast and Barrier have both reached 3.
        UnlockedScatter = (int)(PlayerScript.iceDur / 0.5f);
        if (UnlockedScatter >= 1)
        {
            what = "Freeze";
            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Freeze").FindChild("FreezeText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Freeze").GetComponentInChildren<TextMesh>().text = ((int)(PlayerScript.iceDur / 0.5f)).ToString("F0");
        }
        else
        {
            if ((PlayerScript.iceDmg - 60) / 5f >= 3f && (PlayerScript.MaxHP - 100f) / 10f >= 3f)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.material = enabledMenu;
            }
        }


        // Mega level is chargedBlast in tenths above 0.4, so 0.6 gives 2. At level 0 it is enabled
        // once Freeze and DualTime have both reached 3.
        UnlockedScatter = (int)((PlayerScript.chargedBlast * 10f) - 4f);
        if (UnlockedScatter > 0)
        {
            what = "Mega";
            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Mega").FindChild("MegaText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Mega").GetComponentInChildren<TextMesh>().text = ((int)(PlayerScript.chargedBlast * 10f - 4f)).ToString("F0");
        }
        else
        {
            if (PlayerScript.iceDur / 0.5f >= 3 && (PlayerScript.cloneDuration - 4.5f) / 0.5f >= 3)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.material = enabledMenu;
            }
        }


        // Speed level adds 0.5 before truncating, which rounds to the nearest whole level. A value
        // such as 2.9999 left by repeated 0.2f additions still counts as 3; fireRate 2.6 gives 3.
        UnlockedScatter = (int)((PlayerScript.fireRate - 2f) / 0.2f + 0.5f);
        if (UnlockedScatter >= 1)
        {
            what = "Speed";
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText").renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Speed").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f)).ToString("F0");
            GameObject.Find("upgradeMenuTextures").transform.FindChild("Speed").renderer.enabled = true;
            // The equipped FireRate bonus is shown in levels by dividing it by 0.2, so 0.4 shows
            // as +2.
            if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate > 0)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].FireRate / 0.2f;
                GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = true;
            }
            else
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = false;
            }
        }

        // Stun level is the whole part of stunChance, and 99 or more shows max. At level 0 it is
        // enabled once Damage reaches 3.
        UnlockedScatter = (int)PlayerScript.stunChance;
        if (UnlockedScatter >= 1)
        {

            what = "Stun";

            GameObject.Find("upgradeMenu").transform.FindChild(what).renderer.material = enabledMenu;
            GameObject.Find("upgradeMenuTextures").transform.FindChild(what).renderer.enabled = true;
            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText").renderer.enabled = true;
            if (UnlockedScatter < 99)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = PlayerScript.stunChance.ToString("F0");
                if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Stun > 0)
                {
                    GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Stun;
                    GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = true;
                }
                else
                {
                    GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = false;
                }
            }
            else
                GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = "max";
        }
        else
        {
            if ((PlayerScript.playerDamage - 18) / 4 >= 3)
            {
                GameObject.Find("upgradeMenu").transform.FindChild("Stun").renderer.material = enabledMenu;
            }
        }
    }

    /// <summary>
    /// Name of the panel in front: Skills, Invertory or InApp. Transition and Transition2 change it
    /// and the input handlers branch on it; Invertory and InApp can each be reached only from
    /// Skills.
    /// </summary>
    private string OnTop = "Skills";
    /// <summary>
    /// Moves between the skill panel and the shop. Opening works only from Skills and closing only
    /// from InApp, so a repeated call changes nothing. Any argument other than InApp is treated as
    /// a request to close.
    /// </summary>
    private void Transition2(string what)
    {
        if (what == "InApp")
        {
            if (OnTop == "Skills")
            {
                GameObject.Find("Invertory").renderer.enabled = false;
                GameObject.Find("Invertory").collider.enabled = false;
                GameObject.Find("Skills").renderer.enabled = false;
                GameObject.Find("Skills").collider.enabled = false;
                // The Info clip is reset to its start and played forward here. When closing it is
                // played backward from its end, so one clip serves both directions.
                GameObject.Find("Info").animation["InfoMove"].time = 0;
                GameObject.Find("Info").animation["InfoMove"].speed = 1;
                GameObject.Find("Info").animation.Play("InfoMove");
                // Hides the skill selection frames so no tile appears selected behind the shop.
                foreach (MeshRenderer rend in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>())
                {
                    rend.enabled = false;
                }
                GameObject.Find("upgradeMenu").animation.Play("GoBackBig");
                GameObject.Find("upgradeMenuTextures").animation.Play("GoBackBig");
                GameObject.Find("BuyMenu").animation.Play("GoFrontBig");
                GameObject.Find("InApp").renderer.enabled = false;
                GameObject.Find("InApp").collider.enabled = false;
                GameObject.Find("InAppBack").renderer.enabled = true;
                GameObject.Find("InAppBack").collider.enabled = true;
                OnTop = "InApp";
                // Tells the Android activity that the shop opened. Bridge exceptions are
                // swallowed, so the panel switch above stays in place.
                try
                {
                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        unityActivity.Call("OpenInapp");
                    }
                }
                catch (System.Exception e)
                {

                }

            }
        }
        else
        {
            if (OnTop == "InApp")
            {
                // Closing shows the Invertory and InApp buttons again and keeps Skills hidden,
                // because the skill panel is back in front.
                GameObject.Find("Invertory").renderer.enabled = true;
                GameObject.Find("Invertory").collider.enabled = true;
                GameObject.Find("Skills").renderer.enabled = false;
                GameObject.Find("Skills").collider.enabled = false;
                GameObject.Find("Info").animation["InfoMove"].time = GameObject.Find("Info").animation["InfoMove"].length;
                GameObject.Find("Info").animation["InfoMove"].speed = -1;
                GameObject.Find("Info").animation.Play("InfoMove");
                GameObject.Find("upgradeMenu").animation.Play("GoFrontBig");
                GameObject.Find("upgradeMenuTextures").animation.Play("GoFrontBig");
                GameObject.Find("BuyMenu").animation.Play("GoBackBig");
                GameObject.Find("InAppBack").renderer.enabled = false;
                GameObject.Find("InAppBack").collider.enabled = false;
                GameObject.Find("InApp").renderer.enabled = true;
                GameObject.Find("InApp").collider.enabled = true;
                OnTop = "Skills";
            }
        }

    }

    /// <summary>
    /// Swaps the skill panel and the inventory panel. From Skills, Invertory brings the inventory
    /// forward, relabels the detail lines for item bonuses and replaces Upgrade with Equip; from
    /// Invertory, Skills reverses every change. Any other state does nothing, so the inventory
    /// cannot open while the shop is in front.
    /// </summary>
    private void Transition(string what)
    {

        if (what == "Invertory")
        {
            if (OnTop == "Skills")
            {
                GameObject.Find("Invertory").renderer.enabled = false;
                GameObject.Find("Invertory").collider.enabled = false;
                GameObject.Find("Skills").renderer.enabled = true;
                GameObject.Find("Skills").collider.enabled = true;
                // Bonus headings turn greenish, and the value lines stay empty until setTexts2
                // fills them for a hovered item.
                Line11Text.color = greenish;
                Line22Text.color = greenish;
                Line11Text.text = "First Bonus";
                Line22Text.text = "Second Bonus";
                Line1Text.text = "";
                Line2Text.text = "";
                DescriptionText.text = "";
                foreach(MeshRenderer rend in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>())
                {
                    rend.enabled = false;
                }
                UpgradeIcon.renderer.enabled = false;
                costText.text = "";
                costText.renderer.enabled = false;
                UnlockedText.text = "";
                // UnlockedText is enabled but left empty until an item is hovered.
                UnlockedText.renderer.enabled = true;
                GameObject.Find("Upgrade").renderer.enabled = false;
                GameObject.Find("Upgrade").collider.enabled = false;
                GameObject.Find("Equip").renderer.enabled = true;
                GameObject.Find("Equip").collider.enabled = true;
                GameObject.Find("upgradeMenu").animation.Play("GoBackBig");
                GameObject.Find("upgradeMenuTextures").animation.Play("GoBackBig");
                GameObject.Find("InvertoryMenu").animation.Play("GoFrontBig");
                OnTop = "Invertory";
                // BuyText is shared by both panels and is relabelled on each switch.
                GameObject.Find("BuyText").transform.GetComponent<TextMesh>().text = "EQUIP";
                // The shop button is hidden so the shop cannot open while the inventory is in
                // front.
                GameObject.Find("InApp").renderer.enabled = false;
                GameObject.Find("InApp").collider.enabled = false;
                
            }
            
        }
        else
        {
            if (what == "Skills")
            {
                if (OnTop == "Invertory")
                {
                    GameObject.Find("Invertory").renderer.enabled = true;
                    GameObject.Find("Invertory").collider.enabled = true;
                    GameObject.Find("Skills").renderer.enabled = false;
                    GameObject.Find("Skills").collider.enabled = false;
                    // Restores the skill-panel colours and placeholder texts that setTexts
                    // replaces once a tile is selected.
                    Line11Text.color = cyanish;
                    Line22Text.color = redish;
                    Line11Text.text = "Current:";
                    Line22Text.text = "Next:";
                    Line1Text.text = "Values For current";
                    Line2Text.text = "Values For Next";
                    DescriptionText.text = "Description of Skill";
                    costText.text = "";
                    costText.text = "";
                    costText.renderer.enabled = true;
                    UnlockedText.text = "";
                    UnlockedText.renderer.enabled = false;
                    GameObject.Find("Upgrade").renderer.enabled = true;
                    GameObject.Find("Upgrade").collider.enabled = true;
                    GameObject.Find("Equip").renderer.enabled = false;
                    GameObject.Find("Equip").collider.enabled = false;
                    UpgradeIcon.renderer.enabled = true;
                    GameObject.Find("BuyText").transform.GetComponent<TextMesh>().text = "UPGRADE";
                    GameObject.Find("upgradeMenu").animation.Play("GoFrontBig");
                    GameObject.Find("upgradeMenuTextures").animation.Play("GoFrontBig");
                    GameObject.Find("InvertoryMenu").animation.Play("GoBackBig");
                    OnTop = "Skills";
                    GameObject.Find("InApp").renderer.enabled = true;
                    GameObject.Find("InApp").collider.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Waits in 0.01 s steps for the away clip of each flagged unlock panel to stop, then clears
    /// that flag. Update keeps release and hover handling blocked until both flags are false.
    /// </summary>
    public IEnumerator HideManaHP()
    {
        if (NeedToHideNotificationMana)
        {
            while (GameObject.Find("UnlockedMana").animation.IsPlaying("UnlockAwayMana"))
            {
                yield return new WaitForSeconds(0.01f);
            }
            NeedToHideNotificationMana = false;
        }
        if (NeedToHideNotificationHp)
        {
            // The HP panel is checked after the Mana panel, so both flags clear if both were
            // raised.
            while (GameObject.Find("UnlockedHP").animation.IsPlaying("UnlockAwayHp"))
            {
                yield return new WaitForSeconds(0.01f);
            }
            NeedToHideNotificationHp = false;
        }
    }

    //Playing button animation on button Click
    void Update()
    {
        // Per-frame input dispatcher. While NotClickable is set it handles only the achievement
        // panel's scrolling and Close. Otherwise it handles Escape, refreshes the currency labels,
        // then processes press, release and drag in that order, each reading both the mouse and
        // the MogaCursorScript simulated flags.
        if (NotClickable)
        {
            if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
            {
                moved = false;
                clicked = true;
                // Only a press on Close is remembered; any other object is dropped, so a release
                // can close the panel only after a press that began on Close.
                rezzz = RaycastFunct(Input.mousePosition);
                if (rezzz != "Close")
                {
                    rezzz = string.Empty;
                }
                // Both Y values start at the press point, so the first drag frame yields zero
                // force.
                EndY = StartY = Input.mousePosition.y;
            }
            else if (Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp)
            {
                EndY = StartY = 0;
                // The Y values are cleared before the Close test, so a later drag begins from a
                // fresh press.
                string rez = RaycastFunct(Input.mousePosition);
                if (rez == rezzz && rezzz == "Close")
                {
                    StartCoroutine("FlickerOut");
                }
            }
            else if ((Input.GetMouseButton(0) || MogaCursorScript.simulateMouseButton))
            {
                // A drag updates force only after a press inside the panel. A bounce at a limit
                // clears clicked and ends the drag until the next press.
                if (clicked)
                {
                    EndY = Input.mousePosition.y;
                    // force is the pointer movement this frame in world units, positive when the
                    // pointer moves down. Example: a 36-pixel downward move at 72 pixels per unit
                    // gives 0.5.
                    force = (StartY - EndY) / aspectRatio;
                    StartY = EndY;
                    if (force != 0)
                    {
                        timeClicked = 0;
                        moved = true;
                    }
                }

            }
            // The list moves by −force / 2 while the new y stays between −5.5 and 4.5, so a force
            // of 0.5 shifts it 0.25 units. Each in-range frame multiplies force by 0.92, so a
            // flick drops below half its speed in about nine frames.
            if (achivmentHolder.transform.position.y - force / 2 < 4.5f)
            {
                if (achivmentHolder.transform.position.y - force / 2 > -5.5f)
                {
                    achivmentHolder.transform.Translate(0, -force / 2, 0);
                    force *= 0.92f;
                }
                else
                {

                    // Past the lower limit the drag ends, and a fixed force of −0.1 nudges the
                    // list up 0.05 per frame until it is back in range, where friction takes over.
                    clicked = false;
                    force = -0.1f;

                    achivmentHolder.transform.Translate(0, -force / 2, 0);
                }
            }
            else
            {
                // Past the upper limit the mirror case applies, nudging the list down 0.05 per
                // frame.
                clicked = false;
                force = 0.1f;

                achivmentHolder.transform.Translate(0, -force / 2, 0);
            }

        }
        else
        {
            // Escape saves the whole profile, like the Back button, then sets First.Back and plays
            // MovLeft1 backwards from its end.
            if (Input.GetKeyUp(KeyCode.Escape) || MogaCursorScript.simulateEscapeUp)
            {
                if (!backingUp)
                {
                    backingUp = true;

                    // Every key is prefixed with PlayerScript.loadedSave, so each save slot has
                    // its own entries. The key strings, spellings included, form the profile
                    // format, so the Escape, Play and Back copies of this block must list the same
                    // keys.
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
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "PlayerDamage", PlayerScript.playerDamage);
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "NumberofGuns", PlayerScript.gunNumber);
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "ScaterLevel", PlayerScript.ScatterLevel);
                    PlayerPrefs.SetFloat(PlayerScript.loadedSave + "BulletSpeed", PlayerScript.fireRate);
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "PlayerSpeed", PlayerScript.playerSpeed);
                    PlayerPrefs.SetFloat(PlayerScript.loadedSave + "ScaterPercente", PlayerScript.scaterPercent);
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "EnergyPoints", PlayerScript.energyPoints);

                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "Level", LevelManager.Level);

                    // Summary string for the save slot, made of level, money and energy separated
                    // by blank lines and stored under Save plus the slot, for example "Level:
                    // 12\n\n3400\n\n900".
                    string saveString = "Level: " + LevelManager.Level + "\n\n" + PlayerScript.money + "\n\n" + PlayerScript.energyPoints;
                    PlayerPrefs.SetString("Save" + PlayerScript.loadedSave, saveString);

                    // The inventory is serialised by PlayerScript.saveInvertory. The equipped slot
                    // is stored separately as its index, or -1 when nothing is equipped.
                    PlayerPrefs.SetString(PlayerScript.loadedSave + "Invertory", PlayerScript.saveInvertory());
                    PlayerPrefs.SetInt(PlayerScript.loadedSave + "Equipped", PlayerScript.equipped);

                    // PlayerPrefs.Save writes the values out now, before the exit animation can
                    // lead to a scene change.
                    PlayerPrefs.Save();
                    First.Back = true;
                    animation["MovLeft1"].time = animation["MovLeft1"].length;
                    animation["MovLeft1"].speed = -1;
                    animation.Play("MovLeft1");
                }
            }
            // Refreshed every frame so upgrades and purchases show without extra calls.
            MoneyText.text = PlayerScript.money.ToString("F0");
            EnergyText.text = PlayerScript.energyPoints.ToString("F0");

            if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
            {
                // Press priority: an open notification takes the press first, then the HP panel,
                // then the Mana panel. Only when none is showing does the press reach the menu.
                if (NeedToHideNotification)
                {
                    GameObject.Find("NotificationText").animation.Stop("NotificationText");
                    GameObject.Find("NotificationText").animation.Play("NotificationTextExits");
                    GameObject.Find("NotificationRotate2").animation.Play("NotificationRotateExit");
                    GameObject.Find("NotificationRotate").animation.Play("NotificationRotateExit");
                    GameObject.Find("Notification").animation.Play("NotificationAway");
                    GameObject.Find("NotificationIcon").animation.Play("NotificationIconAway");
                    GameObject.Find("UnlockedBack").animation.Play("AnimBackOut");
                }
                else if (NeedToHideNotificationHp && NotificationTime + 1 < Time.time)
                {
                    // The HP and Mana panels ignore presses during their first second. After that
                    // their away clip runs at triple speed and HideManaHP clears the flag when it
                    // ends.
                    GameObject.Find("UnlockedHP").animation["UnlockAwayHp"].speed = 3f;
                    GameObject.Find("UnlockedHP").animation.Play("UnlockAwayHp");
                    StartCoroutine("HideManaHP");
                }
                else if (NeedToHideNotificationMana && NotificationTime + 1 < Time.time)
                {
                    GameObject.Find("UnlockedMana").animation["UnlockAwayMana"].speed = 3f;
                    GameObject.Find("UnlockedMana").animation.Play("UnlockAwayMana");
                    StartCoroutine("HideManaHP");
                }
                else
                {
                    // A press on a recognised button records it in clickedOn2 and shows the
                    // pressed look. A press on another object clears clickedOn2, so dragging from
                    // there onto a button fires nothing on release. A press on empty space leaves
                    // clickedOn2 as it was.
                    string clickedObject = RaycastFunct(Input.mousePosition);
                    if (clickedObject != "")
                    {
                        if (clickedObject.Contains("aItem") || clickedObject == "Close" || clickedObject == "AchIcon" || clickedObject == "moreApps" || clickedObject == "Equip" || clickedObject == "Upgrade" || clickedObject == "Play" || clickedObject == "Back" || clickedObject == "Skills" || clickedObject == "Invertory" || clickedObject == "InApp" || clickedObject == "InAppBack")
                        {
                            AnimateButton(clickedObject, 1);
                            clickedOn2 = clickedObject;
                        }
                        else
                        {
                            clickedOn2 = "";
                        }
                    }
                }
            }

            //Playing button animation on button release
            if (Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp)
            {
                // A release while a notification is up only clears its flag, because the press
                // already started the exit animation.
                if (NeedToHideNotification)
                {
                    NeedToHideNotification = false;
                }
                else
                {
                    // No release reaches the menu while an HP or Mana panel is still leaving.
                    if (!NeedToHideNotificationHp && !NeedToHideNotificationMana)
                    {
                        // Removes the hover highlight from the last hovered object, using the shop
                        // variant when the shop is in front.
                        if (OnTop != "InApp")
                        {
                            AnimateButton2(clickedOnMove, "");
                        }
                        else
                        {
                            AnimateButton3(clickedOnMove, "");
                        }

                        // Restores the pressed button's material before the release is acted on.
                        if (clickedOn2 != null)
                        {
                            if (clickedOn2.Contains("aItem") || clickedOn2 == "Close" || clickedOn2 == "AchIcon" || clickedOn2 == "moreApps" || clickedOn2 == "Play" || clickedOn2 == "Back" || clickedOn2 == "Upgrade" || clickedOn2 == "Equip" || clickedOn2 == "Skills" || clickedOn2 == "Invertory" || clickedOn2 == "InApp" || clickedOn2 == "InAppBack")
                            {
                                AnimateButton(clickedOn2, 2);
                            }
                        }



                        // The object under the release is looked up again and the detail panel
                        // refreshed for it; setTexts ignores names that are not skill tiles.
                        string clickedObject = RaycastFunct(Input.mousePosition);
                        setTexts(clickedObject);


                        //Here hare handled options. If the objects were changed by mouse down and mouse up, listener is triggered
                        if (clickedOn2 == clickedObject && clickedObject.Contains("aItem"))
                        {
                             

                                // A shop entry acts only when press and release hit the same
                                // entry. The digit in its name picks the pack sent as a Buy
                                // message to StartUpGameObject(Clone), so an entry named with 4
                                // sends Coins5000.
                                AnimateButton(clickedOn2, 2);
                                clickedOn2 = "";
                                if (clickedObject.Contains("1"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms1500");
                                }
                                if (clickedObject.Contains("2"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms3500");

                                }
                                if (clickedObject.Contains("3"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Atoms10000");
                                }
                                if (clickedObject.Contains("4"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins5000");

                                }
                                if (clickedObject.Contains("5"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins12000");

                                }
                                if (clickedObject.Contains("6"))
                                {
                                    GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "Coins50000");
                                }
                        }


                        if (clickedOn2 == clickedObject && clickedObject == "Play")
                        {
                           

                                // Play saves the whole profile to PlayerPrefs and loads
                                // LoadingScene directly, without the MovLeft1 exit animation.
                                AnimateButton(clickedOn2, 2);
                                clickedOn2 = "";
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

                                string saveString = "Level: " + LevelManager.Level + "\n\n" + PlayerScript.money + "\n\n" + PlayerScript.energyPoints;
                                PlayerPrefs.SetString("Save" + PlayerScript.loadedSave, saveString);

                                PlayerPrefs.SetString(PlayerScript.loadedSave + "Invertory", PlayerScript.saveInvertory());
                                PlayerPrefs.SetInt(PlayerScript.loadedSave + "Equipped", PlayerScript.equipped);

                                PlayerPrefs.Save();
					Application.LoadLevel("LoadingScene");
                        }
                        
                        if (clickedOn2 == clickedObject && clickedObject == "AchIcon")
                        {
                            // Opens the achievement panel: Flicker starts the fade, and
                            // NotClickable switches Update to panel input from the next frame.
                            // ShowAchievements is also sent to the Android activity, and a bridge
                            // failure is ignored.
                            StartCoroutine("Flicker");
                            NotClickable = true;
                            try
                            {
                                using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    unityActivity.Call("ShowAchievements");
                                }
                            }
                            catch (System.Exception e)
                            {

                            }
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "moreApps")
                        {
                            // Only asks the Android activity to run moreapps; nothing changes in
                            // the scene.
                            try
                            {
                                using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    unityActivity.Call("moreapps");
                                }
                            }
                            catch (System.Exception e)
                            {

                            }
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "Close")
                        {
                            // Closes the achievement panel by fading it out and returning input to
                            // the menu.
                            StartCoroutine("FlickerOut");
                            NotClickable = false;
                        }


                        if (clickedOn2 == clickedObject && clickedObject == "Invertory")
                        {
                            // Panel switches run by name through StartCoroutine. The pressed look
                            // is then restored and clickedOn2 cleared, so later tests in this
                            // release cannot match the same button again.
                            StartCoroutine("Transition", clickedObject);
                            AnimateButton(clickedOn2, 2);
                            clickedOn2 = "";
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "Skills")
                        {
                            StartCoroutine("Transition", clickedObject);
                            AnimateButton(clickedOn2, 2);
                            clickedOn2 = "";
                        }


                        if (clickedOn2 == clickedObject && clickedObject == "InApp")
                        {
                            // The shop opens and closes through Transition2 in the same way.
                            StartCoroutine("Transition2", clickedObject);
                            AnimateButton(clickedOn2, 2);
                            clickedOn2 = "";
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "InAppBack")
                        {
                            StartCoroutine("Transition2", clickedObject);
                            AnimateButton(clickedOn2, 2);
                            clickedOn2 = "";
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "Back")
                        {
                            
                                // Back saves the same keys as Play and Escape, sets First.Back and
                                // plays MovLeft1 in reverse instead of loading a scene here.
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

                                string saveString = "Level: " + LevelManager.Level + "\n\n" + PlayerScript.money + "\n\n" + PlayerScript.energyPoints;
                                PlayerPrefs.SetString("Save" + PlayerScript.loadedSave, saveString);

                                PlayerPrefs.SetString(PlayerScript.loadedSave + "Invertory", PlayerScript.saveInvertory());
                                PlayerPrefs.SetInt(PlayerScript.loadedSave + "Equipped", PlayerScript.equipped);

                                PlayerPrefs.Save();
                                First.Back = true;
                                animation["MovLeft1"].time = animation["MovLeft1"].length;
                                animation["MovLeft1"].speed = -1;
                                animation.Play("MovLeft1");
                        }

                        if (clickedOn2 == clickedObject && clickedObject == "Upgrade")
                        {
                                // Upgrade acts on clickedOn, the last selected tile, and only on
                                // the skill panel. Each branch checks price and prerequisites,
                                // deducts, reports UpgradeSkill to the Android activity, raises
                                // the stat, reprices costText, updates the tile, and starts
                                // UnlockedMenu when this step completes a prerequisite pair. When
                                // the price is not met, the shop is usually opened instead.
                                AnimateButton(clickedOn2, 2);
                                clickedOn2 = "";
                                if (clickedOn != "" && clickedOn != "Play" && clickedOn != "Back")
                                {
                                    if (OnTop == "Skills")
                                    {
                                        if (clickedOn == "Scatter")
                                        {
                                            // Scatter costs 1000 + 500 × ScatterLevel money and is
                                            // capped at level 35, so level 4 costs 3000. Critical
                                            // 3 and Stun 3 are checked after the price, so an
                                            // affordable but locked Scatter does nothing.
                                            if (PlayerScript.ScatterLevel < 35 && PlayerScript.money >= 1000 + 500 * PlayerScript.ScatterLevel)
                                            {
                                                if (PlayerScript.criticalChance >= 3f && PlayerScript.stunChance >= 3f)
                                                {
                                                    PlayerScript.money -= 1000 + 500 * PlayerScript.ScatterLevel;
                                                    try {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "Scatter");
                                                        }

                                                    }
                                                    catch (System.Exception e)
                                                    {

                                                    }
                                                    // The first level, and every level bought from a
                                                    // multiple of 5, adds a gun. scaterPercent *
                                                    // gunNumber is evaluated with the old count before
                                                    // the embedded assignment raises it, so the total is
                                                    // kept: 1.0 × 2 / 3 ≈ 0.667 per shot over three guns
                                                    // still sums to 2.0. Starting from one gun at level
                                                    // 0, reaching levels 1, 6, 11 … 31 adds guns, ending
                                                    // with eight.
                                                    if (PlayerScript.ScatterLevel % 5 == 0 || PlayerScript.gunNumber == 1)
                                                    {
                                                        PlayerScript.scaterPercent = PlayerScript.scaterPercent * PlayerScript.gunNumber / (PlayerScript.gunNumber = PlayerScript.gunNumber + 1);
                                                        PlayerScript.ScatterLevel += 1;
                                                        if (PlayerScript.gunNumber >= 2)
                                                        {
                                                            GameObject.Find("ScatterBar").transform.renderer.enabled = true;
                                                        }
                                                        if (PlayerScript.gunNumber - 1 < 8)
                                                        {
                                                            GameObject.Find("ScatterBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/scatter0" + (PlayerScript.gunNumber - 1)) as Texture;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other levels add 0.2 / gunNumber to each shot's
                                                        // share, so the total over all guns grows by 0.2;
                                                        // with three guns each shot gains about 0.067.
                                                        PlayerScript.scaterPercent += 0.2f / PlayerScript.gunNumber;
                                                        PlayerScript.ScatterLevel += 1;
                                                    }


                                                    // At level 35 the price is replaced by MAX.
                                                    if (PlayerScript.ScatterLevel != 35)
                                                    {
                                                        if (PlayerScript.money < 1000 + 500 * PlayerScript.ScatterLevel)
                                                        {
                                                            costText.color = Color.red;
                                                        }
                                                        else
                                                        {
                                                            costText.color = Color.green;
                                                        }

                                                        costText.text = (1000 + 500 * PlayerScript.ScatterLevel).ToString("F0");
                                                    }
                                                    else
                                                    {
                                                        costText.text = "MAX";
                                                    }
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Scatter").FindChild("ScatterText").renderer.enabled = true;
                                                    if (PlayerScript.ScatterLevel == 35)
                                                    {
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = "MAX";
                                                    }
                                                    else
                                                    {
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Scatter").GetComponentInChildren<TextMesh>().text = PlayerScript.ScatterLevel.ToString("F0");
                                                    }
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                }
                                            }
                                            else
                                            {
                                                // The shop opens only when money is short, whether
                                                // or not the prerequisites are met.
                                                if (PlayerScript.money < 1000 + 500 * PlayerScript.ScatterLevel)
                                                {
                                                    StartCoroutine("Transition2", "InApp");
                                                }
                                            }
                                        }

                                        if (clickedOn == "Barrier")
                                        {
                                            // Barrier costs 400 + 100 × (int)(MaxHP / 10 − 9)
                                            // energy, and each step adds 10 MaxHP. MaxHP 100 costs
                                            // 500 and MaxHP 130 costs 800.
                                            if (PlayerScript.energyPoints >= 400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f))
                                            {
                                                PlayerScript.energyPoints -= 400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f);
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "Barrier");
                                                    }

                                                }
                                                catch (System.Exception e)
                                                {
                                                }
                                                PlayerScript.MaxHP += 10f;
                                                // The first upgrade, which leaves MaxHP at exactly
                                                // 110, shows the UnlockedHP panel and starts its
                                                // one-second dismiss lock through NotificationTime.
                                                if (PlayerScript.MaxHP == 110f)
                                                {
                                                    GameObject.Find("UnlockedHP").animation["UnlockAppear"].speed = 2f;
                                                    if (BeginScript.soundOn)
                                                    {
                                                        GameObject.Find("NotificationSound").audio.Play();
                                                    }
                                                    NotificationTime = Time.time;
                                                    GameObject.Find("UnlockedHP").animation.Play("UnlockAppear");
                                                    NeedToHideNotificationHp = true;
                                                }
                                                if (PlayerScript.energyPoints < 400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f))
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f)).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("Barrier").FindChild("BarrierText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("Barrier").GetComponentInChildren<TextMesh>().text = ((PlayerScript.MaxHP - 100f) / 10f).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                if (PlayerScript.MaxHP >= 110)
                                                {
                                                    GameObject.Find("BarrierBar").transform.renderer.enabled = true;
                                                }
                                                // The bar texture follows the same integer index as
                                                // in UnlockStuff.
                                                if ((int)(PlayerScript.MaxHP - 110) / 100 < 5)
                                                {
                                                    GameObject.Find("BarrierBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/barrier" + (int)(PlayerScript.MaxHP - 110) / 100) as Texture;
                                                }
                                                // Freeze unlocks when Barrier reaches exactly level
                                                // 3 while EnergyBlast is already at 3 or more. The
                                                // equality makes the effect play once, on the step
                                                // that completes the pair.
                                                if ((PlayerScript.iceDmg - 60f) / 5f >= 3f && (PlayerScript.MaxHP - 100f) / 10f == 3f)
                                                {
                                                    StartCoroutine(UnlockedMenu("Freeze"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.sharedMaterial = enabledMenu;
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }

                                        if (clickedOn == "Capacity")
                                        {
                                            // Capacity costs 400 + 100 × (1 + level) energy, with
                                            // level = (int)((MaxMana − 100) / 20). MaxMana 100
                                            // costs 500 and 160 costs 800; each step adds 20
                                            // MaxMana and is reported as Battery.
                                            if (PlayerScript.energyPoints >= 400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f)))
                                            {
                                                PlayerScript.energyPoints -= 400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f));
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "Battery");
                                                    }

                                                }
                                                catch (System.Exception e)
                                                {
                                                }
                                                PlayerScript.MaxMana += 20f;
                                                // The first upgrade, which leaves MaxMana at exactly
                                                // 120, shows the UnlockedMana panel with the same
                                                // one-second dismiss lock.
                                                if (PlayerScript.MaxMana == 120f)
                                                {
                                                    GameObject.Find("UnlockedMana").animation["UnlockAppear"].speed = 2f;
                                                    if (BeginScript.soundOn)
                                                    {
                                                        GameObject.Find("NotificationSound").audio.Play();
                                                    }
                                                    NeedToHideNotificationMana = true;
                                                    GameObject.Find("UnlockedMana").animation.Play("UnlockAppear");
                                                    NotificationTime = Time.time;
                                                }
                                                if (PlayerScript.energyPoints < 400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f)))
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f))).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("Capacity").FindChild("CapacityText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("Capacity").GetComponentInChildren<TextMesh>().text = ((PlayerScript.MaxMana - 100f) / 20f).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                if (PlayerScript.MaxMana >= 110)
                                                {

                                                    GameObject.Find("CapacityBar").transform.renderer.enabled = true;
                                                }
                                                if ((int)(PlayerScript.MaxMana - 120) / 200 < 5)
                                                {
                                                    GameObject.Find("CapacityBar").transform.renderer.sharedMaterial.mainTexture = Resources.Load("Baars/battery" + (int)(PlayerScript.MaxMana - 120) / 200) as Texture;
                                                }
                                                // DualTime unlocks when Capacity reaches exactly 3
                                                // while Dual is already at 3 or more.
                                                if (PlayerScript.cloneDmg - 99f >= 3f && (PlayerScript.MaxMana - 100f) / 20f == 3f)
                                                {
                                                    StartCoroutine(UnlockedMenu("DualTime"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.sharedMaterial = enabledMenu;
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }

                                        if (clickedOn == "Damage")
                                        {
                                            // Damage costs 500 + 200 × (playerDamage − 18) / 4
                                            // money in integer arithmetic and adds 4 damage per
                                            // step. Damage 18 costs 500 and damage 30 costs 1100;
                                            // it is reported as IntenseShooter.
                                            if (PlayerScript.money >= 500 + 200 * (PlayerScript.playerDamage - 18) / 4)
                                            {
                                                PlayerScript.money -= 500 + 200 * (PlayerScript.playerDamage - 18) / 4;

                                                PlayerScript.playerDamage += 4;
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "IntenseShooter");
                                                    }

                                                }
                                                catch (System.Exception e)
                                                {
                                                }
                                                if (PlayerScript.money < 500 + 200 * (PlayerScript.playerDamage - 18) / 4)
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (500 + 200 * (PlayerScript.playerDamage - 18) / 4).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("Damage").GetComponentInChildren<TextMesh>().text = ((PlayerScript.playerDamage - 18) / 4).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild("Damage").renderer.enabled = true;
                                                if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Damage > 0)
                                                {
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Damage / 4f;
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = true;
                                                }
                                                else
                                                {
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = false;
                                                }
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                // Stun unlocks on the step that brings the Damage
                                                // level to exactly 3.
                                                if ((PlayerScript.playerDamage - 18) / 4 == 3)
                                                {
                                                    StartCoroutine(UnlockedMenu("Stun"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Stun").renderer.sharedMaterial = enabledMenu;
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }

                                        if (clickedOn == "Dual")
                                        {
                                            // Dual costs 150 + 50 × (cloneDmg − 99) energy and
                                            // adds 1 cloneDmg per step. cloneDmg 99 costs 150 and
                                            // 102 costs 300; it is reported as Salvo.
                                            if (PlayerScript.energyPoints >= 150 + 50 * (int)(PlayerScript.cloneDmg - 99f))
                                            {
                                                PlayerScript.energyPoints -= 150 + 50 * (int)(PlayerScript.cloneDmg - 99f);

                                                PlayerScript.cloneDmg += 1;
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "Salvo");
                                                    }

                                                }
                                                catch (System.Exception e)
                                                {
                                                }
                                                if (PlayerScript.energyPoints < 150 + 50 * (int)(PlayerScript.cloneDmg - 99f))
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (150 + 50 * (int)(PlayerScript.cloneDmg - 99f)).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("Dual").FindChild("DualText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("Dual").GetComponentInChildren<TextMesh>().text = (PlayerScript.cloneDmg - 99f).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                // DualTime unlocks when Dual reaches exactly 3 while
                                                // Capacity is already at 3 or more.
                                                if ((int)(PlayerScript.cloneDmg - 99f) == 3 && (PlayerScript.MaxMana - 100f) / 20f >= 3f)
                                                {
                                                    StartCoroutine(UnlockedMenu("DualTime"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("DualTime").renderer.sharedMaterial = enabledMenu;
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }

                                        }
                                        if (clickedOn == "DualTime")
                                        {
                                            // DualTime costs 500 + 100 × level energy and adds 0.5
                                            // s cloneDuration per step; 4.5 s costs 500 and 6.0 s
                                            // costs 800. Prerequisites are checked inside the
                                            // price test, so a locked DualTime with enough energy
                                            // does nothing, while a short balance opens the shop.
                                            // It is reported as SalvoTime.
                                            if (PlayerScript.energyPoints >= 500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f))
                                            {
                                                if ((int)(PlayerScript.cloneDmg - 99f) >= 3 && (PlayerScript.MaxMana - 100f) / 20f >= 3f)
                                                {
                                                    PlayerScript.energyPoints -= 500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f);
                                                    PlayerScript.cloneDuration += 0.5f;
                                                    try
                                                    {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "SalvoTime");
                                                        }

                                                    }
                                                    catch (System.Exception e)
                                                    {
                                                    }
                                                    if ((500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f)) < PlayerScript.energyPoints)
                                                    {
                                                        costText.color = Color.red;
                                                    }
                                                    else
                                                    {
                                                        costText.color = Color.green;
                                                    }
                                                    // This second test runs last, so it decides the
                                                    // colour costText keeps.
                                                    if (PlayerScript.energyPoints < 500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f))
                                                    {
                                                        costText.color = Color.red;
                                                    }
                                                    else
                                                    {
                                                        costText.color = Color.green;
                                                    }
                                                    costText.text = (500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f)).ToString("F0");
                                                    GameObject.Find("upgradeMenu").transform.FindChild("DualTime").FindChild("DualTimeText").renderer.enabled = true;
                                                    GameObject.Find("upgradeMenu").transform.FindChild("DualTime").GetComponentInChildren<TextMesh>().text = ((PlayerScript.cloneDuration - 4.5f) / 0.5f).ToString("F0");
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;

                                                    // Mega unlocks when DualTime reaches exactly 3 while
                                                    // Freeze is already at 3 or more.
                                                    if (PlayerScript.iceDur / 0.5f >= 3f && (PlayerScript.cloneDuration - 4.5f) / 0.5f == 3f)
                                                    {
                                                        StartCoroutine(UnlockedMenu("Mega"));
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.sharedMaterial = enabledMenu;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }

                                        if (clickedOn == "EnergyBlast")
                                        {
                                            // EnergyBlast costs 150 + 50 × level energy and adds 5
                                            // iceDmg per step. iceDmg 60 costs 150 and 75 costs
                                            // 300.
                                            if (PlayerScript.energyPoints >= 150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f))
                                            {
                                                PlayerScript.energyPoints -= 150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f);

                                                PlayerScript.iceDmg += 5f;
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "EnergyBlast");
                                                    }

                                                }
                                                catch (System.Exception e)
                                                {
                                                }
                                                if (PlayerScript.energyPoints < 150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f))
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f)).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").FindChild("EnergyBlastText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("EnergyBlast").GetComponentInChildren<TextMesh>().text = ((PlayerScript.iceDmg - 60f) / 5f).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                // Freeze unlocks when EnergyBlast reaches exactly 3
                                                // while Barrier is already at 3 or more.
                                                if ((PlayerScript.iceDmg - 60f) / 5f == 3 && (PlayerScript.MaxHP - 100f) / 10f >= 3f)
                                                {
                                                    StartCoroutine(UnlockedMenu("Freeze"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Freeze").renderer.sharedMaterial = enabledMenu;
                                                }

                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }
                                        if (clickedOn == "Freeze")
                                        {
                                            // Freeze costs 500 + 100 × (int)(iceDur / 0.5) energy
                                            // and adds 0.5 s iceDur per step; 0 s costs 500 and
                                            // 1.5 s costs 800. It is reported as EMP. With too
                                            // little energy the shop opens only when the
                                            // prerequisites are met.
                                            if (PlayerScript.energyPoints >= 500 + 100 * (int)((PlayerScript.iceDur) / 0.5f))
                                            {
                                                if ((PlayerScript.iceDmg - 60f) / 5f >= 3f && (PlayerScript.MaxHP - 100f) / 10f >= 3f)
                                                {
                                                    PlayerScript.energyPoints -= 500 + 100 * (int)((PlayerScript.iceDur) / 0.5f);
                                                    PlayerScript.iceDur += 0.5f;
                                                    try
                                                    {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "EMP");
                                                        }

                                                    }
                                                    catch (System.Exception e)
                                                    {
                                                    }
                                                    if (PlayerScript.energyPoints < 500 + 100 * (int)((PlayerScript.iceDur) / 0.5f))
                                                    {
                                                        costText.color = Color.red;
                                                    }
                                                    else
                                                    {
                                                        costText.color = Color.green;
                                                    }
                                                    costText.text = (500 + 100 * (int)((PlayerScript.iceDur) / 0.5f)).ToString("F0");
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Freeze").FindChild("FreezeText").renderer.enabled = true;
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Freeze").GetComponentInChildren<TextMesh>().text = (PlayerScript.iceDur / 0.5f).ToString("F0");
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                    // Mega unlocks when Freeze reaches exactly 3 while
                                                    // DualTime is already at 3 or more.
                                                    if (PlayerScript.iceDur / 0.5f == 3f && (PlayerScript.cloneDuration - 4.5f) / 0.5f >= 3f)
                                                    {
                                                        StartCoroutine(UnlockedMenu("Mega"));
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Mega").renderer.sharedMaterial = enabledMenu;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if ((PlayerScript.iceDmg - 60f) / 5f >= 3f && (PlayerScript.MaxHP - 100f) / 10f >= 3f)
                                                {
                                                    StartCoroutine("Transition2", "InApp");

                                                }
                                            }
                                        }

                                        if (clickedOn == "Mega")
                                        {
                                            // Mega costs 1000 + 300 × (int)(chargedBlast × 10 − 4)
                                            // energy and adds 0.1 chargedBlast per step.
                                            // chargedBlast 0.4 costs 1000 and 0.6 costs 1600; it
                                            // is reported as Mayhem.
                                            if (PlayerScript.energyPoints >= 1000 + 300 * (int)(PlayerScript.chargedBlast * 10 - 4) )
                                            {
                                                if (PlayerScript.iceDur / 0.5f >= 3f && (PlayerScript.cloneDuration - 4.5f) / 0.5f >= 3f)
                                                {
                                                    PlayerScript.energyPoints -= 1000 + 300 * (int)(PlayerScript.chargedBlast * 10 - 4);
                                                    PlayerScript.chargedBlast += 0.1f;
                                                    try
                                                    {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "Mayhem");
                                                        }

                                                    }
                                                    catch (System.Exception e) { }
                                                    if (PlayerScript.energyPoints < 1000 + 300 * (int)(PlayerScript.chargedBlast * 10 - 4))
                                                    {
                                                        costText.color = Color.red;
                                                    }
                                                    else
                                                    {
                                                        costText.color = Color.green;
                                                    }
                                                    costText.text = (1000 + 300 * (int)(PlayerScript.chargedBlast * 10 - 4)).ToString("F0");
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Mega").FindChild("MegaText").renderer.enabled = true;
                                                    // The tile label formats (chargedBlast − 0.4) × 10
                                                    // with F0, which rounds, while the price truncates
                                                    // the same quantity with (int).
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Mega").GetComponentInChildren<TextMesh>().text = (((PlayerScript.chargedBlast) - 0.4f) * 10f).ToString("F0");
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                }
                                            }
                                            else
                                            {
                                                if (PlayerScript.iceDur / 0.5f >= 3f && (PlayerScript.cloneDuration - 4.5f) / 0.5f >= 3f)
                                                {
                                                    StartCoroutine("Transition2", "InApp");
                                                }
                                            }
                                        }

                                        if (clickedOn == "Speed")
                                        {
                                            // Speed costs 500 + 200 × the rounded level in money
                                            // and adds 0.2 fireRate per step. fireRate 2.0 costs
                                            // 500 and 2.6 costs 1100; it is reported as
                                            // SwiftShooter.
                                            if (PlayerScript.money >= 500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f))
                                            {
                                                PlayerScript.money -= 500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f);

                                                PlayerScript.fireRate += 0.2f;
                                                try
                                                {

                                                    using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                    using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                    {
                                                        unityActivity.Call("UpgradeSkill", "SwiftShooter");
                                                    }

                                                }
                                                catch (System.Exception e) {
                                                }
                                                if (PlayerScript.money < 500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f))
                                                {
                                                    costText.color = Color.red;
                                                }
                                                else
                                                {
                                                    costText.color = Color.green;
                                                }
                                                costText.text = (500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f)).ToString("F0");
                                                GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText").renderer.enabled = true;
                                                GameObject.Find("upgradeMenu").transform.FindChild("Speed").GetComponentInChildren<TextMesh>().text = ((int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f)).ToString("F0");
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild("Speed").renderer.enabled = true;
                                                if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate > 0)
                                                {
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].FireRate / 0.2f;
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = true;
                                                }
                                                else
                                                {
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = false;
                                                }
                                                GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                // Critical unlocks when the Speed level lands
                                                // between 3 and 3.1. A range is used instead of an
                                                // equality because fireRate grows by repeated 0.2f
                                                // additions and may sit slightly above 3.
                                                if ((PlayerScript.fireRate - 2f) / 0.2f >= 3f && (PlayerScript.fireRate - 2f) / 0.2f <= 3.1f)
                                                {
                                                    StartCoroutine(UnlockedMenu("Critical"));
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Critical").renderer.sharedMaterial = enabledMenu;
                                                }
                                            }
                                            else
                                            {
                                                StartCoroutine("Transition2", "InApp");
                                            }
                                        }

                                        if (clickedOn == "Critical")
                                        {
                                            // Critical costs 500 + 300 × (int)criticalChance
                                            // money, adds 1 per step and stops below 99. A chance
                                            // of 0 costs 500 and 3 costs 1400. It needs Speed 3
                                            // and is reported as Surgeon.
                                            if (PlayerScript.money >= 500 + 300 * (int)PlayerScript.criticalChance && (int)PlayerScript.criticalChance < 99)
                                            {
                                                if ((PlayerScript.fireRate - 2f) / 0.2f >= 3f)
                                                {
                                                    PlayerScript.money -= 500 + 300 * (int)PlayerScript.criticalChance;

                                                    PlayerScript.criticalChance += 1;
                                                    try
                                                    {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "Surgeon");
                                                        }

                                                    }
                                                    catch (System.Exception e)
                                                    {
                                                    }
                                                    if ((int)PlayerScript.criticalChance < 99)
                                                    {
                                                        if (PlayerScript.money < 500 + 300 * (int)PlayerScript.criticalChance)
                                                        {
                                                            costText.color = Color.red;
                                                        }
                                                        else
                                                        {
                                                            costText.color = Color.green;
                                                        }
                                                        costText.text = (500 + 300 * (int)PlayerScript.criticalChance).ToString("F0");
                                                    }
                                                    else
                                                    {
                                                        costText.text = "MAX";
                                                    }
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText").renderer.enabled = true;
                                                    if ((int)PlayerScript.criticalChance < 99)
                                                    {
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = ((int)PlayerScript.criticalChance).ToString("F0");
                                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Critical > 0)
                                                        {
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Critical;
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = true;
                                                        }
                                                        else
                                                        {
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = false;
                                                        }
                                                    }
                                                    else
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Critical").GetComponentInChildren<TextMesh>().text = "max";
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                    // Scatter unlocks when Critical reaches exactly 3
                                                    // while Stun is already at 3 or more.
                                                    if (PlayerScript.criticalChance == 3 && PlayerScript.stunChance >= 3)
                                                    {
                                                        StartCoroutine(UnlockedMenu("Scatter"));
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.sharedMaterial = enabledMenu;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if ((PlayerScript.fireRate - 2f) / 0.2f >= 3f)
                                                {
                                                    StartCoroutine("Transition2", "InApp");
                                                }
                                            }
                                        }

                                        if (clickedOn == "Stun")
                                        {
                                            // Stun mirrors Critical, costing 500 + 300 ×
                                            // (int)stunChance money. It needs a Damage level of 3
                                            // and is reported as Shock.
                                            if (PlayerScript.money >= 500 + 300 * (int)PlayerScript.stunChance && PlayerScript.stunChance < 99)
                                            {
                                                if ((PlayerScript.playerDamage - 18) / 4 >= 3)
                                                {
                                                    PlayerScript.money -= 500 + 300 * (int)PlayerScript.stunChance;

                                                    PlayerScript.stunChance += 1;

                                                    try
                                                    {

                                                        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                                        using (AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject>("currentActivity"))
                                                        {
                                                            unityActivity.Call("UpgradeSkill", "Shock");
                                                        }

                                                    }
                                                    catch (System.Exception e)
                                                    {
                                                    }
                                                    if (PlayerScript.stunChance < 99)
                                                    {
                                                        if (PlayerScript.money < 500 + 300 * (int)PlayerScript.stunChance)
                                                        {
                                                            costText.color = Color.red;
                                                        }
                                                        else
                                                        {
                                                            costText.color = Color.green;
                                                        }
                                                        costText.text = (500 + 300 * (int)PlayerScript.stunChance).ToString("F0");
                                                    }
                                                    else
                                                        costText.text = "MAX";
                                                    GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText").renderer.enabled = true;
                                                    if (PlayerScript.stunChance < 99)
                                                    {
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = (PlayerScript.stunChance).ToString("F0");
                                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Stun > 0)
                                                        {
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Stun;
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = true;
                                                        }
                                                        else
                                                        {
                                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = false;
                                                        }
                                                    }
                                                    else
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Stun").GetComponentInChildren<TextMesh>().text = ("MAX");
                                                    GameObject.Find("upgradeMenuTextures").transform.FindChild(clickedOn).renderer.enabled = true;
                                                    // Scatter unlocks when Stun reaches exactly 3 while
                                                    // Critical is already at 3 or more.
                                                    if (PlayerScript.criticalChance >= 3f && PlayerScript.stunChance == 3f)
                                                    {
                                                        StartCoroutine(UnlockedMenu("Scatter"));
                                                        GameObject.Find("upgradeMenu").transform.FindChild("Scatter").renderer.sharedMaterial = enabledMenu;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if ((PlayerScript.playerDamage - 18) / 4 >= 3)
                                                {
                                                    StartCoroutine("Transition2", "InApp");
                                                }
                                            }
                                        }
                                        // Refreshes the detail panel after any branch ran, so a
                                        // refused purchase also shows the current price and colour
                                        // again.
                                        setTexts(clickedOn);
                                    }
                                }
                        }

                        // Equip acts on any release over the Equip button, without the press-match
                        // test the other buttons use.
                        if (clickedObject == "Equip")
                        {                           

                                AnimateButton(clickedOn2, 2);
                                clickedOn2 = "";
                                if (clickedOn != "" || clickedOn != "Play" || clickedOn != "Back")
                                {
                                    if (OnTop == "Invertory")
                                    {
                                        // On the inventory panel the digit in clickedOn picks
                                        // slots 1–7 and a locked slot is ignored. Otherwise the
                                        // previous marker is hidden, equipped is set to the
                                        // zero-based index and the new marker's animation plays.
                                        if (clickedOn.Contains("1"))
                                        {
                                            if (PlayerScript.Invertory[0].Unlocked)
                                            {
                                                if(PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped+1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 0;
                                                GameObject.Find("Item1Equip").animation.Play();
                                            }
                                        }

                                        if (clickedOn.Contains("2"))
                                        {
                                            if (PlayerScript.Invertory[1].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }

                                                PlayerScript.equipped = 1;
                                                GameObject.Find("Item2Equip").animation.Play();
                                            }
                                        }

                                        if (clickedOn.Contains("3"))
                                        {
                                            if (PlayerScript.Invertory[2].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 2;
                                                GameObject.Find("Item3Equip").animation.Play();
                                            }
                                        }
                                        if (clickedOn.Contains("4"))
                                        {
                                            if (PlayerScript.Invertory[3].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 3;
                                                GameObject.Find("Item4Equip").animation.Play();
                                            }
                                        }
                                        if (clickedOn.Contains("5"))
                                        {
                                            if (PlayerScript.Invertory[4].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 4;
                                                GameObject.Find("Item5Equip").animation.Play();
                                            }
                                        }
                                        if (clickedOn.Contains("6"))
                                        {
                                            if (PlayerScript.Invertory[5].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 5;
                                                GameObject.Find("Item6Equip").animation.Play();
                                            }
                                        }
                                        if (clickedOn.Contains("7"))
                                        {
                                            if (PlayerScript.Invertory[6].Unlocked)
                                            {
                                                if (PlayerScript.equipped > -1)
                                                {
                                                    GameObject.Find("Item" + (PlayerScript.equipped + 1) + "Equip").renderer.enabled = false;
                                                }
                                                PlayerScript.equipped = 6;
                                                GameObject.Find("Item7Equip").animation.Play();
                                            }
                                        }

                                        // After an equip change, the four bonus labels on the
                                        // skill tiles are refreshed in the same units UnlockStuff
                                        // uses: Damage in steps of 4, FireRate in steps of 0.2,
                                        // and Critical and Stun as stored.
                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Damage > 0)
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Damage / 4f;
                                            GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = true;
                                        }
                                        else
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Damage").FindChild("DamageText2").renderer.enabled = false;
                                        }
                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Stun > 0)
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Stun;
                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = true;
                                        }
                                        else
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Stun").FindChild("StunText2").renderer.enabled = false;
                                        }
                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].FireRate > 0)
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].FireRate / 0.2f;
                                            GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = true;
                                        }
                                        else
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Speed").FindChild("SpeedText2").renderer.enabled = false;
                                        }
                                        if (PlayerScript.equipped > -1 && PlayerScript.Invertory[PlayerScript.equipped].Critical > 0)
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").GetComponent<TextMesh>().text = "+" + PlayerScript.Invertory[PlayerScript.equipped].Critical;
                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = true;
                                        }
                                        else
                                        {
                                            GameObject.Find("upgradeMenu").transform.FindChild("Critical").FindChild("CriticalText2").renderer.enabled = false;
                                        }
                                    }
                                    else if (OnTop == "InApp")
                                    {
                                        // With the shop in front, the digit in clickedOn adds the
                                        // amount setTexts3 advertises for that pack.
                                        if (clickedOn.Contains("1"))
                                        {
                                            PlayerScript.energyPoints += 3000;

                                        }
                                        if (clickedOn.Contains("2"))
                                        {
                                            PlayerScript.energyPoints += 15000;

                                        }
                                        if (clickedOn.Contains("3"))
                                        {
                                            PlayerScript.energyPoints += 40000;

                                        }
                                        if (clickedOn.Contains("4"))
                                        {
                                            PlayerScript.money += 10000;

                                        }
                                        if (clickedOn.Contains("5"))
                                        {
                                            PlayerScript.money += 50000;

                                        }
                                        if (clickedOn.Contains("6"))
                                        {
                                            PlayerScript.money += 90000;

                                        }

                                    }
                                }
                        }
                        else if (clickedObject != "" && clickedObject != "Upgrade")
                        {
                            // Any other named release becomes the selection that Upgrade and Equip
                            // act on.
                            clickedOn = clickedObject;
                        }

                    }
                }
            }

            //cursor move
            if (Input.GetMouseButton(0) || MogaCursorScript.simulateMouseButton)
            {
                // While the button is held, each notification state takes the hover handling in
                // turn. The last branch runs when none is showing.
                if (NeedToHideNotification)
                {

                }
                else if (NeedToHideNotificationHp)
                {

                }
                else if (NeedToHideNotificationMana)
                {

                }
                else if (!NeedToHideNotificationHp && !NeedToHideNotificationMana)
                {
                    string objects = RaycastFunct(Input.mousePosition);
                    // Hovering over an object that is not a button, shop entry or Info selects it.
                    // On Skills it lights the matching upgradeMenuSelection child and runs
                    // setTexts; on the inventory it runs setTexts2, otherwise setTexts3. The hover
                    // highlight then moves from clickedOnMove to this object.
                    if (objects != "" && !objects.Contains("aItem") && objects !="Play" && objects != "Back" &&  objects != "Skills" && objects !="Invertory" && objects != "InApp" && objects != "InAppBack" && objects != "Info" && objects != "Upgrade" && objects != "Equip" )
                    {
                        if (OnTop == "Skills")
                        {
                            foreach (MeshRenderer rend in GameObject.Find("upgradeMenuSelection").transform.GetComponentsInChildren<MeshRenderer>())
                            {
                                // Frames are matched by exact object name, so each selection child
                                // must share its tile's name.
                                if (rend.gameObject.name != objects)
                                {
                                    rend.enabled = false;
                                }
                                else
                                {
                                    rend.enabled = true;
                                    setTexts(objects);
                                }
                            }
                        }
                        else if(OnTop == "Invertory")
                        {
                            setTexts2(objects);
                        }
                        else
                        {
                            setTexts3(objects);
                        }
                        if (objects != "")
                        {
                            if (OnTop != "InApp")
                            {
                                AnimateButton2(clickedOnMove, objects);
                            }
                            else
                            {
                                AnimateButton3(clickedOnMove, objects);
                            }




                            // Remembered so the next frame's highlight call can restore this
                            // object.
                            clickedOnMove = objects;
                        }
                    }
                }
            }


            // removes the loading Bar
            if (loading && step < -5)
            {
                // Slides the bckg inset up 10 pixels per frame; starting from −95 it stops after
                // nine frames at −5.
                step += 10;
                bckg.transform.GetComponent<GUITexture>().pixelInset = new Rect(0, step, Screen.width, Screen.height);
            }
        }
    }


    /// <summary>
    /// Fills the detail panel for an inventory slot chosen by the digit 1–7 in the name. Locked
    /// slots show Locked in red with the unlock level, and unlocked slots show Unlocked in green
    /// with their bonuses. Digits are tested independently, so a name should contain only one of
    /// them.
    /// </summary>
    void setTexts2(string text)
    {
        // Slot 1 maps to Invertory[0], and so on up to slot 7, which maps to Invertory[6].
        if (text.Contains("1"))
        {
            if (!PlayerScript.Invertory[0].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[0].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "greenhorn";
                DescriptionText.text = "";
                Line11Text.text = "No Bonuses";
                Line22Text.text = "";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Default";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }
        if (text.Contains("2"))
        {
            if (!PlayerScript.Invertory[1].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[1].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text ="Stinger";
                DescriptionText.text = "";
                Line11Text.text = "swift shooter +2";
                Line22Text.text = "";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Stinger";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level 10";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }
        if (text.Contains("3"))
        {
            if (!PlayerScript.Invertory[2].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[2].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "Wasp";
                DescriptionText.text = "";
                Line11Text.text = "swift shooter +6";
                Line22Text.text = "surgeon +2";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Wasp";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level  20";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }

        if (text.Contains("4"))
        {
            if (!PlayerScript.Invertory[3].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[3].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "Hornet";
                DescriptionText.text = " ";
                Line11Text.text = "swift shooter +10";
                Line22Text.text = "surgeon +4";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Hornet";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level 30";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }

        if (text.Contains("5"))
        {
            if (!PlayerScript.Invertory[4].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[4].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "Bullfrog";
                DescriptionText.text = "";
                Line11Text.text = "intense shooter +3";
                Line22Text.text = "";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Bullfrog";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level 5";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }

        if (text.Contains("6"))
        {
            if (!PlayerScript.Invertory[5].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[5].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "Warhog";
                DescriptionText.text = "";
                Line11Text.text = "intense shooter +8";
                Line22Text.text = "shock +4";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Warhog";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level 15";
                Line1Text.text = "";
                Line2Text.text = "";
            }

        }

        if (text.Contains("7"))
        {
            if (!PlayerScript.Invertory[6].Unlocked)
            {
                UnlockedText.color = Color.red;
            }
            else
            {
                UnlockedText.color = Color.green;
            }
            if (PlayerScript.Invertory[6].Unlocked)
            {
                UnlockedText.text = "Unlocked";
                CategoryText.text = "Taurus";
                DescriptionText.text = "";
                Line11Text.text = "intense shooter +12";
                Line22Text.text = "shock +6";
                Line1Text.text = "";
                Line2Text.text = "";
            }
            else
            {
                UnlockedText.text = "Locked";
                CategoryText.text = "Taurus";
                DescriptionText.text = "";
                Line11Text.text = "Not Available";
                Line22Text.text = "Unlocks at level 25";
                Line1Text.text = "";
                Line2Text.text = "";
            }
        }

    }

    /// <summary>
    /// Fills the detail panel for shop pack 1–6 by the digit in the name. Packs 1–3 advertise
    /// energy and 4–6 coins, with the amounts the shop branch of the Equip handler adds.
    /// </summary>
    void setTexts3(string text)
    {
        if (text.Contains("1"))
        {
            UnlockedText.text = "";
            CategoryText.text = "Small Energy";
            DescriptionText.text = "";
            Line11Text.text = "Adds 3000 Energy";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
        if (text.Contains("2"))
        {
            UnlockedText.text = "";
            CategoryText.text = "Medium Energy";
            DescriptionText.text = "";
            Line11Text.text = "Adds 15000 Energy";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
        if (text.Contains("3"))
        {
            UnlockedText.text = "";
            CategoryText.text = "Big Energy";
            DescriptionText.text = "";
            Line11Text.text = "Adds 40000 Energy";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
        if (text.Contains("4"))
        {
            UnlockedText.text = "";
            CategoryText.text = "Small Coins";
            DescriptionText.text = "";
            Line11Text.text = "Adds 10000 Coins";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
        if (text.Contains("5"))
        {
            UnlockedText.text = "";
            CategoryText.text = "medium Coins";
            DescriptionText.text = "";
            Line11Text.text = "Adds 50000 Coins";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
        if (text.Contains("6"))
        {
            UnlockedText.text = "";
            CategoryText.text = "Big Coins";
            DescriptionText.text = "";
            Line11Text.text = "Adds 90000 Coins";
            Line22Text.text = "";
            Line1Text.text = "";
            Line2Text.text = "";
        }
    }

    /// <summary>
    /// Fills the detail panel for one skill tile, matched by exact name, using the Upgrade
    /// handler's price formulas. The icon shows the currency, costText is green only when the
    /// player can pay and meets the prerequisites, and Line1 and Line2 show current and next
    /// values, or the prerequisites under Needed: for a locked skill. Any other name leaves the
    /// panel unchanged.
    /// </summary>
    void setTexts(string text)
    {
        if (text == "Scatter")
        {
            UpgradeIcon.renderer.sharedMaterial = iconMoney;
            if (PlayerScript.ScatterLevel < 35)
            {
                // Red when money is short or when either prerequisite is missing.
                if (PlayerScript.money < 1000 + 500 * PlayerScript.ScatterLevel
                    || PlayerScript.criticalChance < 3f || PlayerScript.stunChance < 3f)
                {
                    costText.color = Color.red;
                }
                else
                {
                    costText.color = Color.green;
                }
                costText.text = (1000 + 500 * PlayerScript.ScatterLevel).ToString("F0");
            }
            else
            {
                costText.text = "MAX";
            }
            CategoryText.text = "Scatter Shoot";
            DescriptionText.text = "Turret fires multiple shots";
            // For a locked Scatter the heading turns red and the first line lists the
            // prerequisites instead of current values.
            if (PlayerScript.criticalChance < 3 || PlayerScript.stunChance < 3)
            {
                Line11Text.color = Color.red;
                Line11Text.text = "Needed:";
                Line22Text.color = redish;
                Line22Text.text = "Next:";
                Line1Text.text = "Surgeon 3, Shock 3";
                Line2Text.text = (PlayerScript.gunNumber + 1) + " shots";
            }
            else
            {
                Line11Text.color = cyanish;
                Line22Text.color = redish;
                if (PlayerScript.ScatterLevel < 35)
                {
                    // Current text is the gun count plus the bonus gained since the last gun,
                    // ((ScatterLevel − 1) mod 5) × 20 %. At level 8 with three guns it reads "3
                    // shots + 40% dmg"; at level 6, just after a gun was added, it reads "3
                    // shots".
                    Line1Text.text = PlayerScript.gunNumber + (PlayerScript.gunNumber > 1 ? " shots" : " shot") + ((PlayerScript.ScatterLevel - 1) % 5 > 0 ? " + " + ((((PlayerScript.ScatterLevel - 1) % 5) * 20)) + "% dmg" : string.Empty);
                }
                else
                {
                    Line1Text.text = (PlayerScript.gunNumber) + " shots max damage!";
                }

                if (PlayerScript.ScatterLevel < 35)
                {
                    Line22Text.text = "Next:";
                    // The next level adds a gun when the current level is a multiple of 5 or there
                    // is a single gun; otherwise it adds another 20 %. At level 8 the next text is
                    // "3 shots + 60% dmg".
                    if (PlayerScript.ScatterLevel % 5 == 0 || PlayerScript.gunNumber == 1)
                    {
                        if (PlayerScript.ScatterLevel < 36)
                        { Line2Text.text = (PlayerScript.gunNumber + 1) + " shots "; }

                    }
                    else
                    {
                        if (PlayerScript.ScatterLevel < 35)
                        {
                           Line2Text.text = (PlayerScript.gunNumber) + " shots + " + (PlayerScript.ScatterLevel % 5 * 20) + "% dmg";
                        }
                        else
                        {
                            Line2Text.text = (PlayerScript.gunNumber) + " shots max damage!";
                        }
                    }
                }
                else
                {
                    Line22Text.text = "MAX";
                    Line2Text.text = string.Empty;


                }

            }

        }

        if (text == "Barrier")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            // Barrier shows MaxHP now and after +10, priced by the same formula as the upgrade.
            if (PlayerScript.energyPoints < (400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f)))
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (400 + 100 * (int)((PlayerScript.MaxHP / 10f) - 9f)).ToString("F0");
            CategoryText.text = "Energy Barrier";
            DescriptionText.text = "Increases shield capacity";
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            Line1Text.text = (PlayerScript.MaxHP).ToString("F0");
            Line2Text.text = (PlayerScript.MaxHP + 10).ToString("F0");
        }

        if (text == "Capacity")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            // Capacity shows MaxMana now and after +20.
            if (PlayerScript.energyPoints < 400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f)))
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (400 + 100 * (1 + (int)((PlayerScript.MaxMana - 100f) / 20f))).ToString("F0");
            CategoryText.text = "Energy Battery";
            DescriptionText.text = "Increases energy capacity";
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            Line1Text.text = (PlayerScript.MaxMana).ToString("F0");
            Line2Text.text = (PlayerScript.MaxMana + 20).ToString("F0");
        }

        if (text == "Critical")
        {
            UpgradeIcon.renderer.sharedMaterial = iconMoney;
            if ((int)PlayerScript.criticalChance < 99)
            {
                // Red when money is short or the Speed level is still below 3.
                if (PlayerScript.money < 500 + 300 * (int)PlayerScript.criticalChance || (PlayerScript.fireRate - 2f) / 0.2f < 3f)
                {
                    costText.color = Color.red;
                }
                else
                {
                    costText.color = Color.green;
                }
                costText.text = (500 + 300 * (int)PlayerScript.criticalChance).ToString("F0");
            }
            else
            {
                costText.text = "MAX";
            }
            DescriptionText.text = "Chance for critical damage";
            CategoryText.text = "Surgeon";
            if ((PlayerScript.fireRate - 2f) / 0.2f < 3f)
            {
                Line11Text.color = Color.red;
                Line11Text.text = "Needed:";
                Line22Text.color = redish;
                Line22Text.text = "Next:";
                Line1Text.text = "Swift Shooter 3";
                Line2Text.text = (PlayerScript.criticalChance + 1f).ToString("F0") + "% chance.";
            }
            else
            {
                Line11Text.color = cyanish;
                Line22Text.color = redish;
                Line11Text.text = "Current:";
                Line1Text.text = PlayerScript.criticalChance.ToString("F0") + "% chance.";
                if ((int)PlayerScript.criticalChance < 99)
                {
                    Line22Text.text = "Next:";
                    Line2Text.text = (PlayerScript.criticalChance + 1f).ToString("F0") + "% chance."; 
                }
                else
                {
                    Line22Text.text = "MAX";
                    Line2Text.text = string.Empty;
                }
            }
        }

        if (text == "Damage")
        {
            UpgradeIcon.renderer.sharedMaterial = iconMoney;
            // Shows raw damage now and after +4, for example 30 and 34 at a price of 1100.
            if (PlayerScript.money < 500 + 200 * (PlayerScript.playerDamage - 18) / 4)
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (500 + 200 * (PlayerScript.playerDamage - 18) / 4).ToString("F0");
            DescriptionText.text = "Increases damage";
            CategoryText.text = "Intense shooter"; 
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            Line1Text.text = PlayerScript.playerDamage.ToString("F0") + " ";
            Line2Text.text = (PlayerScript.playerDamage + 4).ToString("F0") + " ";
        }

        if (text == "Dual")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            if (PlayerScript.energyPoints < 150 + 50 * (int)(PlayerScript.cloneDmg - 99))
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (150 + 50 * (int)(PlayerScript.cloneDmg - 99)).ToString("F0");
            DescriptionText.text = "Activates backup turret";
            CategoryText.text = "Salvo";
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            // Before the first level, with cloneDmg at 99, current reads None and next reads 100%
            // of turret damage.
            if ((PlayerScript.cloneDmg - 99) >= 1)
            {
                Line1Text.text = PlayerScript.cloneDmg.ToString("F0") + "% of turret damage";
                Line2Text.text = (PlayerScript.cloneDmg + 1).ToString("F0") + "% of turret damage";
            }
            else
            {
                Line1Text.text = "None";
                Line2Text.text = (PlayerScript.cloneDmg + 1).ToString("F0") + "% of turret damage";
            }
        }

        if (text == "DualTime")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            // Red when energy is short or either Dual or Capacity is still below 3.
            if (PlayerScript.energyPoints < 500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f) || PlayerScript.cloneDmg - 99 < 3f || (PlayerScript.MaxMana - 100f) / 20f < 3f)
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (500 + 100 * (int)((PlayerScript.cloneDuration - 4.5f) / 0.5f)).ToString("F0");
            DescriptionText.text = "Increases \"Salvo\" duration.";
            CategoryText.text = "salvo time";
            if (PlayerScript.cloneDmg - 99 < 3f || (PlayerScript.MaxMana - 100f) / 20f < 3f)
            {
                Line11Text.color = Color.red;
                Line11Text.text = "Needed:";
                Line22Text.color = redish;
                Line22Text.text = "Next:";
                Line1Text.text = "Salvo 3, Battery 3";
                Line2Text.text =  (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";
            }
            else
            {
                Line11Text.color = cyanish;
                Line22Text.color = redish;
                Line11Text.text = "Current:";
                Line22Text.text = "Next";
                // At level 0 the current line shows the 4.5 s base.
                if ((PlayerScript.cloneDuration - 4.5f) / 0.5f > 0)
                {
                    Line1Text.text = PlayerScript.cloneDuration.ToString("F1") + " seconds";
                    Line2Text.text = (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";
                }
                else
                {
                    Line1Text.text = "4.5 seconds";
                    Line2Text.text = (PlayerScript.cloneDuration + 0.5f).ToString("F1") + " seconds";
                }
            }

        }

        if (text == "EnergyBlast")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            if (PlayerScript.energyPoints < 150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f))
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = ((150 + 50 * (int)((PlayerScript.iceDmg - 60f) / 5f))).ToString("F0");
            DescriptionText.text = "focused blast of energy";
            CategoryText.text = "Energy Blast";
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            // At level 0 current reads None and the next line is a fixed text; above it, iceDmg is
            // shown now and after +5.
            if ((PlayerScript.iceDmg - 60) / 5 > 0)
            {
                Line1Text.text = PlayerScript.iceDmg.ToString("F1")+"";
                Line2Text.text = (PlayerScript.iceDmg + 5).ToString("F1") + " ";
            }
            else
            {
                Line1Text.text = "None";
                Line2Text.text = "80 blast dmg ";
            }
        }

        if (text == "Freeze")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            // Red when energy is short or either EnergyBlast or Barrier is still below 3.
            if (PlayerScript.energyPoints < 500 + 100 * (int)((PlayerScript.iceDur) / 0.5f) || (PlayerScript.iceDmg - 60f) / 5f < 3f || (PlayerScript.MaxHP - 100f) / 10f < 3f)
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (500 + 100 * (int)((PlayerScript.iceDur) / 0.5f)).ToString("F0");
            DescriptionText.text = "Energy blast stuns enemies";
            CategoryText.text = "emp";
            if ((PlayerScript.iceDmg - 60) / 5f < 3 || (PlayerScript.MaxHP - 100f) / 10f < 3f)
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
                // At level 0 the current line reads 0 seconds stunned.
                if (PlayerScript.iceDur / 0.5f > 0)
                {
                    Line1Text.text = PlayerScript.iceDur.ToString("F1") + " seconds stunned";
                    Line2Text.text = (PlayerScript.iceDur + 0.5f).ToString("F1") + " seconds stunned";
                }
                else
                {
                    Line1Text.text = "0 seconds stunned";
                    Line2Text.text = (PlayerScript.iceDur + 0.5f).ToString("F1") + " seconds stunned";
                }
            }
        }

        if (text == "Mega")
        {
            UpgradeIcon.renderer.sharedMaterial = iconEnergy;
            // Red when energy is short or either Freeze or DualTime is still below 3.
            if (PlayerScript.energyPoints < 1000 + 300 * (int)(PlayerScript.chargedBlast*10-4) || PlayerScript.iceDur / 0.5f < 3
                || (PlayerScript.cloneDuration - 4.5f) / 0.5f < 3)
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (1000 + 300 * (int)(PlayerScript.chargedBlast * 10 - 4)).ToString("F0");
            DescriptionText.text = "mayhem damages all enemies ";
            CategoryText.text = "mayhem";
            if (PlayerScript.iceDur / 0.5f < 3 || (PlayerScript.cloneDuration - 4.5f) / 0.5f < 3f)
            {
                Line11Text.color = Color.red;
                Line11Text.text = "Needed:";
                Line22Text.color = redish;
                Line22Text.text = "Next:";
                Line1Text.text = "emp 3,salvo time 3";
                // A locked Mega shows the next value as (chargedBlast + 0.1) × 100 percent, so 0.4
                // gives 50%.
                Line2Text.text = ((PlayerScript.chargedBlast + 0.1f) * 100).ToString("F0") + "% of energy blast dmg";
            }
            else
            {
                Line11Text.color = cyanish;
                Line22Text.color = redish;
                Line11Text.text = "Current";
                Line22Text.text = "Next:";
                // Level 0 shows the fixed texts 0% and 50%. Above it, chargedBlast × 100 is shown
                // now and after +0.1, so 0.6 gives 60.0% and 70.0%.
                if ((PlayerScript.chargedBlast - 0.4f) * 10f > 0)
                {
                    Line1Text.text = ((PlayerScript.chargedBlast) * 100).ToString("F1") + "% of blast dmg";
                    Line2Text.text = ((PlayerScript.chargedBlast + 0.1f) * 100).ToString("F1") + "% of blast dmg";
                }
                else
                {
                    Line1Text.text = "0% of blast dmg";
                    Line2Text.text = "50% of blast dmg"; 
                }
            }
        }

        if (text == "Speed")
        {
            UpgradeIcon.renderer.sharedMaterial = iconMoney;
            // Speed shows fireRate now and after +0.2, with one decimal.
            if (PlayerScript.money < 500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f))
            {
                costText.color = Color.red;
            }
            else
            {
                costText.color = Color.green;
            }
            costText.text = (500 + 200 * (int)((PlayerScript.fireRate - 2) / 0.2f + 0.5f)).ToString("F0");
            DescriptionText.text = "Increases fire rate";
            CategoryText.text = "Speed";
            Line11Text.color = cyanish;
            Line22Text.color = redish;
            Line11Text.text = "Current:";
            Line22Text.text = "Next:";
            Line1Text.text = PlayerScript.fireRate.ToString("F1") + " bullets per second";
            Line2Text.text = (PlayerScript.fireRate + 0.2f).ToString("F1") + " bullets per second";
        }

        if (text == "Stun")
        {
            UpgradeIcon.renderer.sharedMaterial = iconMoney;
            if ((int)PlayerScript.stunChance < 99)
            {
                // Red when money is short or the Damage level is still below 3.
                if (PlayerScript.money < 500 + 300 * (int)PlayerScript.stunChance || (PlayerScript.playerDamage - 18) / 4 < 3)
                {
                    costText.color = Color.red;
                }
                else
                {
                    costText.color = Color.green;
                }
                costText.text = (500 + 300 * (int)PlayerScript.stunChance).ToString("F0");
            }
            else
            {
                costText.text = "MAX";
            }
            DescriptionText.text = "Chance to stun enemy";
            CategoryText.text = "Shock";
            // A locked Stun lists intense shooter 3 as the requirement and still previews the next
            // chance.
            if ((PlayerScript.playerDamage - 18) / 4 < 3)
            {
                Line11Text.color = Color.red;
                Line11Text.text = "Needed:";
                Line22Text.color = redish;
                Line22Text.text = "Next:";
                Line1Text.text = "intense shooter 3";
                Line2Text.text = PlayerScript.stunChance + 1f + "% to stun enemy";
            }
            else
            {
                Line11Text.color = cyanish;
                Line22Text.color = redish;
                Line11Text.text = "Current:";
                Line1Text.text = PlayerScript.stunChance.ToString("F0") + "% to stun enemy";
                if ((int)PlayerScript.stunChance < 99)
                {
                    Line22Text.text = "Next:";
                    Line2Text.text = (PlayerScript.stunChance + 1).ToString("F0") + "% to stun enemy";
                }
                else
                {
                    Line22Text.text = "MAX";
                    Line2Text.text = string.Empty;
                }

            }
        }
    }
}
