/*
 * Runs the pause menu while LevelManager.paused is set. A controller Start or Select
 * press-and-release resumes the game. A mouse or simulated-cursor press raycasts through
 * RaycastFunct, tints the hit button with AnimateButton and keeps its name in rez. The matching
 * release restores the material and, only if it lands on the same object, runs that button's
 * action: resume, restart, return to the menu, slide the PauseSettings panel, or flip BeginScript
 * sound, music and joystick flags. Flag changes are saved to PlayerPrefs and shown by swapping
 * label textures.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	/// <summary>
	/// True while the settings panel is open; resume paths use it to decide whether the panel must
	/// be snapped shut first.
	/// </summary>
	private bool settings;
	public GameObject musicTextOn;
	public GameObject musicTextOff;
	public GameObject musicTextLeft;
	public GameObject musicTextRight;
	private Moga_ControllerManager mControllerManager;
	/// <summary>
	/// Name of the object hit on the last press, kept so the release can compare against it.
	/// </summary>
	private string rez;
	
	// Use this for initialization
	void Awake ()
	{
		// If the clone is not in the scene, mControllerManager stays null.
		if(GameObject.Find("MogaControllerManager(Clone)") != null)
		{
			mControllerManager = GameObject.Find("MogaControllerManager(Clone)").GetComponent<Moga_ControllerManager>();			
		}
	}
	void Start () {
		settings = false;
		// Playing PauseSettings backward from its last frame leaves the panel in its closed pose,
		// matching settings=false.
		GameObject.Find("PauseMenu").animation.Play("PauseSettings");
			GameObject.Find("PauseMenu").animation["PauseSettings"].speed=-1f;
			GameObject.Find("PauseMenu").animation["PauseSettings"].time=GameObject.Find("PauseMenu").animation["PauseSettings"].length;
			GameObject.Find("PauseMenu").animation.Play("PauseSettings");
		//seteaza textul la sunet muzica si sound
		if(BeginScript.musicOn)
					{GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;}
				else
					{GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;}
				
				// Every toggle label reuses the musicTextOn/musicTextOff textures; writing to
				// sharedMaterial changes every renderer that shares the label's material.
				if(BeginScript.soundOn)
					{GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;}
				else
					{GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;}
				
				// A JoyPosition other than 0 or 1 leaves the joypad label as it is.
				if(BeginScript.JoyPosition==0)
					{GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;}
				
				if(BeginScript.JoyPosition==1)
					{GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;}
				
	}
	/// <summary>
	/// Static flag raised just before LoadingScene is loaded on a non-survival restart.
	/// </summary>
	public static bool restart = false;
	
	/// <summary>
	/// Set on key-down so that key-up resumes only for a press seen while paused.
	/// </summary>
	bool start;
	/// <summary>
	/// Original material of the pressed button, restored by AnimateButton on release.
	/// </summary>
	Material save;
	void Update () 
	{
		if(LevelManager.paused)
		{
			if(Moga_Input.GetKeyDown(mControllerManager.p1ButtonStart) || Moga_Input.GetKeyDown(mControllerManager.p1ButtonSelect))
			{
				
				start=true;
			}

			if(Moga_Input.GetKeyUp(mControllerManager.p1ButtonStart) || Moga_Input.GetKeyUp(mControllerManager.p1ButtonSelect))
			{
				if(start)
				{
					start=false;
					
					// Jumps the clip to time 0, the closed pose, so the next pause opens without
					// the panel showing.
					if (settings)
					{
						GameObject.Find("PauseMenu").animation.Play("PauseSettings");
						GameObject.Find("PauseMenu").animation["PauseSettings"].speed=-1f;
						GameObject.Find("PauseMenu").animation["PauseSettings"].time=0f;
					}
				
					settings=false;
					// Each resume path parks this object at (0,10,-2) and restores timeScale 1
					// before clearing the paused flag.
					transform.position=new Vector3(0f,10f,-2f);
					Time.timeScale=1f;
					LevelManager.paused=false;
				}
				
			}
			
			// simulateMouseButtonDown lets the controller cursor act as a left click.
			if(Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown)
			{
                rez = RaycastFunct(Input.mousePosition);
				// Only these names count as buttons; any other hit still stays in rez but triggers
				// nothing.
				if(rez=="MainMenu" || rez=="Restart" || rez=="Resume" || rez=="Sound" || rez=="Music" || rez=="Stick" || rez=="Settings" || rez=="SettingsSound" || rez=="SettingsJoyPad" || rez=="SettingsMusic" || rez=="ButtonPause")
					AnimateButton(GameObject.Find(rez), 1);
			}
			
			
			if(Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp)
			{
				if(rez=="MainMenu" || rez=="Restart" || rez=="Resume" || rez=="Sound" || rez=="Music" || rez=="Stick" || rez=="Settings" || rez=="SettingsSound" || rez=="SettingsJoyPad" || rez=="SettingsMusic" || rez=="ButtonPause")
				{
					AnimateButton(GameObject.Find(rez), 2);

					
					// A second raycast at release means dragging off the button cancels its
					// action.
					string rezUp=RaycastFunct(Input.mousePosition);
					
					
					if(rezUp==rez)
					{
						
						if(rez=="MainMenu")
						{
							settings=false;
							Time.timeScale=1f;
							LevelManager.paused=false;
							BeginScript.Back=true;
							Application.LoadLevel("BeginScene");
						}
						
						
						if(rez=="Resume" || rez=="ButtonPause")
						{
							if (settings)
							{
								GameObject.Find("PauseMenu").animation.Play("PauseSettings");
								GameObject.Find("PauseMenu").animation["PauseSettings"].speed=-1f;
								GameObject.Find("PauseMenu").animation["PauseSettings"].time=0f;
							}
							
							
							settings=false;
							transform.position=new Vector3(0f,10f,-2f);
							Time.timeScale=1f;
							LevelManager.paused=false;
							
							// Clearing rez keeps a later release from replaying Resume.
							rez=rezUp=string.Empty;
						}
						
						if(rez=="Restart")
						{
							settings=false;
							transform.position=new Vector3(0f,10f,-2f);
							Time.timeScale=1f;
							LevelManager.paused=false;
							PlayerScript.gainedPoints=0;
							PlayerScript.gainedenergyPoints=0;
							// Points are reset in both branches. Normal mode reloads through
							// LoadingScene with restart set, while survival (Survival==1) loads
							// PlayScene at Level 1 directly.
							if(BeginScript.Survival!=1){
							restart=true;
							Application.LoadLevel("LoadingScene");
							}
							else{
							
							LevelManager.Level=1;
							Application.LoadLevel("PlayScene");
							}
		
							
						}

						

						if(rez=="SettingsMusic")
						{
							// Music is started or stopped on all three tracks at once.
							BeginScript.musicOn=!BeginScript.musicOn;
							if(BeginScript.musicOn)
							{
								GameObject.Find("MusicBasic").audio.Play();
								GameObject.Find("MusicBoss").audio.Play();
								GameObject.Find("MusicRegular").audio.Play();
							}
							else
							{
								GameObject.Find("MusicBasic").audio.Stop();
								GameObject.Find("MusicBoss").audio.Stop();
								GameObject.Find("MusicRegular").audio.Stop();
							}
							
							// Stored as 1 or 0 so the setting persists across sessions.
							PlayerPrefs.SetInt("musicOn", BeginScript.musicOn ? 1: 0);
							
							
							if(BeginScript.musicOn)
								GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;
							else
								GameObject.Find("SettingsMusicText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;
							
						}
						
						if(rez=="SettingsSound")
						{
							BeginScript.soundOn=!BeginScript.soundOn;
							
							PlayerPrefs.SetInt("soundOn", BeginScript.soundOn ? 1: 0);
							
							if(BeginScript.soundOn)
								GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;
							else
								GameObject.Find("SettingsSoundText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;
							
						}
						
						if(rez=="SettingsJoyPad")
						{
							// Flips between 0 and 1, e.g. 1 gives (1+1)%2 = 0; an out-of-range 3
							// also gives 0.
							BeginScript.JoyPosition=(BeginScript.JoyPosition+1)%2;
							
							PlayerPrefs.SetInt("JoyPosition", BeginScript.JoyPosition);
							
							
							if(BeginScript.JoyPosition==0)
							{
								
								GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture=musicTextOff.renderer.material.mainTexture;
								
								GameObject.Find("Single Joystick").GetComponent<Joystick>().Disable();
			
								// In this branch JoyPosition is 0, so both conditionals give false
								// and hide the joystick texture and the base's first child.
								GameObject.Find("Single Joystick").GetComponent<GUITexture>().enabled = BeginScript.JoyPosition>0 ? true : false;
			
								 GameObject.Find("joypad_Base").transform.GetChild(0) .renderer.enabled = BeginScript.JoyPosition>0 ? true : false;
								 
								 
							}
							if(BeginScript.JoyPosition==1)
							{
							
								GameObject.Find("SettingsJoyPadText").renderer.sharedMaterial.mainTexture=musicTextOn.renderer.material.mainTexture;
								
								 GameObject.Find("Single Joystick").GetComponent<GUITexture>().enabled = BeginScript.JoyPosition>0 ? true : false;
			
								 GameObject.Find("joypad_Base").transform.GetChild(0) .renderer.enabled = BeginScript.JoyPosition>0 ? true : false;
								 
								 
								// Anchors the joystick at 15% of screen width and height, e.g.
								// (192,108) on a 1280x720 screen. The base object is moved to the
								// world point for that pixel at depth 1.
								GameObject.Find("Single Joystick").GetComponent<Joystick>().EnableL(new Vector3(Screen.width*0.15f,Screen.height*0.15f,1f));
								GameObject.Find("joypad_Base").transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.15f,Screen.height*0.15f,1f));
								
							}
						}
						
						if(rez=="Sound")
						{
							BeginScript.soundOn=!BeginScript.soundOn;
							
							PlayerPrefs.SetInt("soundOn", BeginScript.soundOn ? 1: 0);
							
							// The first child appears to act as a marker and is shown only while
							// sound is off.
							GameObject.Find("Sound").transform.GetChild(0) .renderer.enabled = !BeginScript.soundOn;
						}
						
						if(rez=="Music")
						{
							BeginScript.musicOn=!BeginScript.musicOn;
							
							PlayerPrefs.SetInt("musicOn", BeginScript.musicOn ? 1: 0);
							
							GameObject.Find("Music").transform.GetChild(0) .renderer.enabled = !BeginScript.musicOn;
						}

						
						if(rez=="Settings")
						{
							// Opening sets speed 1 at time=length and closing sets speed -1 at
							// time 0. Both then play the same clip.
							settings=!settings;
							
							if(settings)
							{
								GameObject.Find("PauseMenu").animation["PauseSettings"].speed=1f;
								GameObject.Find("PauseMenu").animation["PauseSettings"].time=GameObject.Find("PauseMenu").animation["PauseSettings"].length;
							}
							else
							{
								GameObject.Find("PauseMenu").animation["PauseSettings"].speed=-1f;
								GameObject.Find("PauseMenu").animation["PauseSettings"].time=0f;
							}
							GameObject.Find("PauseMenu").animation.Play("PauseSettings");
						}
						
						
						// The click sound plays after any matched button, including MainMenu,
						// whenever sound is on.
						if(BeginScript.soundOn)
							GameObject.Find("ClicksSound").audio.Play();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Onoff 1 swaps in a copy of the material with alpha 0.8, and any other value restores save.
	/// Because save holds one material, each press must be followed by its release before another
	/// button is pressed.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff==1)
		{
			save = btn.renderer.sharedMaterial;
			Material newBtn = new Material(btn.renderer.sharedMaterial);
			newBtn.color=new Color(save.color.r,save.color.g,save.color.b, 0.8f);
			btn.renderer.sharedMaterial=newBtn;
		}		
		else
		{
			// Only the temporary copy is destroyed, never the shared original.
			if(btn.renderer.sharedMaterial!=save)
				Destroy(btn.renderer.sharedMaterial);
			btn.renderer.sharedMaterial=save;
		}
		
	}
	
	/// <summary>
	/// Returns the name of the first object hit within 30 units, or an empty string if nothing is
	/// hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
    {
        // With the simulated cursor, the ray starts at the cursor object and points along world
        // forward, and tach is not used.
        if (MogaCursorScript.simulateMouseButtonUp || MogaCursorScript.simulateMouseButtonDown)
        {
            RaycastHit hit;
            if (Physics.Raycast(GameObject.Find("cursor").transform.position, Vector3.forward, out hit, 30f))
            {
                return hit.transform.name;
            }
            else
            {
                return string.Empty;
            }
        }
        // Otherwise the ray is cast from the main camera through the given screen position.
        Ray ray = Camera.main.ScreenPointToRay(tach + 4.71f * Vector3.forward);
		RaycastHit hit2;
		if (Physics.Raycast(ray, out hit2, 30f))
		{
			return hit2.transform.name;
		}
		return string.Empty;
	}
		
}
