/*
 * Shows three special powers, salvo, blast and mega, as the CloneImg, FireImg and MegaImg buttons.
 * Start places the child objects near the bottom-right corner and locks or unlocks each power from
 * PlayerScript values. Each Update then swaps every unlocked button between full and filling
 * meshes by mana and cooldown, and reads keyboard, controller and touch input. A press arms a
 * power through flags such as ActiveP, ReadyClone and ActivePMega. The release fires it through
 * the Yea, FireWeaponPower or FireSuperWeapon coroutines, which spend 50, 60 and 110 mana; static
 * PlayerScript and LevelManager flags link it to other scripts, and StoryScene changes several
 * branches.
 */
using UnityEngine;
using System.Collections;
using Extensions;

public class SuperWeapons : MonoBehaviour
{
    /// <summary>
    /// Arming state shared by the input paths and the firing coroutines. ActiveP must still be true
    /// when FireWeaponPower is started, or its firing section is skipped. ReadyClone must be true
    /// at touch release for the salvo to fire, and ActivePMega gates the mega release on touch.
    /// Only Moved has an explicit initializer; the rest start false by default.
    /// </summary>
    private bool ActivePFire, ActivePClone, ActivePMega, readyWeapon, ReadyClone, ActiveP, Moved = false;
    public Material Mat1, Mat2;
    #region first fade variables
    /// <summary>
    /// Set by FadeIn and cleared only at the end of FadeOut. Once a FadeIn run has set it, holding
    /// E starts no further FadeIn until a fired blast or mega has run FadeOut.
    /// </summary>
    private bool isFading = false;
    /// <summary>
    /// Screen centre in pixels, taken from integer halves, so a 1281 px wide screen gives 640.
    /// Every pixel-to-world conversion in this class subtracts these first.
    /// </summary>
    private float scrnCntrY = Screen.height / 2, scrnCntrX = Screen.width / 2;
    #endregion

    private GameObject cameraP;
    private float aspectRatioH, aspectRatioW;
    public GameObject player;
    private float cameraSize;
    public GameObject superCharger;
    private float charging = 0;
    /// <summary>
    /// rez holds the button name seen when a touch began and keeps it across frames until that
    /// touch ends; clickedOn holds the name under the finger. With two fingers, the later
    /// touch-began overwrites both.
    /// </summary>
    private string rez, clickedOn;

    private ParticleSystem systemCharger;
    private Transform myTransform;
    private PlayerScript Mana;
    /// <summary>
    /// MeshFilters of CloneImg (salvo), FireImg (blast) and MegaImg (mega). Each object's collider
    /// decides whether RaycastFunct can hit it. Its first child carries the idle animation, which
    /// is played when the power is ready and stopped and hidden otherwise.
    /// </summary>
    private MeshFilter renderer1;
    private MeshFilter renderer2;
    private MeshFilter renderer3;
    private GUITexture ClonePower;
    private GUITexture FirePower;
    private float SizeofPowers;
    /// <summary>
    /// Each power has a full mesh, shown when it can be used, and a filling mesh, shown while it is
    /// locked, short of mana or cooling down. The three MeshFilters above are switched between
    /// these pairs.
    /// </summary>
    private Mesh fullTextureSalvo;
    private Mesh fillingTextureSalvo;
    private Mesh fullTextureBlast;
    private Mesh fillingTextureBlast;
    private Mesh fullTextureMega;
    private Mesh fillingTextureMega;
    public Texture fullBlast, offBlast;
    private Material save;
    private Moga_ControllerManager mControllerManager;
    /// <summary>
    /// Sound objects found in Start; each one is played only while BeginScript.soundOn is true.
    /// </summary>
    private GameObject BlastSound, MegaBlastSound, DTurretSound, ClicksSound, PowerReadyBlastSound, PowerReadySalvoSound;
    /// <summary>
    /// Onoff == 1 darkens the button with a copy of its material and remembers its own; any other
    /// value puts the remembered one back and destroys the copy. A restore before any darken
    /// assigns null, and two darkens in a row remember the darkened copy.
    /// </summary>
    private void AnimateButton(GameObject btn, int Onoff)
    {
        if(Onoff == 1)
        {
            // The button's own material is kept, as sharedMaterial is replaced on the next line;
            // the restore branch goes back to it.
            save = btn.renderer.sharedMaterial;
            Material dark = new Material(btn.renderer.sharedMaterial);
            dark.color = new Color(save.color.r, save.color.g, save.color.b, 0.8f);
            btn.renderer.sharedMaterial = dark;
        }
        else
        {
            // After a darken, only the darkened copy differs from save, so it is the one
            // destroyed. On a second restore in a row, sharedMaterial already equals save and
            // nothing is destroyed.
            if (btn.renderer.sharedMaterial != save)
                Destroy(btn.renderer.sharedMaterial);
            btn.renderer.sharedMaterial = save;
        }
    }
    /// <summary>
    /// Returns the name of the first collider hit within 30 units along the camera ray through the
    /// given screen point, or an empty string on a miss. A button whose collider is disabled cannot
    /// be the hit, which is how locked or spent buttons ignore touches.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
            return hit.transform.name;
        return string.Empty;
    }
    /// <summary>
    /// Caches the button meshes and the three MeshFilters before any Start runs. Every named object
    /// must exist in the scene, since each Find result is used at once.
    /// </summary>
    private void Awake()
    {        
        // The controller manager is optional and stays null when it is absent; Update reads it
        // only while Moga_Input.isConnected is true.
        if(GameObject.Find("MogaControllerManager(Clone)") != null)
          mControllerManager = GameObject.Find("MogaControllerManager(Clone)").GetComponent<Moga_ControllerManager>();
        ActivePFire = ActivePClone = ActivePMega = false;
        fillingTextureSalvo = GameObject.Find("button_Salvo_Off").GetComponent<MeshFilter>().mesh;
        fullTextureSalvo = GameObject.Find("button_Salvo_On").GetComponent<MeshFilter>().mesh;
        fillingTextureBlast = GameObject.Find("button_Blast_Off").GetComponent<MeshFilter>().mesh;
        fullTextureBlast = GameObject.Find("button_Blast_On").GetComponent<MeshFilter>().mesh;
        fillingTextureMega = GameObject.Find("button_Mega_Off").GetComponent<MeshFilter>().mesh;
        fullTextureMega = GameObject.Find("button_Mega_On").GetComponent<MeshFilter>().mesh;
        myTransform = transform;
        renderer1 = GameObject.Find("CloneImg").GetComponent<MeshFilter>();
        renderer2 = GameObject.Find("FireImg").GetComponent<MeshFilter>();
        renderer3 = GameObject.Find("MegaImg").GetComponent<MeshFilter>();
    }
    void Start()
    {
        // Enables the renderer of the particle object at child path 1/3/0/1. FireWeaponPower sets
        // that object's start rotation, shows it, plays it and hides it again.
        myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(1).particleSystem.renderer.enabled = true;
        ReadyClone = true;
        BlastSound = GameObject.Find("BlastSound");
        MegaBlastSound = GameObject.Find("MegaBlastSound");
        DTurretSound = GameObject.Find("DTurretSound");
        ClicksSound = GameObject.Find("ClicksSound");
        PowerReadySalvoSound = GameObject.Find("PowerReadySalvoSound");
        PowerReadyBlastSound = GameObject.Find("PowerReadyBlastSound");
        // Turns multi-touch on so each finger appears separately in Input.touches; the loop
        // repeats the same assignment once per child of child 1.
        for (int i = 0; i < myTransform.GetChild(1).GetChildCount(); i++)
        {
            Input.multiTouchEnabled = true;

        }

        // Mana is the player's PlayerScript. Every mana threshold in this class is tested through
        // GetMana2, and reduceMana lowers the mana when a power fires.
        Mana = player.GetComponent<PlayerScript>();
        cameraP = GameObject.Find("Main Camera");
        readyWeapon = false;
        ActiveP = false;
        if (Application.loadedLevelName != "StoryScene")
            PlayerScript.ActiveSupperPower = false;
        Moved = false;
        cameraSize = cameraP.camera.orthographicSize;
        // Example: a 720 px high screen with orthographic size 5 gives 720 / 10 = 72 pixels per
        // world unit.
        aspectRatioH = Screen.height / (cameraSize * 2);
        // Pixels are square, so a world unit spans as many pixels across as up.
        aspectRatioW = aspectRatioH;

        // Integer division: a 720 px screen gives a button size of 102, not 102.86.
        SizeofPowers = Screen.height / 7;
        // Pixel anchor of the HUD: x leaves one button width plus 10 px from the right edge, and y
        // is one button height up. At 1280 by 720 this is (1280 - 102 - 10, 102) = (1168, 102).
        Vector2 position = new Vector2(Screen.width - SizeofPowers - 10, SizeofPowers);
        //Super charger stuff
        systemCharger = superCharger.transform.particleSystem;

        // Converts the pixel anchor near the bottom-right corner into world units around the
        // screen centre. Both axes divide by aspectRatioW, which equals the vertical scale.
        myTransform.position = new Vector3((position.x + SizeofPowers / 2 - scrnCntrX) / aspectRatioW, (position.y - Screen.height/24 - scrnCntrY) / aspectRatioW, 0);       
        // Continuing the 1280 by 720, size 5 example: x = (1168 + 51 - 640) / 72 = 8.04, and this
        // child's y = (102 + 51 - 360) / 72 - 0.01 = -2.885, at z = -1. The root above gets y =
        // (102 - 30 - 360) / 72 = -4.
        myTransform.GetChild(0).position = new Vector3((position.x + SizeofPowers / 2 - scrnCntrX) / aspectRatioW, (position.y + SizeofPowers / 2 - scrnCntrY) / aspectRatioW - 0.01f, -1);
        // Child 1 sits at the same point as child 0, 0.013 units further left. FadeIn, FadeOut and
        // FireWeaponPower later move its child 3 in world space.
        myTransform.GetChild(1).position = new Vector3((position.x + SizeofPowers / 2 - scrnCntrX) / aspectRatioW - 0.013f, (position.y + SizeofPowers / 2 - scrnCntrY) / aspectRatioW - 0.01f, -1);

        // Child 1/2 is placed at the player's x and y with z = -20; FireWeaponPower later brings
        // its z to 0.
        myTransform.GetChild(1).GetChild(2).transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -20);
        renderer1.mesh = fullTextureSalvo;
        isReadyOne = true;
        renderer2.mesh = fullTextureBlast;
        isReadyTwo = true;
        // In StoryScene the damage values are forced to 2 and chargedBlast to 0.4. All three are
        // under the unlock limits used below (cloneDmg at least 100, iceDmg above 60, chargedBlast
        // at least 0.5), so every power starts locked until ActivateSalvo, ActivateBlast or
        // ActiveSuper raises its value.
        if (Application.loadedLevelName == "StoryScene")
            PlayerScript.cloneDmg = 2;
        if (Application.loadedLevelName == "StoryScene")
        {
            PlayerScript.iceDmg = 2;
            PlayerScript.chargedBlast = 0.4f;
        }
        // A locked power has its collider off, so RaycastFunct cannot hit it, and its idle child
        // is stopped and hidden. Setting isReady3 true here has no effect until chargedBlast
        // reaches 0.5, because the reload section skips mega until then.
        if (PlayerScript.chargedBlast < 0.5f)
        {
            renderer3.transform.collider.enabled = false;
            renderer3.mesh = fillingTextureMega;
            renderer3.transform.GetChild(0).animation.Stop();
            renderer3.transform.GetChild(0).renderer.enabled = false;
            isReady3 = true;
        }
        else
        {
            renderer3.mesh = fullTextureMega;
            renderer3.transform.collider.enabled = true;
        }
        // unlockedPowers counts the unlocked powers among salvo and blast, dropping from 2 for each locked
        // one. The mana HUD is shown only when at least one of them is unlocked.
        int unlockedPowers = 2;
        // Salvo unlocks at a cloneDmg of 100 or more.
        if (PlayerScript.cloneDmg < 100)
        {
            unlockedPowers--;
            renderer1.transform.collider.enabled = false;
            renderer1.mesh = fillingTextureSalvo;
            renderer1.transform.GetChild(0).animation.Stop();
            renderer1.transform.GetChild(0).renderer.enabled = false;
        }
        else
        {
            renderer1.transform.collider.enabled = true;
        }
        // Blast needs iceDmg strictly above 60: a value of exactly 60 leaves it locked, and 61
        // unlocks it.
        if (PlayerScript.iceDmg <= 60)
        {
            unlockedPowers--;
            renderer2.transform.collider.enabled = false;
            renderer2.mesh = fillingTextureBlast;
            renderer2.transform.GetChild(0).animation.Stop();
            renderer2.transform.GetChild(0).renderer.enabled = false;
        }
        else
        {
            renderer2.transform.collider.enabled = true;
        }
        if (unlockedPowers > 0)
        {
            GameObject.Find("ManaText").renderer.enabled = true;
            GameObject.Find("EnergyHolder").transform.GetChild(0).renderer.enabled = true;
        }
    }
    /// <summary>
    /// Unlocks the mega power by setting chargedBlast to 1, above the 0.5 limit. isReady3 is set
    /// true so the reload section does not play the ready sound again. If mana is under 110, the
    /// next Update puts the filling mesh back.
    /// </summary>
    public void ActiveSuper()
    {
        isReady3 = true;
        PlayerScript.chargedBlast = 1;
        isReady3 = true;
        renderer3.gameObject.collider.enabled = true;
        renderer3.transform.GetChild(0).animation.Play();
        renderer3.mesh = fullTextureMega;
        renderer3.gameObject.collider.enabled = true;
    }
    /// <summary>
    /// Fires the salvo. Callers set cloneTimer to Time.time before starting it, which begins the
    /// cooldown that Update counts down. In StoryScene, LevelManager receives ActivatedTurret.
    /// After a short wait the player receives SecondGun and 50 mana is taken.
    /// </summary>
    private IEnumerator Yea()
    {
        if (Application.loadedLevelName == "StoryScene")
            GameObject.Find("Manager").GetComponent<LevelManager>().SendMessage("ActivatedTurret");
        // WaitForSeconds resumes on a later frame at the earliest, so the sound, SecondGun and the
        // mana cost all come after the frame that fired.
        yield return new WaitForSeconds(0.001f);
        if (BeginScript.soundOn)
        {
            DTurretSound.audio.Play();
        }
        player.SendMessage("SecondGun");
        Mana.reduceMana(50);
    }
    #region first shooting functions
    /// <summary>
    /// Converts a screen position to world units around the screen centre and reports whether it
    /// lies strictly inside a square of half-width tolerance around pos2; points on the edge return
    /// false. Example at 72 px per unit with centre (640, 360): (740, 360) becomes (1.39, 0), which
    /// is inside pos2 (1, 0) with tolerance 0.5.
    /// </summary>
    bool isInside(Vector3 pos, Vector3 pos2, float tolerance)
    {
        pos = new Vector2(pos.x - scrnCntrX, pos.y - scrnCntrY);
        float posX = pos.x / aspectRatioW;
        float posY = pos.y / aspectRatioH;


        if (pos2.x - tolerance < posX && posX < pos2.x + tolerance && pos2.y + tolerance > posY && posY > pos2.y - tolerance)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Shows the blast cannon at child 1/3/0, turns it toward the pointer and plays its CannonAnim
    /// forward. After 0.1 s it fades the cannon's material alpha from 0 up to 1. Nothing happens
    /// while LevelManager.ReadySuperWeapon is true. Update starts it by name, which is what lets
    /// StopCoroutine with the name FadeIn in FireWeaponPower stop it.
    /// </summary>
    IEnumerator FadeIn(Vector2 Newposition)
    {
        if (!LevelManager.ReadySuperWeapon)
        {
            isFading = true;
            myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.enabled = true;
            Vector2 mouseP = Newposition;

            Vector2 pos = new Vector2(mouseP.x - scrnCntrX, mouseP.y - scrnCntrY);
            float posX = pos.x / aspectRatioW;
            float posY = pos.y / aspectRatioH;

            // Atan2 sets the vertical offset plus the camera's world y against the horizontal
            // offset alone, giving degrees from -180 to 180, with 0 pointing right.
            float angle = Mathf.Atan2(posY + cameraP.transform.position.y, posX) * Mathf.Rad2Deg;
            NNgle = angle;
            // These two steps turn that into an angle measured from straight up that grows toward
            // the left. Right (0) becomes 270, up (90) becomes 0, left (180) becomes 90, and down
            // (-90) becomes 270 and then 180.
            if (angle < 0)
            {
                angle = 360 + angle;
            }
            if (angle >= 90)
            {
                angle -= 90;
            }
            else
            {
                angle = 270 + angle;
            }
            // A 360 degree step always reaches the target, because two rotations are never more
            // than 180 degrees apart, so this snaps the cannon to the angle in one call.
            myTransform.GetChild(1).GetChild(3).rotation = Quaternion.RotateTowards(transform.GetChild(1).GetChild(3).transform.rotation, Quaternion.Euler(0, 0, angle), 360);

            
            //New Animations
           
                myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].time = 0;
                myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].speed = 1;
                StartCoroutine(AnimationExtensions.Play(myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation, "CannonAnim", false, x => { }));
           
            // These waits use System.DateTime, so they count wall-clock time and keep running
            // while Time.timeScale is 0 after a pause. They yield once per frame until the
            // deadline passes.
            System.DateTime timeToShowNextElement = System.DateTime.Now.AddSeconds(0.1f);
            while (System.DateTime.Now < timeToShowNextElement)
                yield return null;
            Material star = new Material(myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.material);
            Material nov = new Material(star);
            nov.color = new Color(nov.color.r, nov.color.g, nov.color.b, 0);
            myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.material = nov;
            myTransform.GetChild(1).GetChild(3).transform.position = new Vector3(0, 0, -0.2f);
            // The alpha rises in 0.025 steps, about 40 of them, and the 0.003 s wait holds each
            // step for at least one frame.
            while (nov.color.a < 1)
            {
                nov.color = new Color(nov.color.r, nov.color.g, nov.color.b, nov.color.a + 0.025f);
                myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.sharedMaterial = nov;
                timeToShowNextElement = System.DateTime.Now.AddSeconds(0.003f);
                while (System.DateTime.Now < timeToShowNextElement)
                    yield return null;
            }
            timeToShowNextElement = System.DateTime.Now.AddSeconds(0.02f);
            while (System.DateTime.Now < timeToShowNextElement)
                yield return null;
        }
    }
    /// <summary>
    /// Undoes FadeIn. After 0.1 s it hides the cannon and leaves it with a transparent material
    /// copy; after 0.8 s more it moves the cannon to z = -20, then clears isFading so the next E
    /// hold can start FadeIn. These are WaitForSeconds waits, so unlike FadeIn's waits they stop
    /// while the game is paused with timeScale 0.
    /// </summary>
    IEnumerator FadeOut()
    {

        yield return new WaitForSeconds(0.1f);
        Material star = new Material(myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.material);
        Material nov = new Material(star);
        nov.color = new Color(nov.color.r, nov.color.g, nov.color.b, 0);
        myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.enabled = false;
        myTransform.GetChild(1).GetChild(3).GetChild(0).transform.renderer.material = nov;
        yield return new WaitForSeconds(0.8f);
        myTransform.GetChild(1).GetChild(3).transform.position = new Vector3(0, 0, -20);

        yield return new WaitForSeconds(0.02f);
        isFading = false;
    }
    #endregion


    /// <summary>
    /// The keyboard test keys and the reload section run every frame, even while paused. The salvo
    /// cooldown, pause keys, A key, controller and touch input run only when LevelManager.paused is
    /// false.
    /// </summary>
    void Update()
    {
        #region easy to use
        // Q fires the salvo at once through Yea and starts its cooldown, with no mana, cooldown or
        // collider test.
        if (Input.GetKeyUp(KeyCode.Q))
        {
            ReadyClone = false;
            if(Application.loadedLevelName!="StoryScene")
               PlayerScript.ActiveSupperPower = false;
           
            cloneTimer = Time.time;
            renderer1.mesh = fillingTextureSalvo;
            isReadyOne = false;
            renderer1.transform.GetChild(0).animation.Stop();
            renderer1.transform.GetChild(0).renderer.enabled = false;
            StartCoroutine("Yea");
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            ActivePFire = true;
            charging = Time.time;
            ActiveP = false;
            ReadyClone = false;
            StartCoroutine(FireSuperWeapon(2));
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            readyWeapon = true;
            tID = 1;
        }
        if (Input.GetKey(KeyCode.E))
        {
           
            // While E is held the cannon follows the mouse every frame. FadeIn is started by name
            // only when no fade is running, and the blast marker and the mega sound are stopped.
            Moved = true;
            Vector2 mouseP2 = Input.mousePosition;
           
            if (!isFading)
            {
                StartCoroutine("FadeIn", (Vector2)Input.mousePosition);
            }


            GameObject.Find("BlastMarker").animation.Stop();
            if (BeginScript.soundOn)
                MegaBlastSound.audio.Stop();
            GameObject.Find("BlastMarker").renderer.enabled = false;

            // The same angle mapping as in FadeIn, repeated here so the cannon keeps tracking the
            // pointer after FadeIn's single aim; the worked values are in FadeIn.
            Vector2 pos = new Vector2(mouseP2.x - scrnCntrX, mouseP2.y - scrnCntrY);
            float posX = pos.x / aspectRatioW;
            float posY = pos.y / aspectRatioH;


            float angle = Mathf.Atan2(posY + cameraP.transform.position.y, posX) * Mathf.Rad2Deg;
            
            if (angle < 0)
            {
                angle = 360f + angle;
            }
            if (angle >= 90)
            {
                angle -= 90;
            }
            else
            {
                angle = 270 + angle;
            }
           
            
            PlayerScript.DontMove = true;
            myTransform.GetChild(1).GetChild(3).rotation = Quaternion.RotateTowards(transform.GetChild(1).GetChild(3).transform.rotation, Quaternion.Euler(0, 0, angle), 360);
           
           

        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            // ActiveP is set true before FireWeaponPower starts and cleared after it. The
            // coroutine runs synchronously up to its first yield, which lies inside its ActiveP
            // check, so it reads true and fires; clearing the flag below does not stop that run.
            ActiveP = true;
            ReadyClone = false;
            if(Application.loadedLevelName!="StoryScene")

               PlayerScript.ActiveSupperPower = false; 
            // Child 1/1 moves 20 units along its own -z on each blast release. FireSuperWeapon
            // swaps the tag of this same object.
            myTransform.GetChild(1).GetChild(1).Translate(0, 0, -20);
            if (Application.loadedLevelName == "StoryScene")
            {
                if (!LevelManager.ReadySuperWeapon)
                    StartCoroutine(FireWeaponPower(Input.mousePosition));
            }
            else
            {
                StartCoroutine(FireWeaponPower(Input.mousePosition));
            }
            charging = 0;
            if (Application.loadedLevelName != "StoryScene")

                PlayerScript.ActiveSupperPower = false;
           
            ActiveP = false;

        }
        #endregion
        #region reload
        // Salvo shows ready only when it is unlocked, mana is at least 50 and no cooldown is
        // running (cloneTimer is 0). isReadyOne makes the ready sound play once per change rather
        // than every frame. Below 50 mana, the filling mesh and the hidden idle child are
        // reapplied each frame. The collider is left as it is, and each firing path tests mana on
        // its own.
        if (PlayerScript.cloneDmg >= 100)
        {
            if (Mana.GetMana2() >= 50)
            {
                if (cloneTimer == 0 && !isReadyOne)
                {
                    isReadyOne = true;
                    //change texture
                    renderer1.gameObject.collider.enabled = true;
                    renderer1.transform.GetChild(0).animation.Play();
                    renderer1.mesh = fullTextureSalvo;
                    renderer1.gameObject.collider.enabled = true;
                    if (BeginScript.soundOn)
                        PowerReadySalvoSound.audio.Play();
                }
            }
            else
            {
                renderer1.transform.GetChild(0).animation.Stop();
                renderer1.transform.GetChild(0).renderer.enabled = false;
                renderer1.mesh = fillingTextureSalvo;
                isReadyOne = false;
            }
        }
        // Blast has no cooldown and turns ready as soon as mana reaches 60. When mana climbs back
        // to 60 after having been below it, this branch also turns the collider back on.
        if (PlayerScript.iceDmg > 60)
        {
            if (Mana.GetMana2() >= 60)
            {
                if (!isReadyTwo)
                {
                    isReadyTwo = true;
                    //change texture
                    renderer2.mesh = fullTextureBlast;
                    renderer2.gameObject.collider.enabled = true;
                    renderer2.transform.GetChild(0).animation.Play();
                    if (BeginScript.soundOn)
                        PowerReadyBlastSound.audio.Play();
                }
            }
            else
            {
                renderer2.mesh = fillingTextureBlast;
                isReadyTwo = false;
                renderer2.transform.GetChild(0).animation.Stop();
                renderer2.transform.GetChild(0).renderer.enabled = false;
            }
        }
        // Mega turns ready at 110 mana once chargedBlast is 0.5 or more; its ready cue uses the
        // salvo sound object.
        if (PlayerScript.chargedBlast >= 0.5f)
        {
            if (Mana.GetMana2() >= 110)
            {
                if (!isReady3)
                {
                    isReady3 = true;
                    //change texture
                    renderer3.gameObject.collider.enabled = true;
                    renderer3.transform.GetChild(0).animation.Play();
                    renderer3.mesh = fullTextureMega;
                    renderer3.gameObject.collider.enabled = true;
                    if (BeginScript.soundOn)
                        PowerReadySalvoSound.audio.Play();
                }
            }
            else
            {
                renderer3.transform.GetChild(0).animation.Stop();
                renderer3.transform.GetChild(0).renderer.enabled = false;
                renderer3.mesh = fillingTextureMega;
                isReady3 = false;
            }
        }
        #endregion
    
        if (!LevelManager.paused)
        {
         #region cloneReload
            if (PlayerScript.cloneDmg >= 100)
            {
                // cloneTimer holds the Time.time at which the salvo fired, and 0 means no
                // cooldown. Example: fired at 30 s with cloneDuration 8, the filling mesh is
                // forced every frame until Time.time reaches 38. Then the button turns ready and
                // cloneTimer goes back to 0, which reopens the A, X and touch salvo paths.
                if (cloneTimer != 0)
                {
                    if (Time.time - cloneTimer >= PlayerScript.cloneDuration)
                    {
                        if (!isReadyOne)
                        {
                            isReadyOne = true;
                            //change texture
                            renderer1.mesh = fullTextureSalvo;
                            renderer1.transform.GetChild(0).animation.Play();
                            if (BeginScript.soundOn)
                                PowerReadySalvoSound.audio.Play();
                        }
                        cloneTimer = 0;
                    }
                    else
                    {
                        renderer1.mesh = fillingTextureSalvo;
                        isReadyOne = false;
                        renderer1.transform.GetChild(0).animation.Stop();
                        renderer1.transform.GetChild(0).renderer.enabled = false;
                    }
                }
            }
        #endregion
            #region PuaseMenu
            // Escape pauses, by freezing Time.timeScale, only outside StoryScene. The touch pause
            // button and the controller's Start or Select pause in any level.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (Application.loadedLevelName != "StoryScene")
                {
                    if (BeginScript.soundOn)
                        ClicksSound.audio.Play();
                    Time.timeScale = 0;
                    LevelManager.paused = true;
                }
            }
        #endregion

        #region KeyboardShortCuts
            // Pressing a arms the salvo when it is unlocked, with 50 mana, no cooldown and an
            // enabled collider.
            if (PlayerScript.cloneDmg >= 100 && Input.GetKeyDown("a") )
            {
                Debug.Log(Mana.GetMana2());
                if (Mana.GetMana2() >= 50 && cloneTimer == 0 && renderer1.gameObject.collider.enabled)
                {
                    ActiveP = true;
                    cloneTimer = 0;
                    ReadyClone = true;
                    PlayerScript.ActiveSupperPower = ReadyClone;
                }
            }
                        
            // The release repeats the mana, cooldown and collider tests. In StoryScene it also
            // requires LevelManager.ReadySuperWeapon to be false.
            if (Input.GetKeyUp(KeyCode.A) && Mana.GetMana2() >= 50 && cloneTimer == 0 && renderer1.gameObject.collider.enabled)
            {
                if (Application.loadedLevelName == "StoryScene")
                {
                    if (!LevelManager.ReadySuperWeapon)
                    {
                        ReadyClone = false;
                        if(Application.loadedLevelName!="StoryScene")

                          PlayerScript.ActiveSupperPower = false;
                        cloneTimer = Time.time;
                        renderer1.mesh = fillingTextureSalvo;
                        isReadyOne = false;
                        renderer1.transform.GetChild(0).animation.Stop();
                        renderer1.transform.GetChild(0).renderer.enabled = false;
                        StartCoroutine("Yea");
                    }
                }
                else
                {
                    ReadyClone = false;
                    if(Application.loadedLevelName!="StoryScene")

                       PlayerScript.ActiveSupperPower = false;
                    cloneTimer = Time.time;
                    renderer1.mesh = fillingTextureSalvo;
                    isReadyOne = false;
                    renderer1.transform.GetChild(0).animation.Stop();
                    renderer1.transform.GetChild(0).renderer.enabled = false;
                    StartCoroutine("Yea");
                }
            }
        #endregion
            #region MogaControls
            // Controller buttons mirror the touch buttons. A press (Y for mega, B for blast, X for
            // salvo) arms the power under the same mana and unlock tests, and a release fires it.
            // mControllerManager must have been found in Awake for this block to work.
            if (Moga_Input.isConnected)
            {
                // Start or Select pauses in any level and also moves the object named cursor to a
                // fixed local position.
                if (Moga_Input.GetKeyUp(mControllerManager.p1ButtonStart) || Moga_Input.GetKeyUp(mControllerManager.p1ButtonSelect))
                {
                    Debug.Log("GGGAAAUGGAAA");
                    GameObject.Find("cursor").transform.localPosition = new Vector3(0, 0, -0.004477978f);
                    if (BeginScript.soundOn)
                        ClicksSound.audio.Play();
                    Time.timeScale = 0;
                    LevelManager.paused = true;
                }
                if (PlayerScript.chargedBlast >= 0.5f && Moga_Input.GetKeyDown(mControllerManager.p1ButtonY) && Mana.GetMana2() >= 110 && renderer3.gameObject.collider.enabled)
                {
                    ActivePMega = true;
                    ActiveP = true;
                    PlayerScript.ActiveSupperPower = ActiveP;
                }
                if (PlayerScript.iceDmg > 60 && Moga_Input.GetKeyDown(mControllerManager.p1ButtonB) && Mana.GetMana2() >= 60 && renderer2.gameObject.collider.enabled)
                {
                    ActiveP = false;
                    ActiveP = true;
                    readyWeapon = true;
                    PlayerScript.ActiveSupperPower = ActiveP;
                    readyWeapon = true;
                }   
                if (PlayerScript.cloneDmg >= 100 && Moga_Input.GetKeyDown(mControllerManager.p1ButtonX) && Mana.GetMana2() >= 50 && cloneTimer == 0 && renderer1.gameObject.collider.enabled)
                {
                    ActiveP = true;
                    cloneTimer = 0;
                    ReadyClone = true;
                    PlayerScript.ActiveSupperPower = ReadyClone;
                }

                #region onButtonUp

                // The controller blast passes Input.mousePosition. FireWeaponPower takes its
                // direction from the player's rotation, so that position does not steer it.
                if (PlayerScript.iceDmg > 60 && Moga_Input.GetKeyUp(mControllerManager.p1ButtonB) && Mana.GetMana2() >= 60 && renderer2.gameObject.collider.enabled)
                {
                    ReadyClone = false;
                    if (Application.loadedLevelName != "StoryScene")

                        PlayerScript.ActiveSupperPower = false;
                    myTransform.GetChild(1).GetChild(1).Translate(0, 0, -20);
                    if (Application.loadedLevelName == "StoryScene")
                    {
                        if (!LevelManager.ReadySuperWeapon)
                            StartCoroutine(FireWeaponPower(Input.mousePosition));
                    }
                    else
                    {
                        StartCoroutine(FireWeaponPower(Input.mousePosition));
                    }
                    charging = 0;
                    if (Application.loadedLevelName != "StoryScene")

                        PlayerScript.ActiveSupperPower = false;
                    
                    ActiveP = false;

                }
                // The two branches differ only in that the non-StoryScene one clears ReadyClone
                // and ActiveSupperPower.
                if (PlayerScript.chargedBlast >= 0.5f && Moga_Input.GetKeyUp(mControllerManager.p1ButtonY) && Mana.GetMana2() >= 110 && renderer3.gameObject.collider.enabled)
                {
                    if (Application.loadedLevelName == "StoryScene")
                    {
                        if (Application.loadedLevelName != "StoryScene")

                            PlayerScript.ActiveSupperPower = false;
                        
                        renderer3.mesh = fillingTextureMega;
                        renderer3.transform.GetChild(0).animation.Stop();
                        renderer3.transform.GetChild(0).renderer.enabled = false;
                        StartCoroutine("FireSuperWeapon", 1);
                    }
                    else
                    {
                        ReadyClone = false;
                        if (Application.loadedLevelName != "StoryScene")

                            PlayerScript.ActiveSupperPower = false;
                        
                        renderer3.mesh = fillingTextureMega;
                        renderer3.transform.GetChild(0).animation.Stop();
                        renderer3.transform.GetChild(0).renderer.enabled = false;
                        StartCoroutine("FireSuperWeapon", 1);
                    }
                }
                if (PlayerScript.cloneDmg >= 100 && Moga_Input.GetKeyUp(mControllerManager.p1ButtonX) && Mana.GetMana2() >= 50 && cloneTimer == 0 && renderer1.gameObject.collider.enabled)
                {
                    if (Application.loadedLevelName == "StoryScene")
                    {
                        if (!LevelManager.ReadySuperWeapon)
                        {
                            ReadyClone = false;
                            if (Application.loadedLevelName != "StoryScene")

                                PlayerScript.ActiveSupperPower = false;
                            cloneTimer = Time.time;
                            renderer1.mesh = fillingTextureSalvo;
                            isReadyOne = false;
                            renderer1.transform.GetChild(0).animation.Stop();
                            renderer1.transform.GetChild(0).renderer.enabled = false;
                            StartCoroutine("Yea");
                        }
                    }
                    else
                    {
                        ReadyClone = false;
                        if (Application.loadedLevelName != "StoryScene")

                            PlayerScript.ActiveSupperPower = false;
                        cloneTimer = Time.time;
                        renderer1.mesh = fillingTextureSalvo;
                        isReadyOne = false;
                        renderer1.transform.GetChild(0).animation.Stop();
                        renderer1.transform.GetChild(0).renderer.enabled = false;
                        StartCoroutine("Yea");
                    }
                }
                #endregion
            }
        #endregion

            #region first shooting functions
            // Each touch is handled in turn. Began raycasts and arms a power. Ended raycasts
            // again, fires only when the same button is under the finger, and then disarms
            // everything.
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {

                    if (touch.phase == TouchPhase.Began)
                    {
                        // Both names are kept in fields, so the Ended phase, usually on a later
                        // frame, compares against what this Began recorded.
                        clickedOn = rez = RaycastFunct(new Vector3(touch.position.x, touch.position.y, 0));
                        // The pause button is only darkened on press; the pause itself happens on
                        // release over the same button.
                        if (rez == "ButtonPause")
                        {
                            AnimateButton(GameObject.Find(rez), 1);
                        }
                        else
                        {


                            if (!(rez == "MegaImg" || rez == "FireImg" || rez == "CloneImg" || rez == "ButtonPause"))
                                rez = string.Empty;

                            // Touch arming needs no collider test, since a button whose collider
                            // is off cannot be the raycast hit. Each power still needs its unlock
                            // value and enough mana: 110 for mega, 60 for blast, and 50 plus no
                            // cooldown for salvo.
                            if (PlayerScript.chargedBlast >= 0.5f && rez == "MegaImg" && Mana.GetMana2() >= 110)
                            {
                                ActivePMega = true;
                                tID2 = touch.fingerId;
                                ActiveP = true;
                                PlayerScript.ActiveSupperPower = ActiveP;
                            }
                            if (PlayerScript.iceDmg > 60 && rez == "FireImg" && Mana.GetMana2() >= 60)
                            {

                                ActiveP = false;
                                tID2 = touch.fingerId;
                                ActiveP = true;
                                readyWeapon = true;
                                PlayerScript.ActiveSupperPower = ActiveP;
                                readyWeapon = true;
                                tID = touch.fingerId;
                            }
                            if (PlayerScript.cloneDmg >= 100 && rez == "CloneImg" && cloneTimer == 0 && Mana.GetMana2() >= 50)
                            {
                                ActiveP = true;
                                tID2 = touch.fingerId;
                                cloneTimer = 0;
                                ReadyClone = true;
                                PlayerScript.ActiveSupperPower = ReadyClone;
                            }
                        }
                    }
                    // Every ended touch, whether it was on a button or not, reaches the reset at
                    // the end of this block, so lifting any finger disarms all powers.
                    if (touch.phase == TouchPhase.Ended)
                    {
                        ActivePFire = ActivePClone = false;
                        clickedOn = RaycastFunct(touch.position);
                        // The pause button lights again wherever the finger lifts.
                        if (rez == "ButtonPause")
                            AnimateButton(GameObject.Find(rez), 2);
                        // Firing requires the release to be over the object that was pressed.
                        // Example: pressing FireImg and lifting over empty space makes clickedOn
                        // empty, so no blast fires, but the reset below still runs.
                        if (rez == clickedOn)
                        {
                            if (rez == "ButtonPause")
                            {
                                if (BeginScript.soundOn)
                                    ClicksSound.audio.Play();
                                Time.timeScale = 0;
                                LevelManager.paused = true;
                            }
                            if (clickedOn == "FireImg")
                            {
                                // For a FireImg press, Began set ActiveP only when mana was at
                                // least 60 and iceDmg was above 60.
                                if (ActiveP)
                                {

                                    ReadyClone = false;
                                    if (Application.loadedLevelName != "StoryScene")
                                        PlayerScript.ActiveSupperPower = false;
                                    myTransform.GetChild(1).GetChild(1).Translate(0, 0, -20);
                                    if (Application.loadedLevelName == "StoryScene")
                                    {
                                        if (!LevelManager.ReadySuperWeapon)
                                            StartCoroutine(FireWeaponPower(touch.position));
                                    }
                                    else
                                    {
                                        StartCoroutine(FireWeaponPower(touch.position));
                                    }
                                    charging = 0;
                                    if (Application.loadedLevelName != "StoryScene")
                                        PlayerScript.ActiveSupperPower = false;

                                    ActiveP = false;
                                }
                            }

                            // Mega fires only if Began set ActivePMega, which required 110 mana
                            // and a chargedBlast of at least 0.5.
                            if (clickedOn == "MegaImg" && ActivePMega)
                            {
                                if (Application.loadedLevelName == "StoryScene")
                                {
                                    if (Application.loadedLevelName != "StoryScene")
                                        PlayerScript.ActiveSupperPower = false;
                                    renderer3.mesh = fillingTextureMega;
                                    renderer3.transform.GetChild(0).animation.Stop();
                                    renderer3.transform.GetChild(0).renderer.enabled = false;
                                    StartCoroutine("FireSuperWeapon", 1);
                                }
                                else
                                {
                                    ReadyClone = false;
                                    if (Application.loadedLevelName != "StoryScene")
                                        PlayerScript.ActiveSupperPower = false;
                                    renderer3.mesh = fillingTextureMega;
                                    renderer3.transform.GetChild(0).animation.Stop();
                                    renderer3.transform.GetChild(0).renderer.enabled = false;
                                    StartCoroutine("FireSuperWeapon", 1);
                                }
                            }
                            if (clickedOn == "CloneImg")
                            {
                                if (cloneTimer == 0 && Mana.GetMana2() >= 50)
                                {
                                    if (ReadyClone)
                                    {
                                        if (Application.loadedLevelName == "StoryScene")
                                        {
                                            if (!LevelManager.ReadySuperWeapon)
                                            {
                                                ReadyClone = false;
                                                if (Application.loadedLevelName != "StoryScene")
                                                    PlayerScript.ActiveSupperPower = false;
                                                cloneTimer = Time.time;
                                                renderer1.mesh = fillingTextureSalvo;
                                                isReadyOne = false;
                                                renderer1.transform.GetChild(0).animation.Stop();
                                                renderer1.transform.GetChild(0).renderer.enabled = false;
                                                StartCoroutine("Yea");
                                            }
                                        }
                                        else
                                        {
                                            ReadyClone = false;
                                            if (Application.loadedLevelName != "StoryScene")
                                                PlayerScript.ActiveSupperPower = false;
                                            cloneTimer = Time.time;
                                            renderer1.mesh = fillingTextureSalvo;
                                            isReadyOne = false;
                                            renderer1.transform.GetChild(0).animation.Stop();
                                            renderer1.transform.GetChild(0).renderer.enabled = false;
                                            StartCoroutine("Yea");
                                        }
                                    }
                                }
                            }
                        }
                        #region reset
                        // The reset runs after the firing checks, so those checks read the flags
                        // as Began left them. Together, the two level tests clear
                        // ActiveSupperPower in every level.
                        tID = -7564;

                        if (Application.loadedLevelName != "StoryScene")
                            PlayerScript.ActiveSupperPower = false;
                        if (Application.loadedLevelName == "StoryScene")
                            PlayerScript.ActiveSupperPower = false;
                        ActiveP = readyWeapon = ReadyClone = Moved = ActivePClone = ActivePFire = ActivePMega = false;
                        #endregion
                    }
                }
            }
            #endregion
        }
    }
    float NNgle;

    #region Salvo
    /// <summary>
    /// Unlocks the salvo by raising cloneDmg to 120 and shows the button ready. cloneTimer is left
    /// alone, so while it is not 0, Update's cooldown section shows the filling mesh again until
    /// Time.time - cloneTimer reaches cloneDuration.
    /// </summary>
    public void ActivateSalvo()
    {
        PlayerScript.cloneDmg = 120;
        isReadyOne = true;
        renderer1.gameObject.collider.enabled = true;
        renderer1.transform.GetChild(0).animation.Play();
        renderer1.mesh = fullTextureSalvo;
        renderer1.gameObject.collider.enabled = true;
        if (BeginScript.soundOn)
        {
        }
    }
    private void DestroyClone()
    {
        PlayerScript.clone = false;
    }
    /// <summary>
    /// Starts at 1 rather than 0, so the cooldown section runs from the first frame once the salvo
    /// is unlocked. With cloneDuration 8, the A, X and touch paths cannot fire until Time.time
    /// reaches 9.
    /// </summary>
    float cloneTimer = 1;
    #endregion

    #region blast

    /// <summary>
    /// Each flag is set when its button turns ready and cleared when it turns to filling. Update
    /// tests them so the ready sound plays once per change.
    /// </summary>
    bool isReadyOne = true, isReadyTwo = true, isReady3 = true;
    int tID = -56;
    int tID2 = -56;

    /// <summary>
    /// Unlocks the blast by raising iceDmg to 120, above the 60 limit, and shows it ready at once.
    /// With under 60 mana, the next Update puts the filling mesh back.
    /// </summary>
    public void ActivateBlast()
    {
        PlayerScript.iceDmg = 120;
        isReadyTwo = true;
        renderer2.mesh = fullTextureBlast;
        renderer2.gameObject.collider.enabled = true;
        renderer2.transform.GetChild(0).animation.Play();

    }
    #endregion
    /// <summary>
    /// Runs the mega attack on wall-clock waits, about 3.8 s in all. After 0.5 s it disarms, hides
    /// the mega button, plays CannonAnim forward on the four guns under SuperWeaponGunsHolder, and
    /// starts the sound and charger particles. After 1 s it plays the camera's SuperBlast clip,
    /// sends SuperIce to enemies and takes 110 mana. After 0.3 s it plays the guns backward, and 2
    /// s later it restores each button that current mana allows.
    /// </summary>
    IEnumerator FireSuperWeapon(int what)
    {


        Moved = false;
        System.DateTime start = System.DateTime.Now;
        System.DateTime timeToShowNextElement = start.AddSeconds(0.5f);
        while (System.DateTime.Now < timeToShowNextElement)
            yield return null;

        ActivePFire = ActiveP = false;
        renderer3.transform.GetChild(0).animation.Stop();
        renderer3.transform.GetChild(0).renderer.enabled = false;
        renderer3.gameObject.collider.enabled = false;
        // Each gun's CannonAnim is rewound to time 0 at forward speed before playing. The reverse
        // run near the end starts from the clip length at speed -1.
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation["CannonAnim"].time = 0;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation["CannonAnim"].speed = 1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation["CannonAnim"].time = 0;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation["CannonAnim"].speed = 1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation["CannonAnim"].time = 0;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation["CannonAnim"].speed = 1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation["CannonAnim"].time = 0;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation["CannonAnim"].speed = 1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation.Play("CannonAnim");
        StartCoroutine(AnimationExtensions.Play(GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation, "CannonAnim", false,what5 => { }));
         StartCoroutine(AnimationExtensions.Play(GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation, "CannonAnim", false, what2 => { }));
         StartCoroutine(AnimationExtensions.Play(GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation, "CannonAnim", false, what3 => { }));
         StartCoroutine(AnimationExtensions.Play(GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation, "CannonAnim", false, what4 => { }));
        renderer3.mesh = fillingTextureMega;
        renderer3.gameObject.collider.enabled = false;

        // The mega sound is set to start 0.7 s into its clip even when sound is off; it only plays
        // while BeginScript.soundOn is true.
        MegaBlastSound.audio.time = 0.7f;
        if (Application.loadedLevelName == "StoryScene")
            GameObject.Find("Manager").GetComponent<LevelManager>().SendMessage("ActivatedSuper");
        if (BeginScript.soundOn)
            MegaBlastSound.audio.Play();
        StartCoroutine("FadeOut");
        
        ReadyClone = false;
        GameObject.Find("BlastMarker").animation.Play("Charged");


        //Charging anim
        systemCharger.transform.position = player.transform.position;
        systemCharger.Play();

        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
         while (System.DateTime.Now < timeToShowNextElement)
             yield return null;
        Camera.main.animation.Play("SuperBlast");
        systemCharger.Stop();
        ActiveP = false;


        if (Application.loadedLevelName != "StoryScene")

            PlayerScript.ActiveSupperPower = false;
        
        readyWeapon = false;
        Moved = false;
        ActivePMega = ActivePFire = ActivePClone = false;
        PlayerScript.DontMove = false;
        // Every object tagged Enemy receives SuperIce, broadcast to it and its children without
        // requiring a receiver, except objects named exactly Cannon. Objects whose names contain
        // other or DoplerPrefab are skipped while PlayerScript.waitImMirroring is true; the else
        // pairs with the inner name test.
        foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if(alien.name!="Cannon")
                if (alien.name.Contains("other")|| alien.name.Contains("DoplerPrefab"))
                {
                    if (!PlayerScript.waitImMirroring)
                        alien.BroadcastMessage("SuperIce", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    alien.BroadcastMessage("SuperIce", SendMessageOptions.DontRequireReceiver);
                }
        }
        GameObject.Find("BlastMarker").animation.Play("Out");
        isReady3 = false;

        // For 0.3 s of wall-clock time, child 1/1 is tagged SuperIce; it then goes back to Ice.
        myTransform.GetChild(1).GetChild(1).gameObject.tag = "SuperIce";

        // Mana is taken 1.5 s into the sequence, so threshold tests until then still see the value
        // from before the attack.
        Mana.reduceMana(110);


        myTransform.GetChild(1).GetChild(0).transform.position = player.transform.position;
        myTransform.GetChild(1).GetChild(0).transform.particleSystem.Play();

        timeToShowNextElement = System.DateTime.Now.AddSeconds(0.3f);
        while (System.DateTime.Now < timeToShowNextElement)
            yield return null;

        myTransform.GetChild(1).GetChild(1).gameObject.tag = "Ice";
        timeToShowNextElement = System.DateTime.Now.AddSeconds(0.00001f);
        while (System.DateTime.Now < timeToShowNextElement)
            yield return null;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation["CannonAnim"].time = GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation["CannonAnim"].length;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation["CannonAnim"].speed = -1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation["CannonAnim"].time = GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation["CannonAnim"].length;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation["CannonAnim"].speed = -1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation["CannonAnim"].time = GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation["CannonAnim"].length;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation["CannonAnim"].speed = -1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation["CannonAnim"].time = GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation["CannonAnim"].length;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation["CannonAnim"].speed = -1;
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(0).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(1).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(2).animation.Play("CannonAnim");
        GameObject.Find("SuperWeaponGunsHolder").transform.GetChild(3).animation.Play("CannonAnim");
        if (Application.loadedLevelName != "StoryScene")

            PlayerScript.ActiveSupperPower = false;
        
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
         while (System.DateTime.Now < timeToShowNextElement)
             yield return null;
        timeToShowNextElement = System.DateTime.Now.AddSeconds(1);
         while (System.DateTime.Now < timeToShowNextElement)
             yield return null;
        // Each button gets its full mesh, idle animation and collider back only if current mana
        // covers its cost: 60 for blast, 110 for mega, 50 for salvo.
        if (Mana.GetMana2() >= 60)
        {
            renderer2.mesh = fullTextureBlast;
            renderer2.gameObject.collider.enabled = true;
            renderer2.transform.GetChild(0).animation.Play();
            renderer2.gameObject.collider.enabled = true;
        }
        if (Mana.GetMana2() >= 110)
        {
            renderer3.mesh = fullTextureMega;
            renderer3.gameObject.collider.enabled = true;
            renderer3.transform.GetChild(0).animation.Play();
            renderer3.gameObject.collider.enabled = true;
        }
        if (Mana.GetMana2() >= 50)
        {
            renderer1.mesh = fullTextureSalvo;
            renderer1.transform.GetChild(0).animation.Play();
            renderer1.gameObject.collider.enabled = true;
        }
    }
    /// <summary>
    /// Fires the blast. It first disables the blast button, clears DontMove, hides the marker,
    /// starts FadeOut, takes 60 mana and plays the cannon forward. Only if ActiveP is true when it
    /// starts does it, 0.35 s later, turn and fire the cannon and send RegularBlast to enemies.
    /// About 0.71 s after that the particles hide, and 1 s later the blast button returns if mana
    /// is at least 60.
    /// </summary>
    IEnumerator FireWeaponPower(Vector2 tpos)
    {
        renderer2.transform.GetChild(0).animation.Stop();
        renderer2.mesh = fillingTextureBlast;
        renderer2.gameObject.collider.enabled = false;
        PlayerScript.DontMove = false;
        ActivePFire = ActivePClone = false;
        GameObject.Find("BlastMarker").animation.Stop();
        if (BeginScript.soundOn)
            MegaBlastSound.audio.Stop();
        GameObject.Find("BlastMarker").renderer.enabled = false;

        //New fade anim

       
          StartCoroutine("FadeOut");
        
        readyWeapon = false;

        if (Application.loadedLevelName == "StoryScene")
            GameObject.Find("Manager").GetComponent<LevelManager>().SendMessage("ActivatedBlastOn");

        // The 60 mana is taken before the ActiveP test, so it is spent whether or not the firing
        // section below runs.
        Mana.reduceMana(60);
        Moved = false;
        myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].time = 0;
        myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].speed = 1;
        StartCoroutine(AnimationExtensions.Play(myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation, "CannonAnim", false, x => { }));
        // ActiveP is read during the StartCoroutine call itself, since everything up to the first
        // yield runs synchronously. Every caller sets ActiveP true before the call and false right
        // after it.
        if (ActiveP)
        {
            yield return new WaitForSeconds(0.35f);
            ActiveP = false;

            if (Application.loadedLevelName != "StoryScene")

                PlayerScript.ActiveSupperPower = false;
            
            Vector2 pos = new Vector2(tpos.x - scrnCntrX, tpos.y - scrnCntrY);
            float posX = pos.x / aspectRatioW;
            float posY = pos.y / aspectRatioH;

            float angle = Mathf.Atan2(posY + cameraP.transform.position.y, posX) * Mathf.Rad2Deg;
            if (angle < 0)
            {
                angle = 360 + angle;
            }
            if (angle >= 90)
            {
                angle -= 90;
            }
            else
            {
                angle = 270 + angle;
            }
            // The shot direction is the player's own z rotation. It replaces the pointer angle
            // computed above, so tpos does not steer the cannon, the particles or RegularBlast.
            angle = player.transform.eulerAngles.z;

            // startRotation is in radians and equals (-angle + 45 - 90) degrees; for example, a
            // player z of 90 gives -135 degrees, about -2.356 radians.
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(1).transform.particleSystem.startRotation = (-angle + 45 - 90) * Mathf.Deg2Rad;
            // Stops a FadeIn still running from the E hold, so it cannot move or fade the cannon
            // again after the shot.
            StopCoroutine("FadeIn");
            myTransform.GetChild(1).GetChild(3).transform.position = Vector3.zero;
            myTransform.GetChild(1).GetChild(3).rotation = Quaternion.Euler(0, 0, angle);
            Quaternion.RotateTowards(transform.GetChild(1).GetChild(3).transform.rotation, Quaternion.Euler(0, 0, angle), 360);
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(1).transform.renderer.enabled = true;
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(1).transform.particleSystem.Play();
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].time = myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].length;
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation["CannonAnim"].speed = -1;
            myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(0).animation.Play("CannonAnim");
            if (BeginScript.soundOn)
                BlastSound.audio.Play();

            myTransform.GetChild(1).GetChild(2).transform.position = new Vector3(myTransform.GetChild(1).GetChild(2).transform.position.x,
                myTransform.GetChild(1).GetChild(2).transform.position.y, 0);
            // Each Enemy-tagged object and its children receive RegularBlast with the angle in
            // degrees; objects without a receiver are passed over without an error.
            foreach (GameObject alien in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                alien.BroadcastMessage("RegularBlast", angle, SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(0.00001f);
        }
        // These are WaitForSeconds waits, so unlike the waits in FireSuperWeapon they stop while
        // Time.timeScale is 0.
        yield return new WaitForSeconds(0.71f);
        myTransform.GetChild(1).GetChild(3).GetChild(0).GetChild(1).transform.renderer.enabled = false;

        yield return new WaitForSeconds(1.0f);



        // The blast button returns here only if mana is still 60 or more; otherwise the reload
        // section in Update brings it back once mana recovers.
        if (Mana.GetMana2() >= 60)
        {
            renderer2.mesh = fullTextureBlast;
            renderer2.transform.GetChild(0).animation.Play();
            renderer2.gameObject.collider.enabled = true;
        }

    }
}
