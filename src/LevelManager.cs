/*
 * Runs one play session in a scene. It sets up the backdrop and the on-screen readouts, drives
 * enemy waves, plays the scripted tutorial, and ends the session with a game-over or a
 * level-passed sequence that saves progress and loads the next scene. Update is the hub: each
 * frame it refreshes the health and energy bars, starts GameOver once life reaches zero, and, when
 * the field is empty and no spawner is running, advances wave and starts Spawn or LevelPassed. The
 * Spawning and cudoneko flags pass control between Update and the spawner coroutines, which reset
 * both when done. In the tutorial, Spawn and Tutorial run side by side and coordinate through
 * stopSpawning, startSpawning, numberOfEnemys and the flags set by the Activated methods.
 */
using Extensions;
using UnityEngine;
using System.Collections;

/// <summary>
/// One MonoBehaviour holds every stage of a session. Unity calls Awake, Start and Update on it, and
/// its coroutines are started either by name or by reference from its own methods, so renaming a
/// coroutine also means updating the string passed to StartCoroutine or Invoke.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Current level number. It is static, so it keeps its value when a new scene loads. It picks
    /// the backdrop in Awake, the wave count in Start and every enemy count in Spawn. A value of
    /// zero or below sends Spawn into its tutorial branch. LevelPassed reloads it from saved
    /// preferences after the story scene.
    /// </summary>
    public static int Level = 1;
    /// <summary>
    /// Set on the first frame on which life is zero or below, so Update starts GameOver only once
    /// even though its life check repeats every frame after death.
    /// </summary>
    private bool gameoverBool = false;
    public static bool inUse = false;
    /// <summary>
    /// Counts game overs since the last passed level: GameOver adds one and LevelPassed resets it
    /// to zero.
    /// </summary>
    public static int repeat =0 ;
    /// <summary>
    /// While this is true, the wave-1 tutorial loop in Spawn keeps sending swarmers. Tutorial sets
    /// it to false near its end to stop that loop, so it must start out true.
    /// </summary>
    private bool stopSpawning = true;
    /// <summary>
    /// Gate that lets Update start the next wave. Update clears it as soon as a wave begins, so the
    /// empty-field check does not fire again on the following frames. Each spawner coroutine sets
    /// it back to true after its last enemy is placed. On the path that passes the level it stays
    /// false, so LevelPassed is started once.
    /// </summary>
    private bool cudoneko = true;
    /// <summary>
    /// Once Tutorial sets this, the wave-1 tutorial loop in Spawn also launches charger groups, at
    /// most one group every three seconds.
    /// </summary>
    private bool startSpawning;
    public static bool inUse2 = false;
    /// <summary>
    /// Live enemy count read by Update and Tutorial. Zero or below counts as a cleared field. Start
    /// resets it to zero, so the first Update after Start finds the field empty and starts wave 1.
    /// </summary>
    public int numberOfEnemys;
    /// <summary>
    /// One-based wave number within the level. Update increments it just before starting Spawn, so
    /// the first wave that Spawn sees is 1. In the story scene, Start sets it to 1 directly.
    /// </summary>
    public int wave;
    public GameObject emiiter;
    public GameObject emiiter2;
    /// <summary>
    /// Flips after each particle that Trail emits, so successive swarmers alternate between the two
    /// trail emitters.
    /// </summary>
    private bool swithc = false;
    private ParticleSystem TrailEmmiter1;
    private ParticleSystem TrailEmmiter2;
    /// <summary>
    /// Energy reward for clearing a stage, set in Start as 100 plus 5 per level. For example, level
    /// 10 gives 150.
    /// </summary>
    public static int clearStageEnergyBonus;
    public GameObject SpawningPoints;
    public GameObject path1;
    public GameObject path2;
    public GameObject path3;
    public GameObject path4;
    /// <summary>
    /// Health left, as a percentage of the maximum, when a campaign level is passed. Update writes
    /// it just before starting LevelPassed.
    /// </summary>
    public static float remHealth;
    /// <summary>
    /// Reset to zero in Start.
    /// </summary>
    public static int maxEnemys = 0;
    public GameObject Swarmers;
    public GameObject Copters;
    public GameObject ProBombers;
    public GameObject Direktor;
    public GameObject Dopler;
    public GameObject SwarmersHard;
    public GameObject CoptersHard;
    public GameObject ProBombersHard;
    public GameObject DirektorHard;
    public GameObject DoplerHard;
    public GameObject gameOveerExpl;
    public GameObject EndExplos;
    public GameObject Mothership;
    public GameObject MothershipHard;
    public GameObject Dirigible;
    public GameObject DirigibleHard;
    public GUISkin ds;
    public GUISkin ds2;
    private GUIStyle d;
    public GameObject Text;
    private TextMesh pointstxt;
    private TextMesh healttxt;
    private TextMesh manatxt;
    private TextMesh energytxt;
    /// <summary>
    /// True while a spawner coroutine is placing enemies. Update will not begin the next wave while
    /// it is set, even if the field is briefly empty between groups of the same wave.
    /// </summary>
    private bool Spawning;
    private PlayerScript plscript;
    /// <summary>
    /// Enemy paths indexed by spawning point. Entries 0 to 3 go with the four spawning points used
    /// as they are, and entries 4 to 7 go with their mirrored positions, so Spawn needs eight
    /// entries here.
    /// </summary>
    public GameObject[] paths;
    /// <summary>
    /// Transforms whose x scale Update sets every frame to the health fraction and the energy
    /// fraction.
    /// </summary>
    private Transform HPbar;
    private Transform Manabar;
    private GUITexture plus;
    private bool isplayingLowHP;
    /// <summary>
    /// Number of waves in a campaign level: 3 by default, 4 from level 5, and 5 from level 20. In
    /// survival, Update overwrites it with the current wave.
    /// </summary>
    private int waveNum;
	/// <summary>
	/// While this is true, Update slides the pause menu into view. Start clears it on scene load,
	/// because a static field would otherwise carry a true value over from the previous scene.
	/// </summary>
	public static bool paused;
    /// <summary>
    /// Material whose texture offset ChargerJetAnim animates. Because it is a material asset, the
    /// offset change shows on every renderer that uses it.
    /// </summary>
    public Material chargerJet;
    /// <summary>
    /// Looked up only in the story scene. Tutorial moves these hands next to the power icons and
    /// loops their hint animations.
    /// </summary>
    private GameObject TutorialHand1;
    private GameObject TutorialHand2;
    private float timescal;
    private GameObject pausedMenu;
    public GameObject pivot;
    private Joystick joystickNov;
    private GameObject RedScreen;
    private GameObject LowHealthSound;
    private GameObject GameOverSound;
    private GameObject EndLevelSound;
    private GameObject FireImg;
    private GameObject SuperPowerNotifier;
    private GameObject CloneImg;
    private GameObject MegaImg;
    /// <summary>
    /// Set by ActivatedTurret, ActivatedBlastOn and ActivatedSuper. Tutorial polls them to learn
    /// that the player has used each power before it moves on.
    /// </summary>
    private bool SalvoOn;
    private bool BlastOn;
    /// <summary>
    /// Raised while Tutorial waits for the player to fire Mayhem, and lowered once it has been
    /// used.
    /// </summary>
    public static bool ReadySuperWeapon;
    private bool SuperPOn;
    /// <summary>
    /// Places readout anchors and power icons at fixed fractions of the screen, then picks the
    /// backdrop for the level. ScreenToWorldPoint takes pixel x and y plus a distance from the
    /// camera as z. On a 1280 by 720 screen, AnotherHolder goes to pixel (128, 669.6), one unit in
    /// front of the camera, so the layout follows any screen size. This runs before Start, which
    /// relies on FireImg, CloneImg and MegaImg already being found here.
    /// </summary>
    private void Awake()
    {
        // The story scene hides the pause button and turns off its collider, so the scripted
        // tutorial cannot be paused through it.
        if (Application.loadedLevelName == "StoryScene")
        {
            GameObject.Find("ButtonPause").collider.enabled = false;
            GameObject.Find("ButtonPause").renderer.enabled = false;
        }
        GameObject.Find("AnotherHolder").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.1f, Screen.height * 0.93f, 1));
        GameObject.Find("ComboHolder").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.9f, Screen.height * 0.89f, 3));
        CloneImg =  GameObject.Find("CloneImg");
        FireImg =  GameObject.Find ("FireImg");
        MegaImg =  GameObject.Find ("MegaImg");
        // The three power icons go to fixed screen spots, all three units from the camera: fire at
        // 7% across and 25% up, clone at 16% across and 10% up, Mayhem at 90% across and 10% up.
        // Tutorial later places the hands next to these spots.
        FireImg.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.07f,Screen.height*0.25f,3));
        CloneImg.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*.16f,Screen.height*0.1f,3));
        MegaImg.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*.9f,Screen.height*0.1f,3));
        // The sound objects are cached once because GameOver, LevelPassed and Update play and stop
        // them repeatedly.
        LowHealthSound = GameObject.Find("LowHealthSound");
        GameOverSound = GameObject.Find("GameOverSound");
        EndLevelSound = GameObject.Find("EndLevelSound");
        // Caps rendering at 35 frames per second. Start sets the same cap again.
        Application.targetFrameRate = 35;

        // Above level 20 the scene switches to the space look: star and atmosphere particles run,
        // planet1 replaces planet0 and its background, the fog belt is hidden, and the sky takes
        // the space1 texture from Resources.
        if (Level > 20)
        {
            GameObject.Find("stars").particleSystem.Play();
            GameObject.Find("AtmoSpace").particleSystem.Play();
            GameObject.Find("planet0").renderer.enabled = false;
            GameObject.Find("planetBGD").renderer.enabled = false;
            GameObject.Find("planet1").renderer.enabled = true;           
            GameObject.Find("fogBelt").renderer.enabled = false;
            // Resources.Load returns null when the asset is missing, and the "as Texture" cast
            // also yields null for a non-texture asset, so either case leaves the sky material
            // without a texture.
            GameObject.Find("space").renderer.material.mainTexture = Resources.Load("space1") as Texture;
        }
        else
        {
            // Levels up to 20 use the planet look: fog belt, asteroid particles and their
            // animation, planet0 with its background, and the space texture. The god-ray and
            // atmosphere effects are stopped only outside the story scene, so there they stay as
            // the scene set them.
            GameObject.Find("fogBelt").renderer.enabled = true;
            if (Application.loadedLevelName != "StoryScene")
            {
                 GameObject.Find("godRays").particleSystem.Stop();
            }
            GameObject.Find("stars").particleSystem.Play();
            if (Application.loadedLevelName != "StoryScene")
            {
                GameObject.Find("AtmoSpace").particleSystem.Stop();
            }
            GameObject.Find("planetAsteroidParticle").particleSystem.Play();
            GameObject.Find("planetAsteroidParticle").animation.Play();
            GameObject.Find("planet0").renderer.enabled = true;
            GameObject.Find("planet1").renderer.enabled = false;
            GameObject.Find("planetBGD").renderer.enabled = true;
            GameObject.Find("space").renderer.material.mainTexture = Resources.Load("space") as Texture;
        }
    }

    /// <summary>
    /// Caches scene objects, sets the level's wave count and, in the story scene, starts the
    /// tutorial. It runs after every Awake in the scene, so the icons that Awake found are
    /// available for the collider changes below.
    /// </summary>
    private void Start()
    {
        // In the story scene the fire and clone icons start without colliders, so they cannot be
        // tapped until Tutorial enables them one at a time.
        if (Application.loadedLevelName == "StoryScene")
        {
            FireImg.collider.enabled = false;
            CloneImg.collider.enabled = false;
            TutorialHand1 = GameObject.Find("TutorialHand");
            TutorialHand2 = GameObject.Find("TutorialHand2");
        }
        maxEnemys = 0;
        // Each low-health edge overlay is centred on one screen edge (bottom middle, top middle,
        // right middle, left middle), one unit from the camera.
        GameObject.Find("LowHealthHorizontalDown").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 1));
        GameObject.Find("LowHealthHorizontalTop").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height, 1));
        GameObject.Find("LowHealthVerticalRight").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.5f, 1));
        GameObject.Find("LowHealthVerticalLeft").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * 0.5f, 1));
        RedScreen = GameObject.Find("RedScreen");
        Application.targetFrameRate = 35;
        // Trail emits through these two particle systems, taken from the assigned emitter objects.
        TrailEmmiter1 = emiiter.transform.particleSystem;
        TrailEmmiter2 = emiiter2.transform.particleSystem;
        pivot = GameObject.Find("pivot");
        clearStageEnergyBonus = 100 + Level * 5;
        cudoneko = true;
        // The pause menu is cached because Update moves it on every paused frame.
        pausedMenu = GameObject.Find("PauseMenu");
        Manabar = GameObject.Find("EnergyHolder").transform;
        HPbar = GameObject.Find("HPHolder").transform;
        // Text must have children named HealthText and ManaText. Update rewrites their TextMeshes
        // every frame.
        healttxt = Text.transform.FindChild("HealthText").gameObject.GetComponent<TextMesh>();
        manatxt = Text.transform.FindChild("ManaText").gameObject.GetComponent<TextMesh>();
        numberOfEnemys = 0;
        wave = 0;
        // plscript is the only source of life and mana for Update and GameOver, so the pivot
        // object has to keep existing for as long as Update runs.
        plscript = GameObject.Find("pivot").GetComponent<PlayerScript>();
        SpawningPoints = GameObject.Find("SpawningPoints");
        paused = false;
        // Worked example: level 3 gets 3 waves, level 12 gets 4, and level 25 gets 5.
        waveNum = 3;
        if (Level >= 5)
        {
            waveNum = 4;
        }
        if (Level >= 20)
        {
            waveNum=5;
        }
        // Update skips its wave logic in the story scene, so Start begins wave 1 itself and marks
        // the super power as active before the tutorial runs.
        if (Application.loadedLevelName == "StoryScene")
        {
            PlayerScript.ActiveSupperPower = true;
            wave = 1;
            StartCoroutine("Spawn");
        }
    }

    /// <summary>
    /// Records that the turret power was used and clears PlayerScript.DontMove and
    /// ActiveSupperPower. Tutorial waits on SalvoOn before it moves past the salvo step.
    /// </summary>
    public void ActivatedTurret()
    {
        SalvoOn = true;
        PlayerScript.DontMove = false;
        PlayerScript.ActiveSupperPower = false;
    }
    /// <summary>
    /// Same pattern for the energy blast. Tutorial waits on BlastOn before leaving the blast step,
    /// with the game frozen meanwhile.
    /// </summary>
    public void ActivatedBlastOn()
    {
        BlastOn = true;
        PlayerScript.DontMove = false;
        PlayerScript.ActiveSupperPower = false;
    }

    /// <summary>
    /// Same pattern for Mayhem. Tutorial waits on SuperPOn and then restarts time.
    /// </summary>
    public void ActivatedSuper()
    {
        SuperPOn = true;
        PlayerScript.ActiveSupperPower = false;
        PlayerScript.DontMove = false;
    }

    /// <summary>
    /// Scripted tutorial. Each step writes a message, plays TutorailAnim on the panel and waits
    /// until the animation callback sets helpBool. It then waits a fixed real time or for a tap,
    /// and plays the panel in reverse. Steps that teach a power freeze the game with Time.timeScale
    /// = 0 and wait until the matching Activated method raises its flag. Waits use DateTime.Now
    /// rather than WaitForSeconds, because WaitForSeconds counts scaled time and would never finish
    /// while the time scale is zero.
    /// </summary>
    IEnumerator Tutorial(int switchVal)
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("ButtonPause").collider.enabled = false;
        GameObject.Find("ButtonPause").renderer.enabled = false;
        FireImg.collider.enabled = false;
        CloneImg.collider.enabled = false;
        PlayerScript.ActiveSupperPower = false;
        // Shared by every callback below. Each wait loop resets it to false afterwards, so the
        // next step starts with a clear flag.
        bool helpBool=false;
        // Freezes gameplay while the first message shows. Coroutines that yield null keep running
        // every frame at time scale zero, which is what keeps this sequence moving.
        Time.timeScale = 0;
        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Ten-hut soldier! What you\nlearn today may very well\nsave your hide on the field\nof battle!";
        // The callback form of Play is started as a coroutine of its own. This coroutine only
        // waits, polling helpBool once per frame until the callback has set it.
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false,(bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        // Sets the ice damage value used during the tutorial. LevelPassed loads the saved IceDmg
        // back at the end of the story scene.
        PlayerScript.iceDmg=100;
        // Keeps the message up for at least one second of real time before a tap can dismiss it.
        System.DateTime timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Continues on a fresh press of the first mouse button or a touch, or on the controller
        // cursor's simulated click. Both inputs are true only on the frame of the press.
        while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown)
        {
            yield return null;
        }
        Debug.Log(1);
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        // Time resumes for the shooting lesson, so the player can try firing while the hint is on
        // screen.
        Time.timeScale = 1;
        yield return new WaitForSeconds(0.1f);
        // The instruction depends on whether a controller is connected: touch and slide without
        // one, hold button A with one.
        if (!Moga_Input.isConnected)
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Touch the screen to shoot. \nSlide to fire continuously.";
        }
        else
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Hold button \"A\" to shoot.";
        }
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        // The hand animation runs alongside the panel. Its callback does nothing, so the loops
        // that follow restart it whenever it stops, to keep it repeating.
        StartCoroutine(TutorialHand1.animation.Play("HandTutorail1",false, (bool funk) => {  }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail1"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail1",false, (bool funk) => { }));
            }
        }
        helpBool = false;
        // Enemies are already coming from the wave-1 loop in Spawn, so this message appears while
        // they keep arriving.
        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Enemys incoming!\nDestroy them all!";
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        PlayerScript.ActiveSupperPower = false;
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {            
            yield return null;
        }
        helpBool = false;
        Time.timeScale = 1;
        // Ten seconds of real time, with the game running, before the blast step.
        timeToShowNextElement = System.DateTime.Now.AddSeconds(10f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // SendMessage calls ActivateBlast on the SuperWeapons object, and SpawnMore(1) sends a
        // charger cluster from the right for the blast to hit.
        GameObject.Find("SuperWeapon").GetComponent<SuperWeapons>().SendMessage("ActivateBlast");
        if (Application.loadedLevelName == "StoryScene")
        {
            StartCoroutine(SpawnMore(1));
        }
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Freezes the game with the cluster on screen and enables only the fire icon's collider,
        // so the blast is the only power that can be triggered in this step.
        Time.timeScale = 0;
        FireImg.collider.enabled = true;
        CloneImg.collider.enabled = false;
        if (!Moga_Input.isConnected)
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Large cluster of enemies \nin sight,use \"Energy Blast\" \nto obliterate them!";
        }
        else
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Large cluster of enemies \nin sight,use \"Energy Blast\" \n \"Button B\"to obliterate \nthem!";
        }
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        // Turns the player pivot to -90 degrees about z before showing the hint.
        GameObject.Find("pivot").transform.eulerAngles = new Vector3(0, 0, -90);
        // Places the hand just below the fire icon: 7% across and 21% up, one unit from the
        // camera.
        TutorialHand1.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.07f, Screen.height * 0.21f, 1));
        GameObject.Find("pivot").transform.eulerAngles = new Vector3(0, 0, -90);
        StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail42"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
            }
        }

        // Waits, with time still frozen, until ActivatedBlastOn sets BlastOn. There is no time
        // limit, so the tutorial stays here until the blast is used, and the hand keeps looping
        // meanwhile.
        while (!BlastOn)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail42"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail42", false, (bool funk) => { }));
            }
        }
        TutorialHand1.animation.Stop();
        // Moves the hand to (0, 50, 0), away from its spot by the icons.
        TutorialHand1.transform.position = Vector3.up*50;
        FireImg.collider.enabled = false;
        PlayerScript.ActiveSupperPower=false;
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        // Unfreezes the game at once while the panel reverses. This step does not wait for the
        // reverse callback; the two-second wait below covers it, and helpBool is cleared
        // afterwards.
        Time.timeScale = 1;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        helpBool = false;
        // Salvo step, same pattern as the blast: enable the turret, send SpawnMore(2) from both
        // flanks, set the clone damage value, and freeze after two seconds of real time.
        GameObject.Find("SuperWeapon").GetComponent<SuperWeapons>().SendMessage("ActivateSalvo");
        StartCoroutine(SpawnMore(2));
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2f);
        PlayerScript.cloneDmg = 120;
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Freezes again with the salvo cluster closing in. The fire icon is disabled and the clone
        // icon enabled, so only the turret can be chosen.
        Time.timeScale = 0;
        FireImg.collider.enabled = false;
        CloneImg.collider.enabled = true;
        if (!Moga_Input.isConnected)
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "They are trying to \nsurround you! Let's even \nthe odds with \"Salvo\" \nbackup turret.";
        }
        else
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "They are trying to \nsurround you! Let's even \nthe odds with \"Salvo\" \n \"Button X\"backup turret.";
        }
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        // The second hand is placed below the clone icon, 16% across and 5% up the screen.
        TutorialHand2.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * .16f, Screen.height * .05f, 1));
        StartCoroutine(TutorialHand2.animation.Play("HandTutorail3",false, (bool funk) => { }));
        while (!helpBool)
        {
            yield return null;
            if(!TutorialHand2.animation.IsPlaying("HandTutorail3"))
            {
                StartCoroutine(TutorialHand2.animation.Play("HandTutorail3",false, (bool funk) => { }));
            }
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
            if(!TutorialHand2.animation.IsPlaying("HandTutorail3"))
            {
                StartCoroutine(TutorialHand2.animation.Play("HandTutorail3",false, (bool funk) => { }));
            }
        }
        PlayerScript.ActiveSupperPower = false;
        // Blocks until ActivatedTurret sets SalvoOn, restarting the hand animation whenever it
        // stops.
        while (!SalvoOn)
        {
            yield return null;
            if(!TutorialHand2.animation.IsPlaying("HandTutorail3"))
            {
                StartCoroutine(TutorialHand2.animation.Play("HandTutorail3",false, (bool funk) => { }));
            }
        }
        PlayerScript.ActiveSupperPower = false;
        TutorialHand2.animation.Stop();
        TutorialHand2.transform.position = Vector3.up*50;
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        // The game resumes, and both icons stay locked for five seconds of real time before the
        // Mayhem step.
        Time.timeScale = 1;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(5f);
        CloneImg.collider.enabled = false;
        FireImg.collider.enabled = false;
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Third power: ActiveSuper is sent and SpawnMore(3) surrounds the player. After 1.4
        // seconds of real time the game freezes.
        GameObject.Find("SuperWeapon").GetComponent<SuperWeapons>().SendMessage("ActiveSuper");
        StartCoroutine(SpawnMore(3));
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1.4f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        Time.timeScale = 0;
        // ReadySuperWeapon and the Mayhem icon's collider are raised together, so Mayhem can be
        // triggered while time is frozen.
        ReadySuperWeapon = true;
        MegaImg.collider.enabled = true;
        if (!Moga_Input.isConnected)
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Huge wave of enemies\nincoming! Wipe them out with\n\"Mayhem\"!";
        }
        else
        {
            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Huge wave of enemies\nincoming! Wipe them out with\n\"Mayhem\" \"Button Y\"!";
        }
        TutorialHand1.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * .9f, Screen.height * .05f, 1));
        StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail42"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
            }
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail42"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
            }
        }

        // Waits for ActivatedSuper to set SuperPOn. Time restarts and ReadySuperWeapon drops as
        // soon as it has fired, so the effect plays out during the 4.5-second real-time wait
        // below.
        while (!SuperPOn)
        {
            yield return null;
            if (!TutorialHand1.animation.IsPlaying("HandTutorail42"))
            {
                StartCoroutine(TutorialHand1.animation.Play("HandTutorail42",false, (bool funk) => { }));
            }
        }
        Time.timeScale = 1;
        ReadySuperWeapon = false;
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        // Both hands are stopped and moved away, because the last two power steps used different
        // hand objects.
        TutorialHand1.animation.Stop();
        TutorialHand2.animation.Stop();
        TutorialHand1.transform.position = Vector3.up * 50;
        TutorialHand2.transform.position = Vector3.up * 50;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(4.5);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        
        Time.timeScale = 1;
        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Wooohooo! Now those were\nsome fireworks!\nGood job! ";
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(3f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // After the closing praise, all three icons accept touches again for the free-play part.
        FireImg.collider.enabled = true;
        CloneImg.collider.enabled = true;
        MegaImg.collider.enabled = true;
        PlayerScript.ActiveSupperPower = false;
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2f);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        helpBool = false;
        Time.timeScale = 1;
        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Now, let's see what\nhave you learned today.\nGive them Hell!";
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        // Lets the wave-1 loop in Spawn add charger groups alongside its swarmers.
        startSpawning = true;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(4);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        StartCoroutine(GameObject.Find("Tutorail").animation.Reverse("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(4);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        Time.timeScale = 1;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Ends the swarmer loop in Spawn. The tutorial then waits, with the game running, until
        // numberOfEnemys is zero or below.
        stopSpawning = false;        
        while (numberOfEnemys > 0)
        {
               yield return null;
        }
        // A two-second real-time pause after the field clears, before the closing message.
        timeToShowNextElement = System.DateTime.Now.AddSeconds(2);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        Time.timeScale = 1;
        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Well done! You're ready for \nduty. Your first assignment \nis on planetoid x5-9z6lt5 \nin Delta Quadrant. Make \nyour homeworld proud!";
        StartCoroutine(GameObject.Find("Tutorail").animation.Play("TutorailAnim",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        startSpawning = true;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Waits for a tap or a controller click, then hands over to LevelPassed. In the story
        // scene, LevelPassed restores the saved upgrades and loads the loading scene.
        while (!Input.GetMouseButtonDown(0) && !MogaCursorScript.simulateMouseButtonDown)
        {
            yield return null;
        }
        Time.timeScale = 1;
        FireImg.collider.enabled = false;
        CloneImg.collider.enabled = false;
        StartCoroutine("LevelPassed");
    }

    /// <summary>
    /// Scrolls the chargerJet texture sideways every 0.03 seconds, bouncing between the ends. The
    /// offset climbs in steps of 0.2 up to about 0.8, then the step reverses and it falls back
    /// toward 0, then climbs again. At each bounce, step is put back one step inside the range, so
    /// offsets above 0.8 or below 0 are not applied. It loops until the coroutine is stopped.
    /// </summary>
    IEnumerator ChargerJetAnim()
    {
        float step = 0;
        float step2 = 0.2f;
        // The first offset is applied 0.2 seconds after the coroutine starts.
        yield return new WaitForSeconds(0.2f);
        while (true)
        {
            
            chargerJet.mainTextureOffset = Vector2.right * step;
            step += step2;
            if (step > 0.8f)
            {
                step = 0.6f;
                step2 = -step2;
            }
            if (step < 0f)
            {
                step = 0.2f;
                step2 = -step2;
            }
            yield return new WaitForSeconds(0.03f);
        }
    }

    /// <summary>
    /// End-of-life sequence, started once by Update. It silences the low-health sound, locks player
    /// input, plays explosions, the camera's GameOver clip and a music fade, moves the player and
    /// planet objects far away, plays the game-over clips, freezes time, and waits for a tap to
    /// save achievements and load the next scene.
    /// </summary>
    IEnumerator GameOver()
    {
        // Counts this failure. LevelPassed resets the count.
        repeat ++;
        bool helpBool=false;
        // The low-health alarm is stopped here because Update stops it only while life is above
        // zero, so otherwise it would keep playing through the sequence.
        LowHealthSound.audio.Stop();
        // Sets the PlayerScript flags that mark the game as over and lock movement, and takes the
        // colliders off both power icons.
        plscript.WeaponOn=false;
        PlayerScript.Gameover = true;
        PlayerScript.DontMove=true;
        PlayerScript.ActiveSupperPower = true;
        FireImg.collider.enabled = false;
        CloneImg.collider.enabled =false;
        GameObject nov2;
        // Both explosions are created at the origin and played immediately.
        GameObject nov = Instantiate(gameOveerExpl) as GameObject;
        nov.transform.position = Vector3.zero;
        // Sound effects play only while the sound setting is on.
        if(BeginScript.soundOn)
        GameOverSound.audio.Play();
        nov.transform.particleSystem.Play();
        yield return new WaitForSeconds(0.5f);
        // Fades the three music tracks in parallel with the rest of this sequence.
        StartCoroutine("FadeInOut");
        Camera.main.animation.Play("GameOver");
        Handheld.Vibrate();
        yield return new WaitForSeconds(1.0f);
        nov2 = Instantiate(EndExplos) as GameObject;
        nov2.transform.position = Vector3.zero;
        nov2.transform.particleSystem.Play();
        // The player pivot and planet objects are moved 300 units away rather than destroyed.
        // Update keeps reading plscript, which lives on the pivot, every frame, so that component
        // has to stay alive.
        GameObject.Find("pivot").transform.position = Vector3.one*300;
        GameObject.Find("planet0").transform.position = Vector3.forward*300;
        GameObject.Find("energyGenerator1").transform.position = Vector3.forward*300;
        GameObject.Find("energyGenerator2").transform.position = Vector3.forward*300;
        GameObject.Find("energyGenerator3").transform.position = Vector3.forward*300;
        GameObject.Find("energyGenerator4").transform.position = Vector3.forward*300;
        GameObject.Find("energyGenerator5").transform.position = Vector3.forward*300;
        GameObject.Find("PlanetShield").transform.position = Vector3.forward*300;
        GameObject.Find("generator").transform.position = Vector3.forward*300;
        // Real-time waits are used from here on, because the time scale is set to zero a few steps
        // later and the sequence must keep running after that.
        System.DateTime timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        // Waits for this clip's callback, then half a second of real time, before playing
        // GAmeoverr.
        StartCoroutine(GameObject.Find("GameOver").animation.Play("GAmeoverrStart",false, (bool what) => { helpBool = true; }));
        while (!helpBool)
        {
            yield return null;
        }
        helpBool = false;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(0.5);
        while (System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }
        StartCoroutine(GameObject.Find("GameOver").animation.Play("GAmeoverr",false, (bool what) => { helpBool = true; }));
        // Freezes gameplay while the game-over screen shows. The polling below still runs every
        // frame.
        Time.timeScale=0;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
        while(System.DateTime.Now < timeToShowNextElement)
        {
            yield return null;
        }

         // Polls for a tap every frame; the tiny real-time wait before each check yields at least
         // once. The loop has no exit of its own and runs until the loaded scene replaces this
         // object.
         while(true)
         {   
            timeToShowNextElement = System.DateTime.Now.AddSeconds(0.0001f);
             while(System.DateTime.Now < timeToShowNextElement)
             {
                yield return null;
             }
             if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown) 
             {
                string achev=string.Empty;
                // Joins the achievement values into one string with "|" between them. The loop
                // writes elements 0 to Length-2, each followed by a separator, and element 7 is
                // appended last, so an eight-entry array gives a0|a1|...|a7. The layout expects
                // exactly eight entries.
                for(int i=0;i<BeginScript.achievements.Length-1;i++)
                {
                    achev+=BeginScript.achievements[i].ToString()+"|";
                }
                achev+=BeginScript.achievements[7].ToString();
                PlayerPrefs.SetString("achievements", achev);
                // Campaign runs go to FirstWinScene. Survival (Survival == 1) sets
                // BeginScript.Back, restores the time scale and returns to BeginScene. Only the
                // survival path resets Time.timeScale here.
                if(BeginScript.Survival!=1)
                Application.LoadLevelAsync("FirstWinScene"); 
                else
                {
                    BeginScript.Back=true;
                    Time.timeScale=1;
                    Application.LoadLevelAsync("BeginScene"); 
                }
             }
         }
    }

    /// <summary>
    /// Lowers the three music volumes by 0.5 per second of scaled time until MusicBasic reaches
    /// zero; from full volume that takes about two seconds. An audio source's volume stays within 0
    /// to 1, so repeated subtraction lands on exactly zero and ends the loop. Each step waits about
    /// one frame's worth of scaled time.
    /// </summary>
    IEnumerator FadeInOut()
    {
        while(GameObject.Find("MusicBasic").audio.volume!=0)
        {
            GameObject.Find("MusicBasic").audio.volume-=0.5f*Time.deltaTime;
            GameObject.Find("MusicRegular").audio.volume-=0.5f*Time.deltaTime;
            GameObject.Find("MusicBoss").audio.volume-=0.5f*Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// Finishes a level. It resets the failure count, saves achievements, plays the level-complete
    /// notification and sound, fades the music, shows an extra message at level 20, and loads the
    /// next scene. In the story scene it instead rebuilds the player's stats from the save, sets
    /// the Tutorial preference and loads LoadingScene.
    /// </summary>
    IEnumerator LevelPassed()
    {        
        repeat=0;
        // Same achievement join as in GameOver, saved under the "achievements" key as soon as the
        // level is passed.
        string achev=string.Empty;
        for(int i=0;i<BeginScript.achievements.Length-1;i++)
        {
            achev+=BeginScript.achievements[i].ToString()+"|";
        }
        achev+=BeginScript.achievements[7].ToString();
        PlayerPrefs.SetString("achievements", achev);
        if (Application.loadedLevelName != "StoryScene")
        {
            // Plays NotificationAway2 backwards: speed -1 with time set to the clip's length makes
            // it run from its last frame to its first. The object is then moved 50 units along its
            // own y axis.
            GameObject.Find("Notification").animation["NotificationAway2"].speed = -1;
            GameObject.Find("Notification").animation["NotificationAway2"].time = GameObject.Find("Notification").animation["NotificationAway2"].length;
            GameObject.Find("Notification").animation.Play("NotificationAway2");
            GameObject.Find("Notification").transform.Translate(0,50,0);
            // Legacy Animation.Play stops clips on the same layer of the same component. The clips
            // on each rotator are therefore put on different layers, which lets a rotation clip
            // and New Animation 12 play together on each of the three rotators.
            GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].layer = 1;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation 12"].layer = 2;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].layer = 3;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 12"].layer = 4;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 12"].layer = 5;
            // The rotating rings play at half speed and quarter speed.
            GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation["New Animation"].speed = .5f;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation");
            GameObject.Find("Notification").transform.FindChild("New Text").animation.Play();
            GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation["New Animation 1"].speed = .25f;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 1");
            GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation["New Animation 2"].speed = .25f;
            GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 2");
            GameObject.Find("Notification").transform.FindChild("NotificationRotate").animation.Play("New Animation 12");
            GameObject.Find("Notification").transform.FindChild("NotificationRotate2").animation.Play("New Animation 12");
            GameObject.Find("Notification").transform.FindChild("NotificationRotate3").animation.Play("New Animation 12");
        }        
        yield return new WaitForSeconds(0.5f);
        if(BeginScript.soundOn)
        EndLevelSound.audio.Play();
        StartCoroutine("FadeInOut");
        // Level 20 is the last level with the planet backdrop (Awake switches above 20). Here an
        // extra message plays and stays up for two more seconds before the usual wait.
        if(Level==20)
        {
            GameObject.Find("WellDone").GetComponentInChildren<TextMesh>().text="Good job soldier! Delta \nquadrant is safe! Your next \nassignment is on planetoid\nt2-Hl9001 in Sigma Quadrant.\nKeep up the good work!";
            GameObject.Find("WellDone").animation.Play();
            yield return new WaitForSeconds(2f);
            while (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
            {
                yield return null;
            }
        }

        yield return new WaitForSeconds(2f);
        // Outside the story scene, the results scene loads next.
        if (Application.loadedLevelName != "StoryScene")
        {
            Application.LoadLevelAsync("FirstWinScene");
        }
        else
        {
            // Rebuilds every PlayerScript stat from the save slot named by loadedSave, so the
            // values the tutorial changed, such as ice and clone damage, are replaced by the saved
            // ones. The player then gets 300 money and 50 energy points on top of the saved
            // amounts, and the Tutorial preference is set to 1.
            PlayerScript.Reset();
            PlayerPrefs.SetInt("Tutorial", 1);
            PlayerScript.ScatterLevel = PlayerPrefs.GetInt(PlayerScript.loadedSave + "ScaterLevel");
            PlayerScript.playerDamage = PlayerPrefs.GetInt(PlayerScript.loadedSave + "PlayerDamage");
            PlayerScript.gunNumber = PlayerPrefs.GetInt(PlayerScript.loadedSave + "NumberofGuns");
            PlayerScript.fireRate = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "BulletSpeed");
            PlayerScript.playerSpeed = PlayerPrefs.GetInt(PlayerScript.loadedSave + "PlayerSpeed");
            PlayerScript.iceDmg = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "IceDmg");
            PlayerScript.iceDur = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "IceDur");
            PlayerScript.chargedBlast = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "ChargedBlast");
            PlayerScript.cloneDmg = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "CloneDmg");
            PlayerScript.cloneDuration = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "CloneDur");
            PlayerScript.criticalChance = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "Critical");
            PlayerScript.stunChance = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "Stun");
            PlayerScript.MaxHP = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "MaxHP");
            PlayerScript.MaxMana = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "MaxMana");
            PlayerScript.gainedPoints = 0;
            PlayerScript.money = 0;
            PlayerScript.money = PlayerPrefs.GetInt(PlayerScript.loadedSave + "Money");
            PlayerScript.money += 300;
            PlayerScript.energyPoints = PlayerPrefs.GetInt(PlayerScript.loadedSave + "EnergyPoints") + 50;
            PlayerScript.scaterPercent = PlayerPrefs.GetFloat(PlayerScript.loadedSave + "ScaterPercente");
            Level = PlayerPrefs.GetInt(PlayerScript.loadedSave + "Level");
            PlayerScript.setInvertory(PlayerPrefs.GetString(PlayerScript.loadedSave + "Invertory"));
            PlayerScript.equipped = PlayerPrefs.GetInt(PlayerScript.loadedSave + "Equipped");
            // Writes preferences to storage before the scene change, so the tutorial flag is kept.
            PlayerPrefs.Save();
            Application.LoadLevelAsync("LoadingScene");
        }
    }

    /// <summary>
    /// Per-frame hub. It slides the pause menu, starts GameOver at zero life, switches the
    /// low-health warning around 20 percent, advances waves, and refreshes the health and energy
    /// text and bars. The refresh at the end runs on every frame, including after death.
    /// </summary>
    void Update()
    {
        if (LevelManager.paused)
        {
            // MoveTowards moves at most 1 unit per call and does not use delta time, so the menu
            // still slides while the time scale is zero.
            pausedMenu.transform.position = Vector3.MoveTowards(pausedMenu.transform.position, new Vector3(0, -0.5f, -4.4f), 1);
        }
        // Life at or below zero takes priority, so no new wave starts and the low-health branch is
        // skipped once the player is dead.
        if (plscript.GetLife() <= 0)
        {
            if (!gameoverBool)
            {
                gameoverBool = true;
                StartCoroutine("GameOver");
            }
        }
        else
        {
            // Health as a percentage of the maximum, where the maximum is MaxHP plus the equipped
            // item's Health (equipped is -1 when nothing is equipped). Example: life 25 with MaxHP
            // 100 and a +50 item gives 100*25/150 ≈ 16.7, which is under 20, so the warning
            // starts.
            if (100 * plscript.GetLife() / (PlayerScript.MaxHP + (PlayerScript.equipped > -1 ? PlayerScript.Invertory[PlayerScript.equipped].Health : 0)) < 20 )
            {
                // isplayingLowHP makes the sound and animation start once when health drops below
                // 20 percent, instead of restarting them every frame.
                if (!isplayingLowHP)
                {
                    isplayingLowHP = true;
                    if(BeginScript.soundOn)
                    LowHealthSound.audio.Play();
                    GameObject.Find("LowHP").animation.Play();
                }
            }
            else
            {
                // At or above the threshold the warning is cleared every frame: the sound and the
                // LowHP animation stop, and the four edge overlays are hidden.
                if(BeginScript.soundOn)
                LowHealthSound.audio.Stop();
                isplayingLowHP = false;
                GameObject.Find("LowHP").animation.Stop();
                GameObject.Find("LowHealthHorizontalDown").renderer.enabled = false;
                GameObject.Find("LowHealthHorizontalTop").renderer.enabled = false;
                GameObject.Find("LowHealthVerticalLeft").renderer.enabled = false;
                GameObject.Find("LowHealthVerticalRight").renderer.enabled = false;
            }
            // A new wave can start only when no spawner is running, the cudoneko gate is open, and
            // this is not the story scene, whose waves are driven by Start and Tutorial.
            if (!Spawning && this.cudoneko && Application.loadedLevelName != "StoryScene")
            {
                // Field cleared: close the gate and count the next wave before choosing what to
                // do, so this branch runs once per clear.
                if (this.numberOfEnemys <= 0)
                {
                    cudoneko = false;
                    this.wave++;
                    if (BeginScript.Survival != 1)
                    {
                        // Campaign example with waveNum 3: the clears after waves 0, 1 and 2 start
                        // waves 1 to 3. The clear after wave 3 makes wave 4, which is past
                        // waveNum, so the level is passed.
                        if (wave <= waveNum)
                        {
                            if (!Spawning)
                            {
                                Spawning = true;
                                StartCoroutine("Spawn");
                            }
                        }
                        else
                        {
                            // Records the remaining health as a percentage, then adds 100 + 20 ×
                            // Level to the gained energy points (300 at level 10). cudoneko stays
                            // false, so this runs only once.
                            remHealth = 100 * plscript.GetLife() / (PlayerScript.MaxHP + (PlayerScript.equipped > -1 ? PlayerScript.Invertory[PlayerScript.equipped].Health : 0));
                            PlayerScript.gainedenergyPoints += 100 + 20 * Level;
                            StartCoroutine("LevelPassed");
                        }
                    }
                    else
                    {
                        // Survival has no last wave. waveNum follows wave, and Spawn starts on
                        // every clear.
                        waveNum = wave;
                        Spawning = true;
                        StartCoroutine("Spawn");
                    }
                }
            }
            
        }

        // The health text shows current life rounded to a whole number over the maximum including
        // the equipped item, for example 73/150. The energy text shows current mana over MaxMana.
        healttxt.text = plscript.GetLife().ToString("F0")+"/"+(PlayerScript.MaxHP + (PlayerScript.equipped > -1 ? PlayerScript.Invertory[PlayerScript.equipped].Health : 0));
        manatxt.text = plscript.GetMana().ToString("F0")+"/"+PlayerScript.MaxMana;
        // The bar's x scale is the health fraction clamped to 0..1, so extra health or negative
        // life cannot stretch or flip it. The texture scale below uses the same fraction without
        // clamping.
        HPbar.localScale = new Vector3(Mathf.Clamp01(plscript.GetLife() / (PlayerScript.MaxHP + (PlayerScript.equipped > -1 ? PlayerScript.Invertory[PlayerScript.equipped].Health : 0))), 1, 1);
        // sharedMaterial changes the material asset itself, so every renderer that uses that
        // material shows the same scale.
        HPbar.GetChild(0).renderer.sharedMaterial.mainTextureScale = new Vector2(plscript.GetLife() / (PlayerScript.MaxHP + (PlayerScript.equipped > -1 ? PlayerScript.Invertory[PlayerScript.equipped].Health : 0)), 1);
        // The energy bar and its texture use GetMana over MaxMana without clamping.
        Manabar.localScale = new Vector3(plscript.GetMana() / PlayerScript.MaxMana, 1, 1);
        Manabar.GetChild(0).renderer.sharedMaterial.mainTextureScale = new Vector2(plscript.GetMana() / PlayerScript.MaxMana, 1);
    }


    /// <summary>
    /// Sends a fixed charger formation for one tutorial power step. Value 1 is a cluster on the
    /// right for the blast, 2 comes from both flanks for the salvo, and 3 adds chargers above and
    /// below for Mayhem. Every charger gets speed 0.5 and both of its particle systems started. A
    /// further second after the last one, cudoneko is reopened and Spawning cleared. Any other
    /// value spawns nothing and leaves those flags as they were.
    /// </summary>
    IEnumerator SpawnMore(int val)
    {
        if (val==2)
        {
            // Instantiate copies the prefab's transform, so the Direktor prefab is moved to each
            // spot just before it is cloned, and the clone starts there.
            Direktor.transform.position = new Vector3(8, 0, 0);
            GameObject nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, -0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.5f, 0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, 0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            // A 0.001-second wait yields for at least one frame, so the formation appears in small
            // batches over several frames rather than all at once.
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(8.4f, -0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.5f, 1.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, 1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(8.4f, -1.5f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.5f, 1.6f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.4f, 0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8.6f, -0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 0, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8.4f, -0.7f, 0);
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-9, 1.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-9, 1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-9.2f, -2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.1f, -1.5f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-9.2f, -1.62f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.1f, 1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.4f, -2, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8.3f, 2, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 1.9f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-9.2f, -1.62f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-9.7f, 1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            // After one more second, cudoneko and Spawning are reset, the same way the end of
            // Spawn resets them.
            yield return new WaitForSeconds(1f);
            cudoneko = true;
            Spawning = false;

        }
        // Blast cluster: every charger starts on the right side, with x between 7.9 and 9.2, close
        // enough together for one blast.
        if (val==1)
        {
            Direktor.transform.position = new Vector3(8, 0, 0);
            GameObject nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, -0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.5f, 0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, 0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.6f, -0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(9, 0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, -0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, -1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(9, 1f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9.2f, 1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, -1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, 1.6f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, -1.4f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(9, -1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(9, 1f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, -1.7f, 0);
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(8.4f, 1f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, 1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, -1.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.1f, 1.8f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.2f, -2, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(7.9f, -4.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(1f);
            cudoneko = true;
            Spawning = false;
        }
        // Mayhem formation: both flanks as in the salvo, then more chargers placed about 3.6 to 8
        // units above or below the centre line, so the player is surrounded.
        if(val==3)
        {
            Direktor.transform.position = new Vector3(8, 0, 0);
            GameObject nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, -0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            
            Direktor.transform.position = new Vector3(8.5f, 0.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, 0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, -0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(8.5f, 1.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8, 1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.4f, -1.5f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(8.5f, 1.6f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8.4f, 0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.6f, -0.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 0, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8, 0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.4f, -0.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.5f, 1.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8, 1.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-8.4f, -1.5f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.5f, 1.6f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(0, 5, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(0, -5, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(0.3f, 5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-0.3f, -5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(0.3f, 5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-0.3f, -5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(1.2f, 5, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-1.3f, -5.1f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(1.63f, 5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-1.73f, -5.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(2.3f, 5.9f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-2.3f, -6.3f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-2.4f, -7, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-3.3f, 4f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-2f, 7.9f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-2.2f, -4.62f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-2.1f, 6.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-2.4f, -4.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.3f, 4.2f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-8.1f, 3.9f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(0.001f);
            Direktor.transform.position = new Vector3(-4.2f, -3.62f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-6.1f, 7.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-4.2f, -3.62f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            Direktor.transform.position = new Vector3(-7, 7.7f, 0);
            nov = Instantiate(Direktor) as GameObject;
            nov.GetComponent<ChargerScript>().chargerL = true;
            nov.GetComponent<ChargerScript>().Speed = 0.5f;
            nov.transform.FindChild("Particle System").particleSystem.Play();
            nov.transform.FindChild("Particle System2").particleSystem.Play();
            yield return new WaitForSeconds(1f);
            cudoneko = true;
            Spawning = false;
        }
    }

    /// <summary>
    /// Leaves particle trails behind swarmers. It finds every object tagged EnemySwarmer and, for
    /// each one, moves one of two emitters to it and emits a single particle, alternating emitters
    /// through swithc. The tiny waits resume on a later frame, so one swarmer is handled per frame,
    /// and the tag search is repeated after each full pass. It runs until stopped.
    /// </summary>
    IEnumerator Trail()
    {
        while (true)
        {
            GameObject[] ts = GameObject.FindGameObjectsWithTag("EnemySwarmer");
            for (int i = 0; i < ts.Length; i++)
            {
                // swithc picks the emitter. It flips only when a particle is actually emitted, so
                // skipped entries do not break the alternation.
                if (swithc)
                {
                    // A UnityEngine.Object converts to false once the object is destroyed,
                    // which skips swarmers killed since the tag search.
                    if (ts[i])
                    {
                        TrailEmmiter1.transform.position = ts[i].transform.position;
                        TrailEmmiter1.Emit(1);
                        swithc = false;
                        yield return new WaitForSeconds(1e-20f);
                    }
                }
                else
                {
                    if (ts[i])
                    {
                        TrailEmmiter2.transform.position = ts[i].transform.position;
                        TrailEmmiter2.Emit(1);
                        swithc = true;
                        yield return new WaitForSeconds(1e-20f);
                    }
                    
                }
            }
            // Short wait between full passes, after which the tag search runs again to include
            // newly spawned swarmers.
            yield return new WaitForSeconds(1e-10f);
        }
    }

    /// <summary>
    /// Called by name through Invoke from Spawn. Each of these helpers clones one boss on the
    /// vertical axis at x 0: dirigibles at y 7 and doplers at y 8.
    /// </summary>
    void DirigibleSpawn()
    {
        GameObject Direigible2 = Instantiate(Dirigible) as GameObject;
        Direigible2.transform.position = Vector3.up*7;
    }

    /// <summary>
    /// Hard dirigible version, scheduled by Spawn on campaign levels 25, 35, 45 and so on.
    /// </summary>
    void DirigibleSpawnH()
    {
        GameObject Direigible2 = Instantiate(DirigibleHard) as GameObject;
        Direigible2.transform.position = Vector3.up*7;
    }

    /// <summary>
    /// Dopler for the final wave of level 10.
    /// </summary>
    void DoplerSpawn()
    {
        GameObject mot = Instantiate(Dopler) as GameObject;
        mot.transform.position = Vector3.up*8f;
    }

    /// <summary>
    /// Hard dopler for the final wave of levels 30, 50, 70 and so on.
    /// </summary>
    void DoplerSpawnH()
    {
        GameObject mot = Instantiate(DoplerHard) as GameObject;
        mot.transform.position = Vector3.up*8f;
    }

    /// <summary>
    /// Invoked seven seconds into the final wave of every level divisible by 20. Level 20 gets the
    /// normal mothership and the others get the hard one, all at y 7. Extra hard dirigibles join
    /// from level 41 up: i runs 40, 60 and so on while below Level, so level 60 adds one, level 80
    /// adds two, and level 40 adds none.
    /// </summary>
    void MothershipSpawn()
    {
        GameObject mot;
        if (Level == 20)
        {
            mot = Instantiate(Mothership) as GameObject;     
        }
        else
        {
            mot = Instantiate(MothershipHard) as GameObject;
        }
        mot.transform.position = Vector3.up*7;
        for (int i = 40; i < Level;i+=20)
        {
            mot = Instantiate(DirigibleHard) as GameObject;
            mot.transform.position = Vector3.up * 7;
        }
    }

    /// <summary>
    /// Shows the taunt panel. It plays TutorialAnim2 forward from the start, waits six seconds of
    /// scaled time, then plays it backwards by setting speed to -1 and starting at the clip's end.
    /// Spawn writes the text before starting it.
    /// </summary>
    IEnumerator DialogMenu()
    {
        GameObject.Find("Tutorail").animation["TutorialAnim2"].speed = 1;
        GameObject.Find("Tutorail").animation["TutorialAnim2"].time = 0;
        GameObject.Find("Tutorail").animation.Play("TutorialAnim2");
        yield return new WaitForSeconds(6.0f);
        GameObject.Find("Tutorail").animation["TutorialAnim2"].speed = -1;
        GameObject.Find("Tutorail").animation["TutorialAnim2"].time = GameObject.Find("Tutorail").animation["TutorialAnim2"].length;
        GameObject.Find("Tutorail").animation.Play("TutorialAnim2");
    }

    /// <summary>
    /// Spawns one wave. For Level above zero it shows the level and wave banners, schedules any
    /// boss, then runs a pass loop that releases swarmers, bombers, copters and charger groups,
    /// normal and hard, until each type reaches its count. For Level zero or below it runs the
    /// tutorial waves instead. Spawning stays set while it works, and every campaign wave ends by
    /// clearing Spawning and reopening cudoneko so Update can start the next wave.
    /// </summary>
    IEnumerator Spawn()
    {
        if (Level > 0)
        {
            Spawning = true;
            // Wave 1 opens with the level banner. On every fifth level a boss taunt also plays
            // through DialogMenu.
            if(wave == 1)
            {
                if (Level % 5 == 0)
                {
                    if (Level == 5)
                    {
                        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "You inconsequential speck \nof dust! You haven't seen \nnothing! Get ready to feel \nthe real power!";
                        StartCoroutine("DialogMenu");
                    }
                    else if (Level == 10)
                    {
                        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "You insolent fool! Get \nready to feel the real \npower...\nfor real this time!";
                        StartCoroutine("DialogMenu");
                    }
                    else if (Level == 20)
                    {
                        GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "You.. \nYou have a stupid face!\nStupid... green... face!";
                        StartCoroutine("DialogMenu");
                    }
                    else
                    {
                        // Integer Random.Range excludes the upper bound, so each draw is 0 to 9
                        // and "> 5" is a 40% chance. That gives 40% "Graaaaaaaah!", then 40% of
                        // the rest (24%) "Ugh!!", and the remaining 36% "Arrrrrrrr!!".
                        if (Random.Range(0, 10) > 5)
                        {
                            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Graaaaaaaah!";
                        }
                        else if (Random.Range(0, 10) > 5)
                        {
                            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Ugh!!";
                        }
                        else
                        {
                            GameObject.Find("Tutorail").GetComponentInChildren<TextMesh>().text = "Arrrrrrrr!!";
                        }
                        StartCoroutine("DialogMenu");
                    }
                }
                Spawning = true;
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Level " + Level;
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(1.5f);
            }


            int totalSoFar = 0;
            int bomberNum = 0; int copterNum = 0; int chargerNum = 0; int swarmNum = 0;
            int bomberHardSoFar = 0; int copterHardSoFar = 0; int chargerHardSoFar = 0; int swarmHardSoFar = 0;
            int bomberHardNum = 0; int copterHardNum = 0; int chargerHardNum = 0; int swarmHardNum = 0;
            int bomberSoFar = 0; int copterSoFar = 0; int chargerSoFar = 0; int swarmSoFar = 0;
            // inUse and inUse2 are reset to false at the start of every wave.
            inUse = false; inUse2 = false;
            yield return new WaitForSeconds(1f);
            if (BeginScript.Survival != 1)
            {
                // The campaign banner reads, for example, "Wave 2 of 4", or "Final Wave" on the
                // last wave. Survival shows only the wave number.
                if (wave == waveNum)
                {
                    GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Final Wave";
                }
                else
                {
                    GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Wave " + wave + " of " + waveNum;
                }
            }
            else
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Wave " + wave;
            }
            // Rewind resets the banner clip to its start, so Play shows it from the beginning even
            // right after the level banner.
            GameObject.Find("NewWave").animation.Rewind();
            GameObject.Find("NewWave").animation.Play();
            yield return new WaitForSeconds(2);
            Spawning = true;
            GameObject uaa;
            if (BeginScript.Survival != 1)
            {
                // Campaign bosses come only on the final wave and are delayed with Invoke. A
                // mothership comes on every 20th level after 7 seconds. A dopler comes at level
                // 10, and a hard dopler at 30, 50, 70 and so on, after 5 seconds. A dirigible
                // comes at levels 5 and 15. Hard dirigibles come at 25, 35, 45 and so on after 7
                // seconds. Each boss is announced with the alert animation and, with sound on, the
                // proximity sound.
                if (wave == waveNum && (Level % 20) == 0)
                {
                    GameObject.Find("Alert").animation.Play();
                    if(BeginScript.soundOn)
                    GameObject.Find("ProximityAlertSound").audio.Play();
                    Invoke("MothershipSpawn", 7);
                }
                if (wave == waveNum && (Level == 10))
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    Invoke("DoplerSpawn", 5);
                }
                if (wave == waveNum && (Level >= 30 && ((Level - 10) % 20) == (0)))
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    Invoke("DoplerSpawnH", 5);
                }
                if (wave == waveNum)
                {
                    if (Level == 5 || Level == 15)
                    {
                        GameObject.Find("Alert").animation.Play();
                        if (BeginScript.soundOn)
                            GameObject.Find("ProximityAlertSound").audio.Play();
                        Invoke("DirigibleSpawn", 5);
                    }
                }
                if (wave == waveNum && (Level >= 25 && ((Level - 25) % 10) == (0)))
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    // One hard dirigible per 25 levels, rounded up: i takes 0, 25, 50 and so on
                    // while below Level, so level 25 schedules one, level 35 two and level 55
                    // three. Each Invoke schedules its own call, all seven seconds from now.
                    for (int i = 0; i < Level; i += 25)
                    {
                        Invoke("DirigibleSpawnH", 7);
                    }
                }
            }
            else
            {
                // Survival bosses depend on the wave number and appear at once. Dirigibles come on
                // waves 5, 15, 25 and so on, doplers on waves 10, 30, 50, and motherships on waves
                // 20, 40, 60. Level picks the normal or hard version, and from level 40 a
                // dirigible wave brings two hard ones.
                if (((wave-5) % 10) == 0)
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    if (Level < 20)
                    {
                        uaa = Instantiate(Dirigible) as GameObject;
                        uaa.transform.position = Vector3.up * 7;
                    }
                    else if (Level < 40)
                    {
                        uaa = Instantiate(DirigibleHard) as GameObject;
                        uaa.transform.position = Vector3.up * 7; 
                    }
                    else
                    {
                        uaa = Instantiate(DirigibleHard) as GameObject;
                        uaa.transform.position = Vector3.up * 7; 
                        uaa = Instantiate(DirigibleHard) as GameObject;
                        uaa.transform.position = Vector3.up * 7; 
                    }
                }
                if (((wave+10) % 20) == 0)
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    if (Level < 20)
                    {
                        uaa = Instantiate(Dopler) as GameObject;
                        uaa.transform.position = Vector3.up * 6f;
                    }
                    else
                    {
                        uaa = Instantiate(DoplerHard) as GameObject;
                        uaa.transform.position = Vector3.up * 6f;
                    }
                }
                if ((wave % 20) == 0)
                {
                    GameObject.Find("Alert").animation.Play();
                    if (BeginScript.soundOn)
                        GameObject.Find("ProximityAlertSound").audio.Play();
                    if (Level < 21)
                    {
                        uaa = Instantiate(Mothership) as GameObject;
                        uaa.transform.position = Vector3.up * 7;
                    }
                    else
                    {
                        uaa = Instantiate(MothershipHard) as GameObject;
                        uaa.transform.position = Vector3.up * 6;   
                    }
                    // Extra dirigibles join motherships from wave 60: i runs 40, 60 and so on
                    // while below wave, so wave 60 adds one and wave 80 adds two.
                    for (int i = 40; i < wave; i += 20)
                    {
                        if (wave < 20)
                        {
                            uaa = Instantiate(Dirigible) as GameObject;
                        }
                        else
                        {
                            uaa = Instantiate(DirigibleHard) as GameObject;  
                        }
                        uaa.transform.position = Vector3.up * 7;
                    }
                }
            }

            // The body runs once per wave. It draws this wave's counts and releases them.
            for (int i = 0; i < 1; i++)
            {
                totalSoFar = 0;
                // Counts grow with level through integer division. Example at level 24: swarmers 3
                // or 4 plus 4, chargers 5 to 7 plus 3, copters 1 or 2 plus 3, bombers 1 or 2 plus
                // 1. Chargers start after level 1, copters after level 5, and bombers after level
                // 10.
                bomberNum = 0; copterNum = 0; chargerNum = 0; swarmNum = Random.Range(3, 5) + Level / 6;
                bomberSoFar = 0; copterSoFar = 0; chargerSoFar = 0; swarmSoFar = 0;
                if (Level > 1)
                {
                        chargerNum = Random.Range(5,8) + Level / 8;
                }
                if (Level > 5)
                {
                        copterNum = Random.Range(1, 3) + Level / 8;
                }
                if (Level > 10)
                {
                        bomberNum = Random.Range(1, 3) + Level / 15;
                }
                // Loop bound for the spawn pass below, worked out before the hard counts are split
                // off. j also counts each pass, so the swarmers, one a pass and so the most passes,
                // are counted twice.
                int totalNum = swarmNum + copterNum + chargerNum + swarmNum + bomberNum;
                // Above level 20, part of each type becomes hard, and the share grows by 10% per
                // level, truncated by the int cast. At level 24 swarmers take (24-19)/10 = 0.5, so
                // 8 becomes 4 hard and 4 normal. Chargers take 0.4, so 10 becomes 4 hard and 6
                // normal. Once the factor passes 1 (swarmers after level 29, chargers after 30,
                // bombers and copters after 40), the hard count exceeds the drawn total and the
                // normal count goes negative, and the loop then spawns none of that normal type.
                if (Level > 20)
                {
                        swarmHardNum = (int)(swarmNum * ((Level - 19) / 10f));
                        swarmNum = swarmNum - swarmHardNum;
                }
                if (Level > 21)
                {
                        chargerHardNum = (int)(chargerNum * ((Level - 20) / 10f));
                        chargerNum = chargerNum - chargerHardNum;
                }
                if (Level > 30)
                {
                    bomberHardNum = (int)(bomberNum * ((Level - 30) / 10f));
                    bomberNum = bomberNum - bomberHardNum;
                }
                if (Level > 30)
                {
                        copterHardNum = (int)(copterNum * ((Level - 30) / 10f));
                        copterNum = copterNum - copterHardNum;
                }


                // Check counts what one pass spawned. A pass that spawns nothing ends the loop,
                // which happens once every type has reached its count.
                int Check = 1;
                int pos = 0;
                GameObject tempObj;
                for (int j = 0; j < totalNum && Check != 0; j++)
                {
                    Check = 0;
                    // Swarmers take one of four spawning points. A 40% draw uses the point and its
                    // matching path. Otherwise the point is mirrored: points 0 and 1 keep x and
                    // negate y, points 2 and 3 negate x and keep y, and paths[pos + 4] is used.
                    // Example: point 1 at (5, 3, z) becomes (5, -3, z).
                    if (swarmNum > swarmSoFar)
                    {
                        pos = Random.Range(0, 4);
                        if (Random.Range(0, 10) > 5)
                        {
                            tempObj = Instantiate(Swarmers) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(pos).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = paths[pos];
                        }
                        else
                        {
                            tempObj = Instantiate(Swarmers) as GameObject;
                            tempObj.transform.position = new Vector3((pos < 2 ? 1 : -1) * SpawningPoints.transform.GetChild(pos).position.x, (pos < 2 ? -1 : 1) * SpawningPoints.transform.GetChild(pos).position.y, SpawningPoints.transform.GetChild(pos).position.z);
                            tempObj.GetComponent<EnemyScript>().DefPath = paths[pos + 4];
                        }
                        tempObj.transform.FindChild("Particle System").particleSystem.Play();
                        swarmSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }
                    // Hard swarmers use the same placement rules as normal ones.
                    if (swarmHardNum > swarmHardSoFar)
                    {                    
                        pos = Random.Range(0, 4);
                        if (Random.Range(0, 10) > 5)
                        {
                            tempObj = Instantiate(SwarmersHard) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(pos).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = paths[pos];
                        }
                        else
                        {
                            tempObj = Instantiate(SwarmersHard) as GameObject;
                            tempObj.transform.position = new Vector3((pos < 2 ? 1 : -1) * SpawningPoints.transform.GetChild(pos).position.x, (pos < 2 ? -1 : 1) * SpawningPoints.transform.GetChild(pos).position.y, SpawningPoints.transform.GetChild(pos).position.z);
                            tempObj.GetComponent<EnemyScript>().DefPath = paths[pos + 4];
                        }
                        tempObj.transform.FindChild("Particle System").particleSystem.Play();
                        swarmHardSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }
                    // Bombers are cloned as they are, at the prefab's own position.
                    if (bomberNum > bomberSoFar)
                    {
                        Instantiate(ProBombers);
                        bomberSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }
                    if (bomberHardNum > bomberHardSoFar)
                    {
                        Instantiate(ProBombersHard);
                        bomberHardSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }
                    // Copters pick one of four spawning points with equal chance, each with a
                    // fixed path: under 2.5, point 1 with path2; under 5, point 2 with path1;
                    // under 7.5, point 0 with path3; otherwise point 3 with path4.
                    if (copterNum > copterSoFar)
                    {
                        float Number = Random.Range(0f, 10f);
                        if (Number < 2.5f)
                        {
                            tempObj = Instantiate(Copters) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(1).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path2;
                        }
                        else if (Number < 5f)
                        {
                            tempObj = Instantiate(Copters) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(2).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path1;
                        }
                        else if (Number < 7.5f)
                        {
                            tempObj = Instantiate(Copters) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(0).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path3;
                        }
                        else if (Number >= 7.5f)
                        {
                            tempObj = Instantiate(Copters) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(3).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path4;
                        }
                        copterSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }

                    if (copterHardNum > copterHardSoFar)
                    {
                        float Number = Random.Range(0f, 10f);
                        if (Number < 2.5f)
                        {
                            tempObj = Instantiate(CoptersHard) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(1).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path2;
                        }
                        else if (Number < 5f)
                        {
                            tempObj = Instantiate(CoptersHard) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(2).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path1;
                        }
                        else if (Number < 7.5f)
                        {
                            tempObj = Instantiate(CoptersHard) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(0).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path3;
                        }
                        else if (Number >= 7.5f)
                        {
                            tempObj = Instantiate(CoptersHard) as GameObject;
                            tempObj.transform.position = SpawningPoints.transform.GetChild(3).position;
                            tempObj.GetComponent<EnemyScript>().DefPath = path4;
                        }
                        copterHardSoFar++;
                        totalSoFar++;
                        j++;
                        Check++;
                    }

                    // Chargers come in groups. The group size is drawn from 3 to 4 (the integer
                    // upper bound is exclusive), and the range shrinks to what is left near the
                    // end. Example with 8 chargers: from 0 spawned the range gives 3 or 4, from 4
                    // it gives 3, and from 6 both bounds are 2, so exactly 2.
                    if (chargerNum > chargerSoFar)
                    {
                        int someVal = Random.Range(chargerSoFar + 3 < chargerNum ? 3 : chargerNum - chargerSoFar, chargerSoFar + 5 < chargerNum ? 5 : chargerNum - chargerSoFar);
                        // The group centre lies 9 to 17 units to the left or right (50/50, since
                        // draws of 5 to 9 out of 0 to 9 flip x) and up to 15 units up or down.
                        float x = Random.Range(9, 17f);
                        if (Random.Range(0, 10) > 4)
                        {
                            x = -x;
                        }
                        float y = Random.Range(-15, 15f);
                        // Each member steps one unit further out in x per index, and about one
                        // unit per index in y plus up to ±3 of jitter. The ±0.5 jitter inside Sign
                        // cannot change the sign, because |x| is at least 9. The inner guard stops
                        // the group once the total is reached.
                        for (int g = 0; g < someVal; g++)
                        {
                            if (chargerNum > chargerSoFar)
                            {
                            Direktor.transform.position = new Vector3(x + Mathf.Sign(x + Random.Range(-0.5f,0.5f)) * g, y + Mathf.Sign(y) * (g + Random.Range(-3f, 3f)), 0);
                            GameObject nov = Instantiate(Direktor) as GameObject;
                            nov.GetComponent<ChargerScript>().chargerL = true;
                            // Charger speed rises with level as 1.2 + Level/40, so 1.7 at level
                            // 20. Level/40f is a float division.
                            nov.GetComponent<ChargerScript>().Speed = 1.2f + Level / 40f;
                            chargerSoFar++;
                            nov.transform.FindChild("Particle System").particleSystem.Play();
                            nov.transform.FindChild("Particle System2").particleSystem.Play();
                            totalSoFar++;
                            j++;
                            Check++;
                            }
                            // Members are 0.1 to 0.2 seconds apart, so a pass takes time and
                            // Spawning stays set meanwhile.
                            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
                        }

                    }
                    // Hard chargers use the same grouping with DirektorHard and its
                    // ChargerScriptHard component.
                    if (chargerHardNum > chargerHardSoFar)
                    {

                        int someVal = Random.Range(chargerHardSoFar + 3 < chargerHardNum ? 3 : chargerHardNum - chargerHardSoFar, chargerHardSoFar + 5 < chargerHardNum ? 5 : chargerHardNum - chargerHardSoFar);
                        float x = Random.Range(9, 17f);
                        if (Random.Range(0, 10) > 4)
                        {
                            x = -x;
                        }
                        float y = Random.Range(-15, 15f);
                        for (int g = 0; g < someVal; g++)
                        {
                            if (chargerHardNum > chargerHardSoFar)
                            {
                            DirektorHard.transform.position = new Vector3(x + Mathf.Sign(x + Random.Range(-0.5f, 0.5f)) * g, y + Mathf.Sign(y) * (g + Random.Range(-3f, 3f)), 0);
                            GameObject nov = Instantiate(DirektorHard) as GameObject;
                            nov.GetComponent<ChargerScriptHard>().chargerL = true;
                            nov.GetComponent<ChargerScriptHard>().Speed = 1.2f + Level / 40f;
                            chargerHardSoFar++;
                            nov.transform.FindChild("Particle System").particleSystem.Play();
                            nov.transform.FindChild("Particle System2").particleSystem.Play();
                            totalSoFar++;
                            j++;
                            Check++;
                            }
                            yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
                        }
                    }

                    // The loop waits 0.3 to 1.2 seconds between passes.
                    yield return new WaitForSeconds(Random.Range(.3f, 1.2f));
                }
                // Final pause before the next wave can begin, using integer division: 2 seconds
                // while Level + wave is under 20, 1 second from 20 to 39, 0 from 40 to 59, and a
                // negative value beyond that.
                yield return new WaitForSeconds((2-((Level+wave) / 20)));

            }
            Spawning = false;
            cudoneko = true;
        }
        else
        {
            // Tutorial branch for Level zero or below. Each wave shows a banner, starts Tutorial
            // and sends its own enemies, with the super power marked active.
            PlayerScript.ActiveSupperPower = true;
            if (wave == 1)
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Virtual Traning";
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(2.5f);
                // Tutorial runs alongside this loop. It later sets startSpawning to add charger
                // groups, and clears stopSpawning to end the loop.
                StartCoroutine(Tutorial(1));
                yield return new WaitForSeconds(1f);
                float vreme = 0;
                // Sends one swarmer every 0.5 seconds of scaled time, placed like campaign
                // swarmers. While Tutorial holds the time scale at zero, the wait does not finish,
                // so spawning pauses along with the game.
                while (stopSpawning)
                {
                    int pos = Random.Range(0, 4);
                    GameObject tempObj;
                    if (Random.Range(0, 10) > 5)
                    {
                        tempObj = Instantiate(Swarmers) as GameObject;
                        tempObj.transform.position = SpawningPoints.transform.GetChild(pos).position;
                        tempObj.GetComponent<EnemyScript>().DefPath = paths[pos];
                    }
                    else
                    {
                        tempObj = Instantiate(Swarmers) as GameObject;
                        tempObj.transform.position = new Vector3((pos < 2 ? 1 : -1) * SpawningPoints.transform.GetChild(pos).position.x, (pos < 2 ? -1 : 1) * SpawningPoints.transform.GetChild(pos).position.y, SpawningPoints.transform.GetChild(pos).position.z);
                        tempObj.GetComponent<EnemyScript>().DefPath = paths[pos + 4];
                    }
                    tempObj.transform.FindChild("Particle System").particleSystem.Play();
                    // Groups of 3 to 5 chargers (Random.Range(3, 6) excludes 6), at most one group
                    // every three seconds of Time.time. vreme starts at 0, so the first group can
                    // come on the first loop after startSpawning is set.
                    if (startSpawning && Time.time > vreme + 3f)
                    {
                        vreme = Time.time;
                        float x = Random.Range(9f, 17f);
                        if (Random.Range(0, 10) > 4)
                        {
                            x = -x;
                        }
                        float y = Random.Range(-15f, 15f);
                        int someval = Random.Range(3, 6);
                        for (int g = 0; g < someval; g++)
                        {
                            Direktor.transform.position = new Vector3(x + Mathf.Sign(x + Random.Range(-0.5f, 0.5f)) * g, y + Mathf.Sign(y) * (g + Random.Range(-3f, 3f)), 0);
                            GameObject nov = Instantiate(Direktor) as GameObject;
                            nov.GetComponent<ChargerScript>().chargerL = true;
                            nov.GetComponent<ChargerScript>().Speed = 1.2f + Level / 40f;
                            nov.transform.FindChild("Particle System").particleSystem.Play();
                            nov.transform.FindChild("Particle System2").particleSystem.Play();
                        }
                    }
                    yield return new WaitForSeconds(0.5f);
                }
            }
            if (wave == 2)
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Shooting Drill";
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(3f);
                StartCoroutine(Tutorial(2));
                yield return new WaitForSeconds(1f);
                int pos = 0;
                // Fifteen swarmers, one every 0.5 seconds, then the flags are reopened as after a
                // campaign wave.
                for (int i = 0; i < 15; i++)
                {
                    pos = Random.Range(0, 4);
                    GameObject tempObj;
                    if (Random.Range(0, 10) > 5)
                    {
                        tempObj = Instantiate(Swarmers) as GameObject;
                        tempObj.transform.position = SpawningPoints.transform.GetChild(pos).position;
                        tempObj.GetComponent<EnemyScript>().DefPath = paths[pos];
                    }
                    else
                    {
                        tempObj = Instantiate(Swarmers) as GameObject;
                        tempObj.transform.position = new Vector3((pos < 2 ? 1 : -1) * SpawningPoints.transform.GetChild(pos).position.x, (pos < 2 ? -1 : 1) * SpawningPoints.transform.GetChild(pos).position.y, SpawningPoints.transform.GetChild(pos).position.z);
                        tempObj.GetComponent<EnemyScript>().DefPath = paths[pos + 4];
                    }
                    yield return new WaitForSeconds(0.5f);
                }
                cudoneko = true;
                Spawning = false;
            }
            if (wave == 3)
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Salvo Test";
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(3f);
                StartCoroutine(Tutorial(3));
                yield return new WaitForSeconds(1f);
                // Eighteen fixed positions, nine on each flank. Wave 4 uses eleven positions on
                // the right, and wave 5 uses twenty-four, including six above and below. Each
                // charger is cloned from the moved Direktor prefab at speed 0.5.
                Vector3[] salvoPositions =
                {
                    new Vector3(8, 0, 0), new Vector3(8.4f, -0.2f, 0), new Vector3(8.5f, 0.2f, 0),
                    new Vector3(8, 0.7f, 0), new Vector3(8.4f, -0.7f, 0), new Vector3(8.5f, 1.2f, 0),
                    new Vector3(8, 1.3f, 0), new Vector3(8.4f, -1.5f, 0), new Vector3(8.5f, 1.6f, 0),
                    new Vector3(-8.4f, 0.3f, 0), new Vector3(-8.6f, -0.3f, 0), new Vector3(-8, 0, 0),
                    new Vector3(-8, 0.7f, 0), new Vector3(-8.4f, -0.7f, 0), new Vector3(-8.5f, 1.2f, 0),
                    new Vector3(-8, 1.3f, 0), new Vector3(-8.4f, -1.5f, 0), new Vector3(-8.5f, 1.6f, 0)
                };
                foreach (Vector3 spawnPos in salvoPositions)
                {
                    Direktor.transform.position = spawnPos;
                    GameObject nov = Instantiate(Direktor) as GameObject;
                    nov.GetComponent<ChargerScript>().chargerL = true;
                    nov.GetComponent<ChargerScript>().Speed = 0.5f;
                    nov.transform.FindChild("Particle System").particleSystem.Play();
                    nov.transform.FindChild("Particle System2").particleSystem.Play();
                }
                yield return new WaitForSeconds(1f);
                cudoneko = true;
                Spawning = false;
            }
            if (wave == 4)
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Blaster Test";
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(3f);
                StartCoroutine(Tutorial(4));
                yield return new WaitForSeconds(0f);
                Vector3[] blasterPositions =
                {
                    new Vector3(8, 0, 0), new Vector3(8.4f, -0.2f, 0), new Vector3(8.5f, 0.2f, 0),
                    new Vector3(8.4f, 0.3f, 0), new Vector3(8.6f, -0.3f, 0), new Vector3(9, 0.3f, 0),
                    new Vector3(9, -0.3f, 0), new Vector3(9, 0, 0), new Vector3(9, 1.3f, 0),
                    new Vector3(9, -1.3f, 0), new Vector3(9, 1f, 0)
                };
                foreach (Vector3 spawnPos in blasterPositions)
                {
                    Direktor.transform.position = spawnPos;
                    GameObject nov = Instantiate(Direktor) as GameObject;
                    nov.GetComponent<ChargerScript>().chargerL = true;
                    nov.GetComponent<ChargerScript>().Speed = 0.5f;
                    nov.transform.FindChild("Particle System").particleSystem.Play();
                    nov.transform.FindChild("Particle System2").particleSystem.Play();
                }
                yield return new WaitForSeconds(1f);
                cudoneko = true;
                Spawning = false;
            }
            if (wave == 5)
            {
                GameObject.Find("NewWave").GetComponentInChildren<TextMesh>().text = "Blaster Test";
                GameObject.Find("NewWave").animation.Play();
                yield return new WaitForSeconds(3f);
                StartCoroutine(Tutorial(5));
                yield return new WaitForSeconds(1f);
                yield return new WaitForSeconds(0f);
                Vector3[] finalPositions =
                {
                    new Vector3(8, 0, 0), new Vector3(8.4f, -0.2f, 0), new Vector3(8.5f, 0.2f, 0),
                    new Vector3(8, 0.7f, 0), new Vector3(8.4f, -0.7f, 0), new Vector3(8.5f, 1.2f, 0),
                    new Vector3(8, 1.3f, 0), new Vector3(8.4f, -1.5f, 0), new Vector3(8.5f, 1.6f, 0),
                    new Vector3(-8.4f, 0.3f, 0), new Vector3(-8.6f, -0.3f, 0), new Vector3(-8, 0, 0),
                    new Vector3(-8, 0.7f, 0), new Vector3(-8.4f, -0.7f, 0), new Vector3(-8.5f, 1.2f, 0),
                    new Vector3(-8, 1.3f, 0), new Vector3(-8.4f, -1.5f, 0), new Vector3(-8.5f, 1.6f, 0),
                    new Vector3(0, 5, 0), new Vector3(0, -5, 0), new Vector3(0.3f, 5.3f, 0),
                    new Vector3(-0.3f, -5.3f, 0), new Vector3(0.3f, 5.3f, 0), new Vector3(-0.3f, -5.3f, 0)
                };
                foreach (Vector3 spawnPos in finalPositions)
                {
                    Direktor.transform.position = spawnPos;
                    GameObject nov = Instantiate(Direktor) as GameObject;
                    nov.GetComponent<ChargerScript>().chargerL = true;
                    nov.GetComponent<ChargerScript>().Speed = 0.5f;
                    nov.transform.FindChild("Particle System").particleSystem.Play();
                    nov.transform.FindChild("Particle System2").particleSystem.Play();
                }
                yield return new WaitForSeconds(1f);
                cudoneko = true;
                Spawning = false;
            }
        }
    }
    
}
