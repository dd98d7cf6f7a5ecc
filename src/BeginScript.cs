/*
 * Runs the main menu: it lays out screen-anchored items, restores saved settings and achievement
 * progress from PlayerPrefs, and turns taps or the Moga cursor into button actions. A press stored
 * in rez by RaycastFunct dims the button through AnimateButton, and the release fires an action
 * only when it lands on the same object, so a press must come before its release. Menu choices and
 * settings sit in static fields, which keep their values across scene loads, and each settings
 * toggle writes PlayerPrefs at once. On Android, Quit and Escape call methods on the current
 * activity through the Java bridge.
 */
using UnityEngine;

public class BeginScript : MonoBehaviour
{
    public static bool musicOn,soundOn = false;
	public GameObject musicTextOn,musicTextOff;
	public static bool Back;
	public static int JoyPosition;
    public GameObject SoundsHolder;
	GameObject MenuSound;
    /// <summary>
    /// Awake runs before Start, so the rate values are reset to -1 here and only replaced in Start
    /// when saved keys exist.
    /// </summary>
    private void Awake()
    {
        var center_y = Screen.height / 2;
        var center_x = Screen.width / 2;
        // pixelPerUnit is screen pixels per world unit for this object's orthographic camera; a
        // 720-pixel-high screen with orthographicSize 5 gives 72.
        var pixelPerUnit = Screen.height / (camera.orthographicSize * 2);
       
        // Places moreApps at 7.5% across and 12% up the screen, measured from the center and
        // converted to world units; at 1280x720 with 72 pixels per unit that is x = (96 - 640) /
        // 72 ≈ -7.56 and y = (86.4 - 360) / 72 ≈ -3.8.
        GameObject.Find("moreApps").transform.position = new Vector3(((Screen.width * 0.075f) - center_x) / pixelPerUnit, ((Screen.height *0.12f) - center_y) / pixelPerUnit, 3.5f);

		PlayerScript.rate = -1;
		PlayerScript.rate2 = -1;

    }
    Material save;
    /// <summary>
    /// Builds a "#RRGGBB" string by truncating each 0..1 channel times 255 to an int and printing
    /// it as two uppercase hex digits; (1, 0.5, 0) gives 255, 127, 0 and "#FF7F00".
    /// </summary>
    static string HexConverter(Color color)
    {
        int r = (int)(color.r * 255);
        int g = (int)(color.g * 255);
        int b = (int)(color.b * 255);


        return "#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2");

    }
    void Start()
    {
        string savee1 = string.Empty, savee2 = string.Empty, savee3 = string.Empty;
        savee1 = PlayerPrefs.GetString("Save1");
        savee2 = PlayerPrefs.GetString("Save2");
        savee3 = PlayerPrefs.GetString("Save3");

        // GetString returns an empty string for a missing key, so Survival stays disabled and
        // greyed until at least one of the three save slots holds data.
        if (savee1 == string.Empty && savee2 == string.Empty && savee3 == string.Empty)
        {
            GameObject.Find("Survival").collider.enabled = false;
            GameObject.Find("Survival").renderer.material.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
        else
        {
            GameObject.Find("Survival").collider.enabled = true;
            GameObject.Find("Survival").renderer.material.color = Color.white;
        }
        // Restores normal time scale on entering the menu, whatever value the previous scene left.
        Time.timeScale = 1;

        if (PlayerPrefs.HasKey("rate"))
        {
            PlayerScript.rate = (PlayerPrefs.GetInt("rate"));

        }
        if (PlayerPrefs.HasKey("rate2"))
        {
            PlayerScript.rate2 = (PlayerPrefs.GetInt("rate2"));


        }
		Debug.Log("" + PlayerScript.rate);


        scrnCntrY = Screen.height / 2;
        aspectRatio = Screen.height / (camera.orthographicSize * 2);
        achievements = new int[8];

        syncAchivements = new bool[10];
        // achievements is stored as '|'-separated integers such as "2|0|0|1|0|0|0|0"; int.Parse
        // throws on a non-numeric field and more than eight fields would run past the array, while
        // syncAchivements takes up to ten flags where only "1" reads as true.
        if (PlayerPrefs.HasKey("achievements"))
        {
            string[] mas = PlayerPrefs.GetString("achievements").Split(new char[] { '|' });
            int i = 0;
            foreach (string s in mas)
            {
                achievements[i] = int.Parse(s);
                i++;
            }

            mas = PlayerPrefs.GetString("syncAchivements").Split(new char[] { '|' });
            i = 0;
            foreach (string s in mas)
            {
                syncAchivements[i] = s == "1" ? true : false;
                i++;
            }
        }
        else
        {
			// First run writes eight-zero defaults for both keys and clears the first eight
			// entries of each array, so later reads find well-formed strings.
			PlayerPrefs.SetString("achievements", "0|0|0|0|0|0|0|0");
			PlayerPrefs.SetString("syncAchivements", "0|0|0|0|0|0|0|0");

            for (int i = 0; i < achievements.Length; i++)
            {
                achievements[i] = 0;

                syncAchivements[i] = false;
            }

        }


		// Pins the logo at 96% across and up the screen, whatever its size, then moves it 7 units
		// along its own z axis.
		HolderLogo.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.96f, Screen.height * 0.96f));
        HolderLogo.transform.Translate(0, 0, 7);

        GameObject.Find("All").transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.7f, Screen.height * 0.4f));
        GameObject.Find("All").transform.Translate(0, 0, 5);

        // On a return from another scene, MovLeft plays backwards from its last frame to slide the
        // menu back in; on first entry MoveRight plays and SoundsHolder is kept alive across later
        // scene loads.
        if (Back)
        {
            animation["MovLeft"].time = animation["MovLeft"].length;
            animation["MovLeft"].speed = -1;
            animation.Play("MovLeft");
        }
        else
        {
            animation.Play("MoveRight");
            DontDestroyOnLoad(SoundsHolder);
        }

		MenuSound = GameObject.Find("MenuSound");


		// Instantiated objects take the prefab name plus "(Clone)", so these name checks create
		// each persistent manager only once even when the menu scene loads again.
		if (GameObject.Find("MogaControllerManager(Clone)") == null)
		{
			DontDestroyOnLoad(Instantiate(Resources.Load("MogaControllerManager")));
		}

		if (GameObject.Find("StartUpGameObject(Clone)") == null)
		{
			DontDestroyOnLoad(Instantiate(Resources.Load("StartUpGameObject")));
		}
		
		// Speed -1 marks the settings panel as collapsed; the first Settings click flips it to +1
		// and plays the expansion from time 0.
		GameObject.Find("All").animation["SettingsExpand"].speed = -1;

        // Missing music and sound keys default to on and a missing JoyPosition to 0, and each
        // default is written back so later reads find a value.
        if (PlayerPrefs.HasKey("musicOn"))
        {
            musicOn = PlayerPrefs.GetInt("musicOn") == 0 ? false : true;
        }
        else
        {
            musicOn = true;
            PlayerPrefs.SetInt("musicOn", musicOn ? 1 : 0);
        }

        if (PlayerPrefs.HasKey("soundOn"))
        {
            soundOn = PlayerPrefs.GetInt("soundOn") == 0 ? false : true;
        }
        else
        {
            soundOn = true;
            PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);

        }

		if (PlayerPrefs.HasKey("JoyPosition"))
		{
			JoyPosition = PlayerPrefs.GetInt("JoyPosition");
		}
		else
		{
			JoyPosition = 0;
			PlayerPrefs.SetInt("JoyPosition", JoyPosition);	
		}

		
        // musicTextOn and musicTextOff only supply textures; assigning through sharedMaterial
        // changes the material itself, so every renderer using it shows the new texture.
        // JoyPosition values other than 0 or 1 leave the joypad label unchanged.
        if (musicOn)
        {
            GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;
        }
        else
        {
            GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;
        }
        	if (soundOn)
        {
            GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;
        }
        else
        {
            GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;
        }
		if (JoyPosition == 0)
		{
			GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;
		} 

		if (JoyPosition == 1)
		{
			GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;
		} 


        // Menu music starts only when the music setting is on.
        if (musicOn)
        {
            MenuSound.audio.Play();
        }
    }
    /// <summary>
    /// Each call clears Back, so FirstScene starts loading only from a call made while Back was
    /// false, not during a return to the menu.
    /// </summary>
    public void Load()
    {
        if (!Back)
            Application.LoadLevelAsync("FirstScene");
        Back = false;
    }
	/// <summary>
	/// backingUp is set on the first Escape and never cleared in this class, so the exit handling
	/// runs once per menu instance.
	/// </summary>
	bool backingUp = false;

    // Update is called once per frame
    void Update()
    {


		if (Input.GetKeyUp(KeyCode.Escape) || MogaCursorScript.simulateEscapeUp)
		{
			if (!backingUp)
			{
				backingUp = true;
				string final = string.Empty;

				// Joins the first seven entries each followed by '|' and appends index 7, so
				// values 1,0,0,0,0,0,0,3 become "1|0|0|0|0|0|0|3".
				for (int i = 0; i < achievements.Length - 1; i++)
				{
					final += achievements[i] + "|";
				}
				final += achievements[7];

				PlayerPrefs.SetString("achievements", final);

				// While the menu is not clickable Escape starts the FlickerOut coroutine;
				// otherwise the Android activity's ShowAdOnExit method is called through
				// UnityPlayer.currentActivity.
				if (NotClickable)
				{
					StartCoroutine("FlickerOut");
				}
				else
				{
					Debug.Log("ExitCalled");
					using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{        
						using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							Debug.Log("2ExitCalled");
							obj_Activity.Call("ShowAdOnExit");
						}
					}
				}
			}
		}
        // A press records the name of the object under it in rez and dims that button; a press
        // while NotClickable clears rez so the next release does nothing.
        if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
        {
            if (!NotClickable)
            {
                rez = RaycastFunct(Input.mousePosition);
                if (rez != string.Empty)
                {
                    AnimateButton(GameObject.Find(rez), 1);
                }
            }
            else
            {
                rez = string.Empty;
            }
        }
        else if (Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp)
        {
            // rez is the button hit by the last press; it is empty when that press hit nothing or
            // came while the menu was not clickable, or before any press.
            if (rez != string.Empty)
            {
                AnimateButton(GameObject.Find(rez), 2);
                string final = RaycastFunct(Input.mousePosition);
                // The action fires only when press and release hit objects with the same name, so
                // dragging off a button before releasing cancels it.
                if (rez == final)
                {


                    if (rez == "Quit")
                    {
                        Debug.Log("ExitCalled");
                        string final2 = string.Empty;

                        for (int i = 0; i < achievements.Length - 1; i++)
                        {
                            final2 += achievements[i] + "|";
                        }
                        final2 += achievements[7];

                        PlayerPrefs.SetString("achievements", final2);
                        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {        
                            using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                obj_Activity.Call("ShowAdOnExit");

                            }
                        }
                    }
                    // Campain and Survival both stop the logo loop and glow, record the mode in
                    // the static Survival (0 or 1) and play MovLeft forward from its start.
                    if (rez == "Campain")
                    {
                        Survival = 0;
                        GameObject.Find("LogoLoopSounds").audio.Stop();
                        GameObject.Find("triGlow_0").animation.Stop();
                        animation["MovLeft"].time = 0;
                        animation["MovLeft"].speed = 1;
                        animation.Play("MovLeft");
                    }
                    if (rez == "Survival")
                    {
                        Survival = 1;
                        GameObject.Find("LogoLoopSounds").audio.Stop();
                        GameObject.Find("triGlow_0").animation.Stop();
                        animation["MovLeft"].time = 0;
                        animation["MovLeft"].speed = 1;
                        animation.Play("MovLeft");
                    }
                    if (rez == "Settings")
                    {
                        // Flipping the sign toggles between expanding and collapsing; a reversed
                        // clip starts from its end and a forward one from 0, so each click plays
                        // the full motion the other way.
                        GameObject.Find("All").animation["SettingsExpand"].speed = -GameObject.Find("All").animation["SettingsExpand"].speed;
                        if (GameObject.Find("All").animation["SettingsExpand"].speed < 0)
                        {
                            GameObject.Find("All").animation["SettingsExpand"].time = GameObject.Find("All").animation["SettingsExpand"].length;
                        }
                        else
                        {
                            GameObject.Find("All").animation["SettingsExpand"].time = 0;
                        }
                        GameObject.Find("All").animation.Play();
                    }
                    if (rez == "moreApps")
                    {
						// Any exception from the Java call is caught and ignored, so the menu
						// carries on if the call fails.
						try
						{
							using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							{        
								using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
								{
									obj_Activity.Call("moreapps");
								}
							}
						}
						catch(System.Exception)
						{}
                    }
                    if (rez == "SettingsMusic")
                    {
                        musicOn = !musicOn;
                        PlayerPrefs.SetInt("musicOn", musicOn ? 1 : 0);
                        if (musicOn)
                        {
                            GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;
                            MenuSound.audio.Play();
                        }
                        else
                        {
                            GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;
                            MenuSound.audio.Stop();
                        }
                    }
                    if (rez == "SettingsSound")
                    {
                        soundOn = !soundOn;
                        PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
                        if (soundOn)
                        {
                            GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;

                        }
                        else
                        {
                            GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;

                        }
						// Turning sound off also stops the logo loop sound; turning it back on
						// does not restart it.
						if (!soundOn)
						{
							GameObject.Find("LogoLoopSounds").audio.Stop();
						}
                    }
					if (rez == "SettingsJoyPad")
					{
						// (0 + 1) % 2 = 1 and (1 + 1) % 2 = 0, so the joypad setting alternates
						// between its two positions and is saved at once.
						JoyPosition = (JoyPosition+1)%2;
						PlayerPrefs.SetInt("JoyPosition", JoyPosition);

						if (JoyPosition == 0)
						{
							GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture = musicTextOff.renderer.material.mainTexture;
						} 
						
						if (JoyPosition == 1)
						{
							GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture = musicTextOn.renderer.material.mainTexture;
						} 

					}
                }
                // The click sound plays for every release that follows a recorded press, whether
                // or not the release landed on the same button.
                if (soundOn)
                {
                	GameObject.Find("ClickSounds").audio.Play();
                }
            }
        }
    }
    /// <summary>
    /// Name of the object hit by the last accepted press, or empty.
    /// </summary>
    string rez = string.Empty;
    public bool NotClickable = false;
    /// <summary>
    /// Static, so the achievement counts loaded here can be read and changed by any script through
    /// BeginScript.achievements.
    /// </summary>
    public static int[] achievements;
    public static bool[] syncAchivements;
    float timeClicked;
    public TextMesh novitekst;
    float scrnCntrY;
    float aspectRatio;
	public GameObject HolderLogo;
	/// <summary>
	/// 0 after Campain, 1 after Survival; static, so the choice outlives the menu scene.
	/// </summary>
	public static int Survival;
    /// <summary>
    /// Onoff 1 keeps the button's material and shows a 60% alpha copy; any other value puts the
    /// kept one back and destroys the copy. The press must come before the release, or save is
    /// null.
    /// </summary>
    void AnimateButton(GameObject btn, int Onoff)
    {
        // An object with this exact name is never dimmed or restored.
        if (btn.name != "achivments valranex")
        {
            if (Onoff == 1)
            {
                save = btn.renderer.sharedMaterial;

                Material mat = new Material(btn.renderer.sharedMaterial);
                mat.color = new Color(save.color.r, save.color.g, save.color.b, 0.6f);

                btn.renderer.sharedMaterial = mat;
            }
            else
            {
                if (btn.renderer.sharedMaterial != save)
                    Destroy(btn.renderer.sharedMaterial);
                btn.renderer.sharedMaterial = save;
            }
        }
    }
    /// <summary>
    /// Returns the name of the first collider hit within 30 units, or an empty string. Simulated
    /// Moga clicks cast from the cursor object's position along world +Z; real input casts through
    /// the main camera at screen position tach. Callers compare these names, so buttons are told
    /// apart only by name.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Ray ray;
		if (MogaCursorScript.simulateMouseButtonUp || MogaCursorScript.simulateMouseButtonDown)
		{
			RaycastHit hit2;
			if (Physics.Raycast(GameObject.Find("cursor").transform.position, Vector3.forward, out hit2, 30))
			{
				return hit2.transform.name;
			}
			else 
				return string.Empty;
		}

		else
		{
			ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 30))
			{
				return hit.transform.name;
			}
			else return string.Empty;
		}
    }
}
