/*
 * Runs the results screen shown after a level. Start fills the score labels and credits the
 * level's money and energy to PlayerScript at once. It then either starts Count, which animates
 * the bonus totals and picks a grade, or, after a game over, schedules Ajmooo to show the F grade.
 * Update handles taps: while the rating prompt is up it only checks the Yes and No buttons.
 * Otherwise, three seconds after Start, the first tap skips the count and a later tap starts the
 * leaving animation. Count and Update share clickedFirst, which marks that the totals are final.
 */
using System;
using UnityEngine;
using System.Collections;


public class FirstWin : MonoBehaviour {
  /// <summary>
  /// Name of the object hit by the last press or release raycast, or empty; the release uses it to
  /// restore the pressed button before raycasting again.
  /// </summary>
  private string rez = string.Empty;
  /// <summary>
  /// True once the totals are final, whether from the game-over path, the end of Count or a skip
  /// tap; Count's loop stops when it turns true, and the next tap then leaves the screen.
  /// </summary>
  private bool clickedFirst;
  /// <summary>
  /// Keeps the leaving animation and click sound from starting more than once.
  /// </summary>
  private bool loadNext;
  /// <summary>
  /// Time of Start; Update ignores taps for the first three seconds after it.
  /// </summary>
  private float timeSt;
  /// <summary>
  /// While true, Update only handles the rating prompt's buttons.
  /// </summary>
  private bool rateThisApp;
  private bool TapAny;
  /// <summary>
  /// Material the pressed button had, kept so the release can put it back.
  /// </summary>
  private Material save;

  // Use this for initialization
  void Start() {
    PlayerScript.waitImMirroring = false;
    StartCoroutine("Playy");
    timeSt = Time.time;
    GameObject.Find("enmykilled").GetComponent<TextMesh>().text = PlayerScript.enemysKilled + "/" + LevelManager.maxEnemys + ":" + LevelManager.remHealth;
    // Resets the time scale to 1 so the timed waits in Playy and Count and the animations run at
    // normal speed.
    Time.timeScale = 1;
    animation.Play("MovLeft1");
    if (BeginScript.musicOn)
      GameObject.Find("MenuSound").audio.Play();
    GameObject.Find("Level").GetComponent<TextMesh>().text = "Level: " + LevelManager.Level;
    // A passed level credits the full bonus here at once; Count only animates the same sums on the
    // labels.
    if (!PlayerScript.Gameover) {
      GameObject.Find("Barrier").GetComponent<TextMesh>().text = LevelManager.remHealth.ToString("F0") + '%';
      GameObject.Find("TotalPoints").GetComponent<TextMesh>().text = PlayerScript.gainedPoints + "";
      GameObject.Find("TotalEnergy").GetComponent<TextMesh>().text = PlayerScript.gainedenergyPoints + "";
      // Money gained is the points, plus maxmultiplier percent of them, plus a barrier share of a
      // tenth of remHealth/100 of them; e.g. 200 points with maxmultiplier 50 give 200 + 100, plus
      // the barrier share.
      PlayerScript.money += (int)(PlayerScript.gainedPoints + PlayerScript.gainedPoints * PlayerScript.maxmultiplier / 100 + PlayerScript.gainedPoints * (LevelManager.remHealth / 100) / 10);
      // Energy uses the same three parts at half the rates, with divisors 200 and 20.
      PlayerScript.energyPoints += (int)(PlayerScript.gainedenergyPoints + PlayerScript.gainedenergyPoints * PlayerScript.maxmultiplier / 200 + PlayerScript.gainedenergyPoints * (LevelManager.remHealth / 100) / 20);
      // Any exception from starting the count is swallowed.
      try {
        StartCoroutine("Count");
      }
      catch (Exception) {
      }
      
      // Reports the passed level number to the Android activity's PassedLevel method; any
      // exception from the Java bridge or the call is swallowed, so the results screen carries on.
      try {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
          using (
            AndroidJavaObject obj_Activity =
              cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
            ) {
            obj_Activity.Call("PassedLevel",
                              LevelManager.
                                Level
              );
          }
        }
      }
      catch (Exception) {
      }
    }

    else {
      // A game over awards a fixed 50 energy and no multiplier or barrier bonus.
      PlayerScript.gainedenergyPoints = 50;
      // The totals are final at once, so the first tap after three seconds leaves instead of
      // skipping.
      clickedFirst = true;
      GameObject.Find("Barrier").GetComponent<TextMesh>().text = "0%";
      GameObject.Find("TotalPoints").GetComponent<TextMesh>().text = PlayerScript.gainedPoints.ToString("F0");
      GameObject.Find("TotalEnergy").GetComponent<TextMesh>().text = PlayerScript.gainedenergyPoints.ToString("F0");
      PlayerScript.money += PlayerScript.gainedPoints;
      PlayerScript.energyPoints += PlayerScript.gainedenergyPoints;
      // Shows the F grade one second later; Count never runs on this path.
      Invoke("Ajmooo", 1);
      // Reports the level to the activity's KilledOnLevel method; failures are swallowed.
      try {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
          using (
            AndroidJavaObject obj_Activity =
              cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
            ) {
            obj_Activity.Call("KilledOnLevel",
                              LevelManager.
                                Level
              );
          }
        }
      }
      catch (Exception) {
      }
    }

  }

  /// <summary>
  /// Grade display for a game over: flags the F grade in achievements[6], shows the F textures with
  /// the glow and particle effects off, and may open the rating prompt.
  /// </summary>
  void Ajmooo() {
    // achievements[6] keeps one decimal digit per grade: ten-thousands for A, thousands for B,
    // hundreds for C, tens for D and units for F. A digit is set to 1 only while it is 0, so once
    // all five grades are reached the value is 11111; e.g. 11110 becomes 11111 here and the unlock
    // sound plays.
    if (BeginScript.achievements[6] % 10 == 0) {
      BeginScript.achievements[6]++;
      if (BeginScript.achievements[6] == 11111 * 1)
        if (BeginScript.soundOn)
          GameObject.Find("UnlockSound").audio.Play();
    }
    GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeF") as Texture;
    GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeFGlow") as Texture;
    GameObject.Find("Particle System 2").particleSystem.renderer.enabled = false;
    GameObject.Find("Particle System").particleSystem.renderer.enabled = false;
    GameObject.Find("Grade2").animation.enabled = false;
    GameObject.Find("GradeGlow").animation.enabled = false;
    GameObject.Find("GradeL").animation["GradeL"].speed = 1;
    GameObject.Find("GradeGlow").animation["Grade"].speed = 1;
    GameObject.Find("GradeL").animation.Play();
    GameObject.Find("GradeGlow").animation.Play();

    // Every fifth level above the last recorded rate opens the rating prompt; storing the level in
    // rate keeps it from reopening on that level.
    if (LevelManager.Level % 5 == 0 && LevelManager.Level > PlayerScript.rate) {
      TapAny = true;
      rateThisApp = true;
      PlayerScript.rate = LevelManager.Level;
      // Speed 1 from time 0 plays the prompt's show animation forward; Update plays it backwards
      // to hide it.
      GameObject.Find("RateApp").animation["rateAppAnimation"].speed = 1;
      GameObject.Find("RateApp").animation["rateAppAnimation"].time = 0;
      GameObject.Find("RateApp").animation.Play("rateAppAnimation");
    }
    if (BeginScript.soundOn)
      GameObject.Find("GradeFSound").audio.Play();
  }

  /// <summary>
  /// Shows the tap message after three seconds unless this level may show a prompt. Those levels
  /// are a multiple of 5 above rate, one past a multiple of 5 above rate2, or three past a multiple
  /// of 5 from level 13 on. In the rating cases, Update plays the tap message once the prompt is
  /// answered.
  /// </summary>
  private IEnumerator Playy() {
    yield return new WaitForSeconds(3);
    if ((LevelManager.Level % 5 == 0 && LevelManager.Level > 4 && LevelManager.Level > PlayerScript.rate) || ((LevelManager.Level - 1) % 5 == 0 && LevelManager.Level > 5 && LevelManager.Level > PlayerScript.rate2) || ((LevelManager.Level - 3) % 5 == 0 && LevelManager.Level > 8)) {
    }
    else
      GameObject.Find("TapMessage").animation.Play();
  }

  /// <summary>
  /// Counts the bonuses onto the display in steps of a tenth of what remains, until done or
  /// skipped, then grades the level.
  /// </summary>
  private IEnumerator Count() {
    yield return new WaitForSeconds(1);
    if (BeginScript.soundOn)
      GameObject.Find("CountSound").audio.Play();
    // The labels start at the raw gains and each bonus part counts down into them; the parts use
    // the same formulas as Start's credit.
    int totalAdd = PlayerScript.gainedPoints;
    int multAdd = PlayerScript.gainedPoints * PlayerScript.maxmultiplier / 100;
    int barrierAdd = (int)(PlayerScript.gainedPoints * (LevelManager.remHealth / 100) / 10);
    int totalAddEnergy = PlayerScript.gainedenergyPoints;
    int multAddEnergy = PlayerScript.gainedenergyPoints * PlayerScript.maxmultiplier / 200;
    int barrierAddEnergy = (int)(PlayerScript.gainedenergyPoints * (LevelManager.remHealth / 100) / 20);
    // Each pass moves a tenth of each remaining part, rounded down, and moves the whole remainder
    // once it is under 10. E.g. a bonus of 100 goes 10, 9, 8, 7, 6, 6, … and ends with one step of
    // the last 9 or fewer. A skip tap sets clickedFirst and ends the loop.
    while ((multAdd != 0 || barrierAdd != 0 || multAddEnergy != 0 || barrierAddEnergy != 0) && !clickedFirst) {
      int val;
      if (multAdd > 0) {
        val = multAdd / 10;
        if (val == 0)
          val = multAdd;
        totalAdd += val;
        multAdd -= val;
      }
      if (multAddEnergy > 0) {
        val = multAddEnergy / 10;
        if (val == 0)
          val = multAddEnergy;
        totalAddEnergy += val;
        multAddEnergy -= val;
      }
      if (barrierAdd > 0) {
        val = barrierAdd / 10;
        if (val == 0)
          val = barrierAdd;
        totalAdd += val;
        barrierAdd -= val;
      }
      if (barrierAddEnergy > 0) {
        val = barrierAddEnergy / 10;
        if (val == 0)
          val = barrierAddEnergy;
        totalAddEnergy += val;
        barrierAddEnergy -= val;
      }
      GameObject.Find("TotalPoints").GetComponent<TextMesh>().text = totalAdd.ToString("F0");
      GameObject.Find("TotalEnergy").GetComponent<TextMesh>().text = totalAddEnergy.ToString("F0");
      // Waits at least a frame per pass, so the counting speed follows the frame rate.
      yield return new WaitForSeconds(.001f);
    }

    // The grade score is the mean of remaining health and kill percentage; the cast keeps the kill
    // ratio from integer division. E.g. health 80 with 9 of 10 kills gives (80 + 90) / 2 = 85,
    // which is not above 85 and so grades B.
    float valuee = (LevelManager.remHealth + 100 * ((float)PlayerScript.enemysKilled / LevelManager.maxEnemys)) / 2;
    GameObject.Find("CalcValue").GetComponent<TextMesh>().text = valuee + "";
    // Bands: above 85 is A, above 70 B, above 60 C, above -10 D, otherwise F; each band sets its
    // achievements[6] digit as described in Ajmooo.
    if (valuee > 85) {
      GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeA") as Texture;
      GameObject.Find("Grade2").renderer.enabled = true;
      GameObject.Find("Grade2").animation.enabled = true;
      GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeAGlow") as Texture;
      if (BeginScript.soundOn)
        GameObject.Find("GradeASound").audio.Play();
      BeginScript.achievements[3]++;
      // Adds 10000 only while the value is below 10000, marking the A grade.
      if (BeginScript.achievements[6] / 10000 == 0) {
        BeginScript.achievements[6] += 10000;
      }
    }
    else if (valuee > 70) {
      if (BeginScript.achievements[6] % 10000 / 1000 == 0) {
        BeginScript.achievements[6] += 1000;
      }
      GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeB") as Texture;
      GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeBGlow") as Texture;
      GameObject.Find("Grade2").renderer.enabled = true;
      GameObject.Find("Grade2").animation.enabled = true;
      if (BeginScript.soundOn)
        GameObject.Find("GradeBSound").audio.Play();
      // Lower grades turn off more effects: B hides one particle system, C and D hide both, and D
      // also stops the glow animation.
      GameObject.Find("Particle System 2").particleSystem.renderer.enabled = false;
    }
    else if (valuee > 60) {
      if (BeginScript.achievements[6] % 1000 / 100 == 0) {
        BeginScript.achievements[6] += 100;
      }
      GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeC") as Texture;
      GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeCGlow") as Texture;
      GameObject.Find("Grade2").renderer.enabled = true;
      GameObject.Find("Grade2").animation.enabled = true;
      if (BeginScript.soundOn)
        GameObject.Find("GradeCSound").audio.Play();
      GameObject.Find("Particle System 2").particleSystem.renderer.enabled = false;
      GameObject.Find("Particle System").particleSystem.renderer.enabled = false;
    }
    else if (valuee > -10) {
      if (BeginScript.achievements[6] % 100 / 10 == 0) {
        BeginScript.achievements[6] += 10;
      }
      GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeD") as Texture;
      GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeDGlow") as Texture;
      GameObject.Find("Grade2").renderer.enabled = true;
      GameObject.Find("Grade2").animation.enabled = true;
      if (BeginScript.soundOn)
        GameObject.Find("GradeDSound").audio.Play();
      GameObject.Find("Particle System 2").particleSystem.renderer.enabled = false;
      GameObject.Find("Particle System").particleSystem.renderer.enabled = false;
      GameObject.Find("GradeGlow").animation.enabled = false;
    }
    else {
      if (BeginScript.achievements[6] % 10 == 0) {
        BeginScript.achievements[6]++;
      }
      GameObject.Find("GradeL").renderer.material.mainTexture = Resources.Load("texts/gradeF") as Texture;
      GameObject.Find("Grade2").renderer.material.mainTexture = Resources.Load("texts/gradeFGlow") as Texture;

      if (BeginScript.soundOn)
        GameObject.Find("GradeFSound").audio.Play();
      GameObject.Find("Particle System 2").particleSystem.renderer.enabled = false;
      GameObject.Find("Particle System").particleSystem.renderer.enabled = false;
      GameObject.Find("Grade2").animation.enabled = false;
      GameObject.Find("GradeGlow").animation.enabled = false;
      GameObject.Find("Grade2").renderer.enabled = false;
    }

    LevelManager.maxEnemys = 0;
    if (BeginScript.soundOn)
      GameObject.Find("CountSound").audio.Stop();
    // Set here as well as by a skip tap, since the loop can also end by running out of bonus.
    clickedFirst = true;
    // The grade animations replay at half speed.
    GameObject.Find("GradeL").animation["GradeL"].speed = .5f;
    GameObject.Find("Grade2").animation["GradeL2"].speed = .5f;
    GameObject.Find("GradeGlow").animation["Grade"].speed = .5f;
    GameObject.Find("Grade2").animation["GradeL2"].layer = 2;
    GameObject.Find("GradeL").animation["GradeL"].layer = 3;
    GameObject.Find("GradeL").animation.Play();
    GameObject.Find("Grade2").animation.Play("GradeL2");
    GameObject.Find("GradeGlow").animation.Play();
    yield return new WaitForSeconds(.001f);
    yield return new WaitForSeconds(1.2f);
    // Same rating condition as Playy's first case, checked about 1.2 seconds after the grade
    // appears.
    if (LevelManager.Level % 5 == 0 && LevelManager.Level > 4 && LevelManager.Level > PlayerScript.rate) {
      TapAny = true;
      rateThisApp = true;
      PlayerScript.rate = LevelManager.Level;
      GameObject.Find("RateApp").animation["rateAppAnimation"].speed = 1;
      GameObject.Find("RateApp").animation["rateAppAnimation"].time = 0;
      GameObject.Find("RateApp").animation.Play("rateAppAnimation");
    }
    // Waits at least a second and until the request finishes; only a request without error leads
    // to the activity's chartboostOpali call.
    string url = "http://www.google.com";
    WWW www = new WWW(url);
    yield return new WaitForSeconds(1);
    yield return www;
    if (String.IsNullOrEmpty(www.error)) {
      using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
        using (
          AndroidJavaObject obj_Activity =
            cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")
          ) {
          obj_Activity.Call("chartboostOpali");
        }
      }
    }
  }

  public void Load() {
    try {
    }
    catch (Exception) {
    }
    Application.LoadLevelAsync("WinScene");
  }

  public void Load2() {
   
  }

  // Update is called once per frame
  void Update() {
    // While the prompt is up, a press dims the button under the pointer; a release restores it and
    // acts if the pointer is over RateAppYes or RateAppNo. The MogaCursorScript flags count as
    // mouse presses and releases.
    if (rateThisApp) {
      if (Input.GetMouseButtonDown(0) || MogaCursorScript.simulateMouseButtonDown) {
        rez = RaycastFunct(Input.mousePosition);
          if (rez != string.Empty)
              AnimateButton(GameObject.Find(rez), 1);
      }
      else if (Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp) {
          // The pressed button is restored before the new raycast, so dragging off it still
          // returns it to its own material.
          if (rez != string.Empty)
              AnimateButton(GameObject.Find(rez), 2);
          rez = RaycastFunct(Input.mousePosition);
        if (rez != string.Empty && rez == "RateAppNo") {
          TapAny = false;
          // Levels that are multiples of 5 use the RateApp prompt and rate; other levels use the
          // Blender prompt and rate2.
          if (LevelManager.Level % 5 == 0) {
            rateThisApp = false;
            PlayerScript.rate = LevelManager.Level;
            // Speed -1 from the clip's end plays the show animation backwards, hiding the prompt.
            GameObject.Find("RateApp").animation["rateAppAnimation"].speed = -1;
            GameObject.Find("RateApp").animation["rateAppAnimation"].time = GameObject.Find("RateApp").animation["rateAppAnimation"].length;
            GameObject.Find("RateApp").animation.Play("rateAppAnimation");
            GameObject.Find("TapMessage").animation.Play();
          }
          else {
            rateThisApp = false;
            PlayerScript.rate2 = LevelManager.Level;
            GameObject.Find("Blender").animation["rateAppAnimation"].speed = -1;
            GameObject.Find("Blender").animation["rateAppAnimation"].time = GameObject.Find("RateApp").animation["rateAppAnimation"].length;
            GameObject.Find("Blender").animation.Play("rateAppAnimation");
            GameObject.Find("TapMessage").animation.Play();
          }
        }
        if (rez == "RateAppYes") {
          rateThisApp = false;
          TapAny = false;
          if (LevelManager.Level % 5 == 0) {
            // Storing 5000 in PlayerPrefs and in rate keeps Level > rate false for every level up
            // to 5000, so this prompt does not return.
            PlayerPrefs.SetInt("rate", 5000);
            PlayerScript.rate = 5000;
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.Defender3");
            GameObject.Find("RateApp").animation["rateAppAnimation"].speed = -1;
            GameObject.Find("RateApp").animation["rateAppAnimation"].time = GameObject.Find("RateApp").animation["rateAppAnimation"].length;
            GameObject.Find("RateApp").animation.Play("rateAppAnimation");
            GameObject.Find("TapMessage").animation.Play();
          }
          else {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.BlenderDefender");
            GameObject.Find("Blender").animation["rateAppAnimation"].speed = -1;
            GameObject.Find("Blender").animation["rateAppAnimation"].time = GameObject.Find("Blender").animation["rateAppAnimation"].length;
            GameObject.Find("Blender").animation.Play("rateAppAnimation");
            PlayerPrefs.SetInt("rate2", 5000);
            PlayerScript.rate2 = 5000;
            GameObject.Find("TapMessage").animation.Play();
          }
        }
      }
    }
    else if (Time.time > timeSt + 3) {
      // Outside the prompt, releases count only from three seconds after Start.
      if (Input.GetMouseButtonUp(0) || MogaCursorScript.simulateMouseButtonUp) {
        // Once the totals are final, a release starts the leaving animation, only the first time.
        if (clickedFirst) {
          if (!loadNext) {
            loadNext = true;
            animation.Play("MovLeft");
            if (BeginScript.soundOn)
              GameObject.Find("ClickSounds").audio.Play();
          }
        }
        else {
          // Count's loop sees this flag on its next pass, stops and goes on to grade.
          clickedFirst = true;
          if (BeginScript.soundOn)
            GameObject.Find("CountSound").audio.Stop();
          // Skipping shows the final totals at once.
          GameObject.Find("TotalPoints").GetComponent<TextMesh>().text = ((int)(PlayerScript.gainedPoints + PlayerScript.gainedPoints * PlayerScript.maxmultiplier / 100 + PlayerScript.gainedPoints * (LevelManager.remHealth / 100f) / 10f)).ToString("F0");
          GameObject.Find("TotalEnergy").GetComponent<TextMesh>().text = ((int)(PlayerScript.gainedenergyPoints + PlayerScript.gainedenergyPoints * PlayerScript.maxmultiplier / 200 + PlayerScript.gainedenergyPoints * (LevelManager.remHealth / 100f) / 20f)).ToString("F0");
        }
      }
    }
  }

  /// <summary>
  /// Onoff 1 means press and any other value means release; the object named achivments valranex is
  /// left unchanged.
  /// </summary>
  private void AnimateButton(GameObject btn, int Onoff) {
      // The press effect copies the material and drops its alpha to 0.6; release puts the
      // button's own material back and destroys the copy.
      if (btn.name != "achivments valranex") {
          if (Onoff == 1) {
              save = btn.renderer.sharedMaterial;
              Material m = new Material(btn.renderer.sharedMaterial);
              m.color = new Color(save.color.r, save.color.g, save.color.b, .6f);
              btn.renderer.sharedMaterial = m;
          }
          else {
              // Only a copy that differs from the saved material is destroyed, so the saved
              // original itself is kept.
              if (btn.renderer.sharedMaterial != save)
                  Destroy(btn.renderer.sharedMaterial);
              btn.renderer.sharedMaterial = save;
          }
      }
  }
  /// <summary>
  /// Returns the name of the first collider hit within 30 units along the camera ray through the
  /// screen point, or an empty string; callers compare these names with the button names.
  /// </summary>
  string RaycastFunct(Vector3 tach)
  {
    RaycastHit hit;
    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (Physics.Raycast(ray, out hit, 30))
    {
      return hit.transform.name;
    }
    return string.Empty;
  }
}
