/*
 * Runs a three-part boss enemy made of two side pods and a central body. Each part has its own
 * health, and after every hit the inherited lifePoints is rewritten as their sum plus one.
 * SetVariables prepares references and health, and the MotherShipStuff loop then alternates
 * between SpawnHelpers waves, which open the pods and launch helper enemies while the stop flag
 * holds movement, and FireWeapon shots once both pods are gone. Move flies the ship along cubic
 * Bezier segments read from DefPath, and the vurnable string decides which parts ChildCollision
 * and ASD may damage. Move starts MirrorImage to clone the ship into images that setLots
 * configures, and an empty BAM1_group sends the ship away and restores the regular music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Because lifePoints is always rebuilt as lifePointsL + lifePointsR + lifePointsB + 1, it stays at
/// least 1 even when all three parts are at 0. The ship leaves play through Move once BAM1_group
/// has no children left.
/// </summary>
public class MothershipScriptHard : EnemyScript {
    public GameObject WeaponPrefab;
    GameObject BossSteamSound;
    GameObject DingSound;
    GameObject BossMusic;
    /// <summary>
    /// The Cannon child, found in SetVariables; FireWeapon emits one particle from its
    /// particleEmitter per shot.
    /// </summary>
    GameObject weap;
    ParticleSystem SteamRight;
    ParticleSystem SteamLeft;
    /// <summary>
    /// Health of the left pod, right pod and body. SetVariables fills these only for the real ship,
    /// and setLots zeroes both pod values on images, so an image can lose only body health.
    /// </summary>
    float lifePointsL;
    float lifePointsR;
    float lifePointsB;
    public GameObject path1;
    public GameObject path2;
    public GameObject path3;
    public GameObject path4;
    public GameObject path5;
    public GameObject path6;
    public GameObject path7;
    public GameObject path8;
    public GameObject pathC1;
    public GameObject pathC2;
    public GameObject pathC3;
    public GameObject pathC4;
    /// <summary>
    /// Charger paths found by name in the scene. SpawnHelpers rotates them and moves their first
    /// point onto the active spawn point before each charger is made, so every charger reuses and
    /// reshapes these same two objects.
    /// </summary>
    GameObject pathChargL;
    GameObject pathChargR;
    public GameObject smallennemy;
    public GameObject DoplerHard;
    public ParticleSystem Poz;
    public ParticleSystem Poz2;
    /// <summary>
    /// One-shot flags for the three MirrorImage triggers in Move, at 40, 20 and 10 percent of
    /// startLife.
    /// </summary>
    bool life90;
    bool life60;
    bool life30;
    public GameObject biggerennemy;
    private Transform spawnR;
    private Transform spawnL;
    private Renderer SpawnerLeft;
    private Renderer SpawnerRight;
    public GameObject Chargerennemy;
    public GameObject DirigibleHard;
    /// <summary>
    /// Speed saved by MirrorImage before it stops and then speeds up the ship, and put back once
    /// the clones are made.
    /// </summary>
    float OldSpeed;
    /// <summary>
    /// Set once the ship has no parts left; from then on Move parks it at (0, 9, 20) and calls
    /// Destroyy instead of moving it.
    /// </summary>
    bool runAway = false;
    /// <summary>
    /// Names of the parts that may take damage, tested with Contains, so "leftSide1rightSide1"
    /// opens both pods at once and string.Empty opens nothing. MotherShipStuff and SpawnHelpers
    /// clear it at the end of each cycle.
    /// </summary>
    string vurnable = string.Empty;
    Transform spn1;
    Transform spn2;
    /// <summary>
    /// Move only starts MirrorImage while this is true.
    /// </summary>
    bool dontDuplicate;
    /// <summary>
    /// -1 while the ship is still flying to the entry point of DefPath; afterwards the index of the
    /// next segment GetNewPoints will load.
    /// </summary>
    int currentPoint = -1;
    /// <summary>
    /// True on copies made by MirrorImage and configured by setLots. SetVariables skips health and
    /// speed setup for them, and ASD removes them outright.
    /// </summary>
    public bool isImage;
    /// <summary>
    /// The last part hit. ChildCollision writes it and AnimateHit reads it, and it is cleared when
    /// that part is destroyed.
    /// </summary>
    string What = string.Empty;
    float angle;
    /// <summary>
    /// While true, Move holds the ship still on its curve. SpawnHelpers sets it for its whole run
    /// and MotherShipStuff waits on it; SpawnHelpers or FireWeapon clear it.
    /// </summary>
    bool stop = false;
    Transform StartP;
    Transform ControlP;
    Transform ControlP2;
    Transform EndP;
    float StartX;
    float StartY;
    float ControlX;
    float ControlY;
    float ControlX2;
    float ControlY2;
    float EndX;
    float EndY;
    /// <summary>
    /// The point on the current Bezier segment at BezierTime, which runs from 0 to 1; Move writes
    /// this point straight into the position.
    /// </summary>
    float CurveX;
    float CurveY;
    float BezierDistance;
    float BezierTime;
    float OneMinus;
    ParticleSystem StunedAnim2;
    /// <summary>
    /// Per-instance copies of the gun flash and spawn glow materials, made in SetVariables, so
    /// alpha changes affect only this ship.
    /// </summary>
    Material Flash;
    Material Flash2;
    /// <summary>
    /// Materials that AnimateHit puts back. originalMat comes from BodyHead and is used on both
    /// pods, and originalMat2 comes from assaultBot.
    /// </summary>
    Material originalMat1;
    Material originalMat2;
    /// <summary>
    /// FireWeapon clears this after its shot, and MotherShipStuff polls it to learn that the shot
    /// is done.
    /// </summary>
    private bool firing = true;
    Renderer GunFlash;
    /// <summary>
    /// This same component, fetched in SetVariables and passed to setLots so that each clone copies
    /// its curve state from this ship.
    /// </summary>
    private MothershipScriptHard skripta;
    private float stunTajmer;
    public GameObject in1, in2, DefPath2;
    /// <summary>
    /// MirrorImage sets this to 4, and Move only starts a new mirror phase while it is 0 or less.
    /// Clones made by Instantiate start with the value copied from this ship.
    /// </summary>
    public int imageNumber;
    /// <summary>
    /// The ship that made this image, set by setLots.
    /// </summary>
    public MothershipScriptHard parent;

    /// <summary>
    /// PlayerScript.waitImMirroring is static, so while it is true ChildCollision ignores hits on
    /// every instance, images included. The phase hides the gun flash, waits 1 s, turns off both
    /// colliders, stops the ship, plays crazyAnim and then makes four clones.
    /// </summary>
    IEnumerator MirrorImage() {
        PlayerScript.waitImMirroring = true;
        this.vurnable = string.Empty;
        this.OldSpeed = this.Speed;
        this.Flash.color = new Color(1f, 1f, 1f, 0f);
        this.GunFlash.sharedMaterial = this.Flash;
        yield return new WaitForSeconds(1f);
        this.StopCoroutine("FireWeapon");
        this.Flash.color = new Color(1f, 1f, 1f, 0f);
        this.myTransform.GetComponent<Collider>().enabled = false;
        this.myTransform.FindChild("BAM1_group").GetChild(0).GetComponent<Collider>().enabled = false;
        this.GunFlash.sharedMaterial = this.Flash;
        this.Speed = 0f;
        this.myTransform.FindChild("Holder").GetComponent<Animation>().Play("crazyAnim");
        this.Poz.Play();
        yield return new WaitForSeconds(1f);
        this.imageNumber = 4;
        yield return new WaitForSeconds(0.4f);
        this.Poz.Stop();
        // At 47 times its old speed the ship races along its curve between clones, so each copy,
        // made after gaps of 0.4, 0.4, 0.2 and 0.2 seconds, starts from a different point.
        // Example: an OldSpeed of 2 gives a Speed of 94 for about 1.2 s.
        this.Speed = this.OldSpeed * 47f;
        GameObject help = UnityEngine.Object.Instantiate(this.myTransform.gameObject) as GameObject;
        // setLots copies this ship's segment index and curve state into the clone and marks the
        // clone as an image whose parent is this ship.
        help.GetComponent<MothershipScriptHard>().setLots(this.currentPoint, true, skripta);
        yield return new WaitForSeconds(0.4f);
        help = UnityEngine.Object.Instantiate(this.myTransform.gameObject) as GameObject;
        help.GetComponent<MothershipScriptHard>().setLots(this.currentPoint, true, skripta);
        yield return new WaitForSeconds(0.4f);
        help = UnityEngine.Object.Instantiate(this.myTransform.gameObject) as GameObject;
        help.GetComponent<MothershipScriptHard>().setLots(this.currentPoint, true, skripta);
        yield return new WaitForSeconds(0.2f);
        help = UnityEngine.Object.Instantiate(this.myTransform.gameObject) as GameObject;
        help.GetComponent<MothershipScriptHard>().setLots(this.currentPoint, true, skripta);
        yield return new WaitForSeconds(0.2f);
        this.Poz2.Play();
        this.myTransform.FindChild("Holder").GetComponent<Animation>().Stop();
        this.myTransform.FindChild("Holder").GetComponent<Animation>().Play("DopplerSpawn");
        this.Speed = this.OldSpeed;
        // The colliders come back only after DopplerSpawn has finished, so the ship can't be hit
        // during that animation.
        while (this.myTransform.FindChild("Holder").GetComponent<Animation>().IsPlaying("DopplerSpawn")) {
            yield return null;
            yield return new WaitForSeconds(0.01f);
        }
        this.myTransform.GetComponent<Collider>().enabled = true;
        this.myTransform.FindChild("BAM1_group").GetChild(0).GetComponent<Collider>().enabled = true;
        // Random.Range with int arguments excludes the upper bound, so each of these waits lasts
        // 1, 2 or 3 seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(1, 4));
        this.StartCoroutine("FireWeapon");
        this.vurnable = "BodyHead";
        PlayerScript.waitImMirroring = false;
        yield return new WaitForSeconds(UnityEngine.Random.Range(1, 4));
        // BodyHead is set again after a second random wait in case vurnable was cleared in
        // between, as MotherShipStuff does at the end of each cycle.
        this.vurnable = "BodyHead";
    }

    /// <summary>
    /// Tints the part named in What, and a val of -1 puts back the original material. Any other val
    /// builds a fresh grey tint n = 5 - 20 * val on all three colour channels: val 0 gives 5, val
    /// 0.2 gives 1 and val 0.25 gives 0.
    /// </summary>
    public override void AnimateHit(float val) {
        // What is empty before any hit and after the last part hit was destroyed, so this early
        // return keeps the method from looking up a part that is gone.
        if (this.What == string.Empty) {
            return;
        } else if (this.What == "leftSide1") {
            // A new Material is made for every tint, so the tint never changes the shared
            // originalMat. Both pod meshes get the same instance; the one it replaces is destroyed.
            if (this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").GetComponent<Renderer>().sharedMaterial != this.originalMat) Destroy(this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").GetComponent<Renderer>().sharedMaterial);
                if (val != -1f) {
                    Material mat = new Material(this.originalMat);
                    float n = 5f - 20f * val;
                    mat.SetColor("_Color", new Color(n, n, n, 1f));
                    this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").GetComponent<Renderer>().material = mat;
                    this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodySideLeft").GetComponent<Renderer>().material = mat;
                } else {
                    this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodyBackLeft").GetComponent<Renderer>().material = this.originalMat;
                    this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").FindChild("bodySideLeft").GetComponent<Renderer>().material = this.originalMat;
                }
        } else if (this.What == "rightSide1") {
            if (this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").GetComponent<Renderer>().sharedMaterial != this.originalMat) Destroy(this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").GetComponent<Renderer>().sharedMaterial);
                if (val != -1f) {
                    Material mat = new Material(this.originalMat);
                    float n = 5f - 20f * val;
                    mat.SetColor("_Color", new Color(n, n, n, 1f));
                    this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").GetComponent<Renderer>().material = mat;
                    this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodySideRight").GetComponent<Renderer>().material = mat;
                } else {
                    this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodyBackRight").GetComponent<Renderer>().material = this.originalMat;
                    this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").FindChild("bodySideRight").GetComponent<Renderer>().material = this.originalMat;
                }
        } else {
            // Every other value of What, BodyHead included, tints the assaultBot mesh under
            // Holder, using originalMat2 as the base.
            if (this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().sharedMaterial != this.originalMat2) Destroy(this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().sharedMaterial);
                if (val != -1f) {
                    Material mat = new Material(this.originalMat2);
                    float n = 5f - 20f * val;
                    mat.SetColor("_Color", new Color(n, n, n, 1f));
                    this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().material = mat;
                } else {
                    this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().material = this.originalMat2;
                }
        }
    }

    /// <summary>
    /// Applies the ice effect through ASD one second later, calling it by name with Invoke.
    /// </summary>
    public void SuperIceM()
    {
        Invoke("ASD", 1f);
    }

    /// <summary>
    /// On the real ship, deals ice damage to the parts open in vurnable and turns off both spawn
    /// glows. On an image, removes the body at once, whatever vurnable holds.
    /// </summary>
    void ASD()
    {
        if (!this.isImage)
        {
            SpawnerLeft.enabled = false;
            SpawnerRight.enabled = false;
            if (this.vurnable != string.Empty)
            {
                // Damage is iceDmg * chargedBlast. Every part named in vurnable takes this full
                // amount. While spawning, vurnable is "leftSide1rightSide1", so both pods are hit,
                // a pod already destroyed excepted.
                float Damage = 1f * PlayerScript.iceDmg * PlayerScript.chargedBlast;
                // A pod brought to 0 or below is clamped to 0. If its SpawnL child still exists,
                // its spawn point and mesh are destroyed and an explosion copy that lasts 5
                // seconds is placed there.
                if (this.vurnable.Contains("leftSide1") && this.lifePointsL > 0f)
                {
                    this.lifePointsL -= Damage;
                    if (((this.lifePointsL <= 0f) && (this.myTransform.FindChild("SpawnL") != null)))
                    {
                        // If the other pod is already dead, this was the last pod, so the ship
                        // slows to 2 and Transformation starts.
                        if (this.lifePointsR <= 0f)
                        {
                            Speed = 2;
                            StartCoroutine("Transformation");
                        }
                        this.lifePointsL = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("SpawnL").position;
                        if (this.vurnable.Contains("leftSide1"))
                        {
                            this.What = string.Empty;
                        }
                        SpawnerLeft.enabled = false;
                        SpawnerRight.enabled = false;
                        Destroy(this.spn1.gameObject);
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                if (this.vurnable.Contains("rightSide1") && this.lifePointsR > 0f)
                {

                    this.lifePointsR -= Damage;
                    if (((this.lifePointsR <= 0f) && (this.myTransform.FindChild("SpawnR") != null)))
                    {
                        if (this.lifePointsL <= 0f)
                        {
                            Speed = 2;
                            StartCoroutine("Transformation");
                        }
                        this.lifePointsR = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("SpawnR").position;
                        if (this.vurnable.Contains("rightSide1"))
                        {
                            this.What = string.Empty;
                        }
                        SpawnerLeft.enabled = false;
                        SpawnerRight.enabled = false;
                        Destroy(this.spn2.gameObject);
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                // A body brought to 0 hides the assaultBot mesh and destroys BodyHead; once
                // BAM1_group is empty, Move sends the ship away.
                if (this.vurnable.Contains("BodyHead"))
                {

                    this.lifePointsB -= Damage;
                    if (this.lifePointsB <= 0f)
                    {
                        SpawnerLeft.enabled = false;
                        SpawnerRight.enabled = false;
                        this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().enabled = false;
                        this.lifePointsB = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
                        if (this.vurnable.Contains("BodyHead"))
                        {
                            this.What = string.Empty;
                        }
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                // Example: pods at 0 and a body at 200 give a lifePoints of 201.
                this.lifePoints = (this.lifePointsL + this.lifePointsR) + this.lifePointsB + 1f;
            }
        }
        else
        {
            // One ice hit ends an image: lifePoints is zeroed, the body is hidden and destroyed,
            // and ChargeSpawn is stopped.
            this.lifePoints -= this.lifePoints;
            this.lifePointsB = 0f;
            this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().enabled = false;
            this.expPreff.transform.position = myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
            if (this.What == "BodyHead")
            {
                this.What = string.Empty;
            }
            StopCoroutine("ChargeSpawn");
            Destroy(this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
            if (BeginScript.soundOn)
            {
                ExplosionSound.audio.Play();
            }
            Destroy(Instantiate(this.expPreff), 5f);
            // For an image set up by setLots, both pod values are 0 and lifePointsB was just
            // zeroed, so this gives 1.
            this.lifePoints = this.lifePointsL + this.lifePointsR + this.lifePointsB + 1f;
            // The health bar scales by lifePoints / startLife, clamped to 0..1, and the startLife
            // check avoids a division by zero.
            if ((this.enemyHealth != null) && (this.startLife != 0f) && (this.enemyHealth.GetChild(0) != null))
            {
                this.enemyHealth.localScale = new UnityEngine.Vector3(UnityEngine.Mathf.Clamp01(this.lifePoints / this.startLife), 1f, 1f);
                this.enemyHealth.GetChild(0).transform.GetComponent<Renderer>().material.mainTextureScale = new UnityEngine.Vector2(this.lifePoints / this.startLife, 1f);
            }
        }
    }

    /// <summary>
    /// Restarts MotherShipStuff, which Move stops while the ship is freezed. It also clears stop,
    /// plays each pod's idle animation backwards once from its end to close the pods, and clears
    /// vurnable unless it is exactly BodyHead.
    /// </summary>
    public override void StartCorutines() {
        this.stop = false;
        this.StartCoroutine("MotherShipStuff");
        // The spawning value "leftSide1rightSide1" matches neither test, so in that case both
        // idle0 and idle1 are played closed.
        if (this.vurnable != "leftSide1") {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].speed = -1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].time = this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].length;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle0", PlayMode.StopSameLayer);
        }
        if (this.vurnable != "rightSide1") {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].speed = -1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].time = this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].length;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle1", PlayMode.StopSameLayer);
        }
        if (this.vurnable != "BodyHead") {
            this.vurnable = string.Empty;
        }
    }

    /// <summary>
    /// Pulses the gun flash through alphas of 0.4, 0.5 and 0.9, one step every 0.05 s. The loop has
    /// no end of its own; FireWeapon stops it by name once the charge time is over.
    /// </summary>
    IEnumerator ChargeFlash() {
        GunFlash.enabled = true;
        Flash.color = new Color(1f, 1f, 1f, 0.1f);
        GunFlash.sharedMaterial = Flash;
        while (true) {
            Flash.color = new Color(1f, 1f, 1f, 0.4f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1f, 1f, 1f, 0.5f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
            Flash.color = new Color(1f, 1f, 1f, 0.9f);
            GunFlash.sharedMaterial = Flash;
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Fades a spawn glow in over about 0.25 s, with alpha rising from 0.2 to 1. It only runs when
    /// the renderer starts disabled, so a glow that is already on is left alone. Each run sets
    /// Flash2 to that renderer's own material, copied from its shared one on the first run only.
    /// </summary>
    IEnumerator ChargeSpawn(Renderer wwhat) {
        if (!wwhat.GetComponent<Renderer>().enabled) {
            wwhat.enabled = true;
            Flash2 = wwhat.material;
            Flash2.color = new Color(1f, 1f, 1f, 0.1f);
            wwhat.sharedMaterial = Flash2;
            Flash2.color = new Color(1f, 1f, 1f, 0.2f);
            wwhat.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1f, 1f, 1f, 0.4f);
            wwhat.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1f, 1f, 1f, 0.6f);
            wwhat.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1f, 1f, 1f, 0.8f);
            wwhat.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
            Flash2.color = new Color(1f, 1f, 1f, 1f);
            wwhat.sharedMaterial = Flash2;
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Crossfades from MusicRegular to MusicBoss. The regular track falls by 0.5 per second, about
    /// 2 s from full volume, and then the boss track rises by 0.25 per second, about 4 s from 0 to
    /// 1. Both tracks are looked up by name at every step.
    /// </summary>
    IEnumerator FadeInOut() {
        while (GameObject.Find("MusicRegular").GetComponent<AudioSource>().volume != 0) {
            GameObject.Find("MusicRegular").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }

        while (GameObject.Find("MusicBoss").GetComponent<AudioSource>().volume < 1f) {
            GameObject.Find("MusicBoss").GetComponent<AudioSource>().volume += 0.25f * Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// The reverse crossfade back to MusicRegular, at the same rates; Move and OnParticleCollision
    /// start it when the ship is about to leave.
    /// </summary>
    IEnumerator FadeInOut2() {
        while (GameObject.Find("MusicBoss").GetComponent<AudioSource>().volume != 0) {
            GameObject.Find("MusicBoss").GetComponent<AudioSource>().volume -= 0.5f * Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
        while (GameObject.Find("MusicRegular").GetComponent<AudioSource>().volume < 1f) {
            GameObject.Find("MusicRegular").GetComponent<AudioSource>().volume += 0.25f * Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// Sets up references and materials, and health and speed for the real ship only; images keep
    /// the values setLots copies. Example with LevelManager.Level 10: WeaponDmg is 45, each pod
    /// gets 701, the body gets 2200, and lifePoints and startLife are both 3602.
    /// </summary>
    protected override void SetVariables() {
        this.skripta = this.myTransform.GetComponent<MothershipScriptHard>();
        this.StunedAnim2 = this.myTransform.FindChild("Stuned2").transform.particleSystem;
        this.SpawnerLeft = this.myTransform.FindChild("spawn_glowL").GetComponent<Renderer>();
        this.SpawnerRight = this.myTransform.FindChild("spawn_glowR").GetComponent<Renderer>();
        // Tells PlayerScript that a boss fight is on; images set this too.
        PlayerScript.Boss = true;
        if (!this.isImage) {
            this.StartCoroutine("FadeInOut");
        }
        this.pathChargL = GameObject.Find("PathMotherL");
        this.pathChargR = GameObject.Find("PathMotherR");
        this.spawnL = this.myTransform.FindChild("SpawnL");
        this.spawnR = this.myTransform.FindChild("SpawnR");
        this.SteamRight = this.myTransform.FindChild("SteamRight").transform.particleSystem;
        this.SteamLeft = this.myTransform.FindChild("SteamLeft").transform.particleSystem;
        this.BossMusic = GameObject.Find("MusicBoss");
        this.BossSteamSound = GameObject.Find("BossSteamSound");
        this.DingSound = GameObject.Find("DingSound");
        this.GunFlash = this.myTransform.FindChild("Flash").GetComponent<Renderer>();
        this.Flash = new Material(this.GunFlash.sharedMaterial);
        this.Flash2 = new Material(this.SpawnerRight.sharedMaterial);
        this.pointValue = 150f;
        this.WeaponDmg = 25 + LevelManager.Level * 2;
        if (!this.isImage) {
            this.Speed = 2f;
        }
        this.hitDmg = 2f;
        // With currentPoint still at -1, this only sets StartP, the entry point that Move flies to
        // first.
        this.GetNewPoints();
        if (!this.isImage) {
            this.lifePointsR = this.lifePointsL =1 + LevelManager.Level * 70;
        }
        if (!this.isImage) {
            this.lifePointsB = 1500 + LevelManager.Level * 70;
        }
        if (!this.isImage) {
            this.lifePoints = this.lifePointsB + this.lifePointsL + this.lifePointsR;
        }
        if (!this.isImage) {
            this.startLife = this.lifePoints;
            this.myTransform.GetComponent<Collider>().enabled = true;
        }
        this.originalMat2 = this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().sharedMaterial;
        this.originalMat = this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").GetComponent<Renderer>().sharedMaterial;
        this.spn1 = this.myTransform.Find("SpawnL");
        this.spn2 = this.myTransform.Find("SpawnR");
        this.StartCoroutine("MotherShipStuff");
        this.weap = this.myTransform.FindChild("Cannon").gameObject;
        textPos = new Vector3( 0.6f , 3.82f, -5.251973f);
        if (!this.isImage) {
            this.myTransform.GetComponent<Collider>().enabled = true;
            this.myTransform.FindChild("BAM1_group").GetChild(0).GetComponent<Collider>().enabled = true;
        }
    }

    /// <summary>
    /// The second stage, once both pods are gone: calls Destroyy, then creates two DirigibleHard
    /// objects, both placed at (0, 7, 0).
    /// </summary>
    IEnumerator Transformation()
    {
        Destroyy();
        GameObject tempObj = Instantiate(DirigibleHard) as GameObject;
        tempObj.transform.position = Vector3.up * 7;
        tempObj = Instantiate(DirigibleHard) as GameObject;
        tempObj.transform.position = Vector3.up * 7;
        
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Runs every frame. It checks the mirror triggers and sends the ship away once BAM1_group is
    /// empty. Otherwise it moves the ship toward the origin, toward the path entry, or along the
    /// current Bezier segment, and turns it by its polar angle each time.
    /// </summary>
    public override void Move() {
        // Mirroring needs both pods dead, dontDuplicate set, the real ship, and an imageNumber of
        // 0 or less. Example: a startLife of 3602 starts mirrors once lifePoints drops below
        // 1440.8, then below 720.4 and then below 360.2, once each.
        if (this.lifePointsL <= 0f && this.lifePointsR <= 0f && this.dontDuplicate && !this.isImage && this.imageNumber <= 0) {
            if (this.lifePoints < this.startLife * 0.4f && !this.life90) {
                this.life90 = true;
                this.StartCoroutine("MirrorImage");
            }
            if (this.lifePoints < this.startLife * 0.2f && !this.life60) {
                this.life60 = true;
                this.StartCoroutine("MirrorImage");
            }
            if (this.lifePoints < this.startLife * 0.1f && !this.life30) {
                this.life30 = true;
                this.StartCoroutine("MirrorImage");
            }
        }
        // Destroy takes effect at the end of the frame, so the count reaches zero on the frame
        // after the last part is destroyed.
        if (this.myTransform.FindChild("BAM1_group").GetChildCount() <= 0) {
            this.runAway = true;
            this.StopAllCoroutines();
            this.StartCoroutine("FadeInOut2");

        }
        // runAway snaps both music volumes to their end values and parks the ship at (0, 9, 20).
        // The y test then holds at once, so Destroyy is called in that same frame.
        if (this.runAway) {
            GameObject.Find("MusicBoss").GetComponent<AudioSource>().volume = 0f;
            GameObject.Find("MusicRegular").GetComponent<AudioSource>().volume = 1f;
            this.myTransform.position = new Vector3(0f, 9f, 20f);
            if (this.myTransform.position.y == 9f) {
                this.Destroyy();
            }
            this.StopCoroutine("MotherShipStuff");
        } else {
            // A freeze stops the attack cycle; StartCorutines starts it again.
            if (this.freezed) {
                this.StopCoroutine("MotherShipStuff");
            }
            if (!LevelManager.paused) {
                // Without a path, the ship closes on the world origin at Speed units per second.
                if (DefPath == null) {
                    this.myTransform.position = Vector3.MoveTowards(this.myTransform.position, Vector3.zero, this.Speed * Time.deltaTime);
                    // Rad2Deg (180/π) converts radians to degrees. The two branches below
                    // map the polar angle of the position to (angle - 90) wrapped into 0..360. For
                    // example, position (0, 5) gives 90, which becomes 0. Position (5, 0) gives 0,
                    // which becomes 270.
                    float irot2 = Mathf.Atan2(this.myTransform.position.y, this.myTransform.position.x) * Mathf.Rad2Deg;
                    if (irot2 < 0f) {
                        irot2 = 360f + irot2;
                    }
                    if (irot2 >= 90f) {
                        irot2 -= 90f;
                    } else {
                        irot2 = 270f + irot2;
                    }
                    this.myTransform.rotation = Quaternion.RotateTowards(this.myTransform.rotation, Quaternion.Euler(0f, 0f, irot2), 360f);
                } else if (this.currentPoint == -1) {
                    this.myTransform.position = Vector3.MoveTowards(this.myTransform.position, this.StartP.position, this.Speed * Time.deltaTime);
                    // The exact equality holds once the ship has arrived, because MoveTowards
                    // returns the target itself when the remaining distance fits in one step.
                    // Setting currentPoint to 0 and calling GetNewPoints loads segment 0 and moves
                    // currentPoint on to 1.
                    if (this.myTransform.position == this.StartP.position) {
                        this.currentPoint = 0;
                        this.GetNewPoints();
                    }
                    float irot = Mathf.Atan2(this.myTransform.position.y, this.myTransform.position.x) * Mathf.Rad2Deg;
                    if (irot < 0f) {
                        irot = 360f + irot;
                    }
                    if (irot >= 90f) {
                        irot -= 90f;
                    } else {
                        irot = 270f + irot;
                    }

                    this.myTransform.rotation = Quaternion.RotateTowards(this.myTransform.rotation, Quaternion.Euler(0f, 0f, irot), 360f);
                } else if (!this.stop) {
                    bool helperr = true;
                    // Steps BezierTime forward in small increments until the curve point is at
                    // least Speed * dt - 0.005 away, so each frame moves the ship about Speed * dt
                    // however fast the curve parameter runs. Example: a Speed of 2 and a dt of
                    // 0.02 give steps of 0.0008 in BezierTime until the point is 0.035 units away.
                    while (helperr) {
                        this.BezierTime = this.BezierTime + Time.deltaTime * this.Speed * Time.deltaTime;
                        // At the end of a segment, BezierTime restarts at 0 and the next segment
                        // is loaded, wrapping to the first after the last.
                        if (this.BezierTime >= 1f) {
                            this.BezierTime = 0f;
                            this.GetNewPoints();
                        }
                        this.OneMinus = 1f - this.BezierTime;
                        // Cubic Bezier: B(t) = (1-t)^3 S + 3(1-t)^2 t C1 + 3(1-t) t^2 C2 + t^3 E,
                        // computed separately for x and y.
                        this.CurveX = Mathf.Pow(this.OneMinus, 3f) * this.StartX + 3f * Mathf.Pow(this.OneMinus, 2f) * this.BezierTime * this.ControlX + 3f * this.OneMinus * Mathf.Pow(this.BezierTime, 2f) * this.ControlX2 + Mathf.Pow(this.BezierTime, 3f) * this.EndX;
                        this.CurveY = Mathf.Pow(this.OneMinus, 3f) * this.StartY + 3f * Mathf.Pow(this.OneMinus, 2f) * this.BezierTime * this.ControlY + 3f * this.OneMinus * Mathf.Pow(this.BezierTime, 2f) * this.ControlY2 + Mathf.Pow(this.BezierTime, 3f) * this.EndY;
                        float magnitude = Mathf.Sqrt(Mathf.Pow(this.myTransform.position.x - this.CurveX, 2f) + Mathf.Pow(this.myTransform.position.y - this.CurveY, 2f));
                        if (magnitude < this.Speed * Time.deltaTime - 0.005f) {
                            helperr = true;
                        } else {
                            helperr = false;
                        }
                    }
                    // The facing angle is taken from the position before the new curve point is
                    // applied, so it trails the ship by one frame.
                    float irot = Mathf.Atan2(this.myTransform.position.y, this.myTransform.position.x) * Mathf.Rad2Deg;
                    if (irot < 0f) {
                        irot = 360f + irot;
                    }
                    if (irot >= 90f) {
                        irot -= 90f;
                    } else {
                        irot = 270f + irot;
                    }
                    this.myTransform.position = new Vector3(this.CurveX, this.CurveY, 0f);
                    this.myTransform.rotation = Quaternion.RotateTowards(this.myTransform.rotation, Quaternion.Euler(0f, 0f, irot), 360f);
                }
            } else {
                // Pausing the level cancels a shot that is still charging.
                this.StopCoroutine("FireWeapon");
            }
        }
    }

    /// <summary>
    /// The boss attack cycle. After 4 s it repeats a 2 s wait, an attack, clearing vurnable and a 7
    /// s rest. Random.Range(2, 3) with int arguments always returns 2.
    /// </summary>
    IEnumerator MotherShipStuff() {
        yield return new WaitForSeconds(4f);
        while (true) {
            yield return new WaitForSeconds(UnityEngine.Random.Range(2, 3));
            // This test is false only when the ship is both freezed and stunned.
            if (!this.freezed || !this.stunned) {

                // Once both pods are dead, the body is opened and the speed is set from the level;
                // for example, Level 40 gives 3.
                if (this.lifePointsR <= 0f && this.lifePointsL <= 0f) {
                    this.vurnable = "BodyHead";
                    this.Speed = 2f + ((float)LevelManager.Level) / 40;
                }
                if (this.lifePointsR > 0f || this.lifePointsL > 0f) {
                    // StartCoroutine runs SpawnHelpers up to its first yield, which sets stop, so
                    // the wait below sees stop as true and lasts for the whole spawning run. After
                    // that, 3 to 5 more seconds pass.
                    this.StartCoroutine("SpawnHelpers");
                    while (this.stop) {
                        yield return null;
                        yield return new WaitForSeconds(0.01f);
                    }
                    yield return new WaitForSeconds(UnityEngine.Random.Range(3, 6));
                } else {
                    this.firing = true;
                    this.StartCoroutine("FireWeapon");
                    // FireWeapon clears firing once the shot is out, which ends this wait.
                    while (this.firing) {
                        yield return null;

                        yield return new WaitForSeconds(0.01f);
                    }
                }
            }
            // Closes the window in which a part could be hit.
            this.vurnable = string.Empty;
            yield return new WaitForSeconds(7f);
            yield return new WaitForSeconds(0.00001f);
        }
    }

    /// <summary>
    /// Charges for 1 to 2 seconds with ChargeFlash, hides the flash, then fires one particle from
    /// the cannon unless the ship is scrambled. Clearing stop and firing frees both Move and
    /// MotherShipStuff.
    /// </summary>
    IEnumerator FireWeapon() {
        this.StartCoroutine("ChargeFlash");
        yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 2f));
        this.StopCoroutine("ChargeFlash");
        this.Flash.color = new Color(1f, 1f, 1f, 0f);
        this.GunFlash.sharedMaterial = this.Flash;
        if (!this.scrambled) {
            this.weap.particleEmitter.Emit(1);
        }
        stop = false;
        firing = false;
        yield return new WaitForSeconds(0.0001f);
    }

    /// <summary>
    /// Turns a fresh clone into a mirror image. It stops the clone's effects, hides in1, in2 and
    /// the BodyHead mesh, and opens only the body to hits. It also copies d's segment index, Bezier
    /// state, StartP, EndP and health, so the image starts where d is and shows the same health bar
    /// fraction.
    /// </summary>
    public void setLots(int a1, bool b2, MothershipScriptHard d) {
        this.Poz.Stop();
        this.Speed = 0f;
        base.transform.FindChild("Holder").GetComponent<Animation>().Play("DopplerSpawn");
        this.in1.GetComponent<Renderer>().enabled = false;
        this.in2.GetComponent<Renderer>().enabled = false;
        this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").GetComponent<Renderer>().enabled = false;
        this.vurnable = "BodyHead";
        this.currentPoint = a1;
        this.isImage = b2;
        if (b2) {
            this.parent = d;
        }
        this.OneMinus = d.OneMinus;
        this.CurveX = d.CurveX;
        this.CurveY = d.CurveY;
        this.BezierTime = d.BezierTime;
        this.BezierDistance = d.BezierDistance;
        this.StartX = d.StartX;
        this.StartY = d.StartY;
        this.StartP = d.StartP;
        this.EndX = d.EndX;
        this.EndY = d.EndY;
        this.EndP = d.EndP;
        this.lifePoints = d.lifePoints;
        this.startLife = d.startLife;
        // Zeroing the pods means an image can be hit only through its body, and the pods count
        // nothing toward its health.
        this.lifePointsL = this.lifePointsR = 0f;
        // Random.Range(0, 10) returns 0 to 9, so the values 6 to 9, four chances in ten, switch
        // the image to DefPath2 and set Colission.
        if (UnityEngine.Random.Range(0, 10) > 5) {
            this.DefPath = DefPath2;
            this.Colission = true;
        }
        this.myTransform.GetComponent<Collider>().enabled = true;
        this.Poz2.Play();
        // The image's own bar under fullHP is set to d's fraction; for example, 1000 out of 3602
        // gives about 0.28.
        this.myTransform.FindChild("fullHP").FindChild("HealthHolder").localScale = new Vector3(UnityEngine.Mathf.Clamp01(this.lifePoints / this.startLife), 1f, 1f);
        this.myTransform.FindChild("fullHP").FindChild("HealthHolder").GetChild(0).transform.GetComponent<Renderer>().material.mainTextureScale = new UnityEngine.Vector2(this.lifePoints / this.startLife, 1f);
        this.StartCoroutine("SpeedFunk");
        this.myTransform.GetComponent<Collider>().enabled = true;
        this.myTransform.FindChild("BAM1_group").GetChild(0).GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Waits for the clone's DopplerSpawn animation to finish, then sets the speed from the level
    /// and starts the first shot. The float cast keeps fractions: Level 10 gives 2.5, Level 50
    /// gives 4.1, and Level 100 gives 6.1, which is clamped to 5.
    /// </summary>
    IEnumerator SpeedFunk() {
        while (this.myTransform.FindChild("Holder").GetComponent<Animation>().IsPlaying("DopplerSpawn")) {
            yield return null;
            yield return new WaitForSeconds(0.01f);
        }
        this.Speed = 2.1f + ((float)LevelManager.Level) / 25;
        this.OldSpeed = this.Speed = Mathf.Clamp(Speed, 0, 5);
        this.StartCoroutine("FireWeapon");
    }

    /// <summary>
    /// Handles a hit on a child part, where who[0] names the part and who[1] the source. It takes
    /// one of three paths: the part is open in vurnable; the body is hit after both pods have died,
    /// which opens it; or the part is closed and only a ding plays.
    /// </summary>
    private void ChildCollision(string[] who) {
        if (!PlayerScript.waitImMirroring) {
            if (this.vurnable.Contains(who[0])) {
                this.hiteffect = Time.time;
                this.What = who[0];
                float Damage = 1f;
                // Only a "Player" source uses player stats, and any other source deals 1. Player
                // damage is getDmg times GetScater, times cloneDmg / 100 while PlayerScript.clone
                // is set, and doubled on a critical.
                if (who[1] == "Player") {
                    float shit = 1f;
                    if(BeginScript.soundOn)
                        this.HittingSound.audio.Play();
                    if (PlayerScript.clone)
                    {
                        shit = PlayerScript.cloneDmg / 100f;
                    }
                    // Random.Range(1, 100) with int arguments gives 1 to 99, so a GetCritical() of
                    // 10 makes a critical on 10 of the 99 rolls.
                    int randnum = UnityEngine.Random.Range(1, 100);
                    if (PlayerScript.GetCritical() >= randnum) {
                        Damage = PlayerScript.getDmg() * 2 * shit * PlayerScript.GetScater();
                        this.criticaltext.transform.position = base.transform.position;
                        Instantiate(this.criticaltext);
                    } else {
                        Damage = PlayerScript.getDmg() * shit * PlayerScript.GetScater();
                    }
                    randnum = UnityEngine.Random.Range(1, 100);
                }
                this.hiteffectshield = false;
                // Each part test compares What exactly, so only the part that was hit takes
                // damage, whereas in ASD one ice hit can reach both pods.
                if (this.What == "leftSide1") {
                    this.lifePointsL -= Damage;
                    if (this.lifePointsL <= 0f) {
                        // If the right pod is already dead, this was the second pod, so the ship
                        // slows to 2 and Transformation starts.
                        if (this.lifePointsR <= 0f) {
                            Speed = 2;
                            StartCoroutine("Transformation");
                        }
                        this.lifePointsL = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("SpawnL").position;
                        if (this.What == "leftSide1") {
                            this.What = string.Empty;
                        }
                        // Both glows go out and ChargeSpawn is stopped, so no glow fades back in
                        // over a destroyed pod.
                        SpawnerLeft.enabled = false;
                        SpawnerRight.enabled = false;
                        Destroy(this.spn1.gameObject);
                        this.StopCoroutine("ChargeSpawn");
                        this.SpawnerLeft.enabled = false;
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
                        if(BeginScript.soundOn)
                            this.ExplosionSound.audio.Play();
                        Destroy(Instantiate(this.expPreff), 5f);
                        SpawnerLeft.GetComponent<UnityEngine.Renderer>().enabled = false;
                    }
                }
                if (this.What == "rightSide1") {
                    this.lifePointsR -= Damage;
                    if (this.lifePointsR <= 0f) {
                        if (this.lifePointsL <= 0f) {
                            Speed = 2;
                            StartCoroutine("Transformation");
                        }
                        SpawnerLeft.enabled = false;
                        SpawnerRight.enabled = false;
                        this.lifePointsR = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("SpawnR").position;
                        if (this.What == "rightSide1") {
                            this.What = string.Empty;
                        }
                        Destroy(this.spn2.gameObject);
                        this.StopCoroutine("ChargeSpawn");
                        this.SpawnerRight.enabled = false;
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
                        if(BeginScript.soundOn)
                            this.ExplosionSound.audio.Play();
                        Destroy(Instantiate(this.expPreff), 5f);
                        SpawnerRight.GetComponent<UnityEngine.Renderer>().enabled = false;
                    }
                }
                // A body brought to 0 or below is clamped to 0, its assaultBot mesh is hidden and
                // BodyHead is destroyed.
                if (this.What == "BodyHead") {
                    this.lifePointsB -= Damage;
                    if (this.lifePointsB <= 0f) {
                        this.lifePointsB = 0f;
                        this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().enabled = false;
                        this.expPreff.transform.position = this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
                        if (this.What == "BodyHead") {
                            this.What = string.Empty;
                        }
                        this.StopCoroutine("ChargeSpawn");
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
                        if(BeginScript.soundOn)
                            this.ExplosionSound.audio.Play();
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                // Example: pods at 0 and 300 and a body at 2200 give a lifePoints of 2501 and,
                // with a startLife of 3602, a bar scale of about 0.69.
                this.lifePoints = (this.lifePointsL + this.lifePointsR) + this.lifePointsB + 1f;
                if ((this.enemyHealth != null) && (this.startLife != 0f) && (this.enemyHealth.GetChild(0) != null)) {
                    this.enemyHealth.localScale = new Vector3(Mathf.Clamp01(this.lifePoints / this.startLife), 1, 1);
                    this.enemyHealth.GetChild(0).transform.GetComponent<Renderer>().material.mainTextureScale = new Vector2(this.lifePoints / this.startLife, 1);
                }
            } else if (this.lifePointsL <= 0f && this.lifePointsR <= 0f && who[0] == "BodyHead") {
                this.vurnable = "BodyHead";
                this.Speed = 2f + ((float)LevelManager.Level) / 40;
                this.hiteffect = Time.time;
                this.What = who[0];
                float Damage = 1f;
                if (who[1] == "Player") {
                    float shit = 1f;
                    if(BeginScript.soundOn)
                        this.HittingSound.audio.Play();
                    if (PlayerScript.clone) {
                        shit = PlayerScript.cloneDmg / 100f;
                    }
                    int randnum = UnityEngine.Random.Range(1, 100);
                    if (PlayerScript.GetCritical() >= randnum) {
                        Damage = PlayerScript.getDmg() * 2 * shit * PlayerScript.GetScater();
                        this.criticaltext.transform.position = base.transform.position;
                        Instantiate(this.criticaltext);
                    } else {
                        Damage = PlayerScript.getDmg() * shit * PlayerScript.GetScater();
                    }
                    randnum = UnityEngine.Random.Range(1, 100);
                }
                this.hiteffectshield = false;
                if (this.What == "leftSide1") {
                    this.lifePointsL -= Damage;
                    if (this.lifePointsL <= 0f) {
                        if (this.lifePointsR <= 0f && this.lifePointsL <= 0f)
                        {
                            Debug.Log(11111);
                            GameObject.Find("TransformBamToDoppler").GetComponent<Animation>().Play();
                        }
                        this.lifePointsL = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").position;
                        Destroy(this.spn1.gameObject);
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("leftSide1").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                if (this.What == "rightSide1") {
                    this.lifePointsR -= Damage;
                    if (this.lifePointsR <= 0f) {
                        if (this.lifePointsR <= 0f && this.lifePointsL <= 0f)
                        {
                            Debug.Log(11111);
                            GameObject.Find("TransformBamToDoppler").GetComponent<Animation>().Play();
                        }
                        this.lifePointsR = 0f;
                        this.expPreff.transform.position = this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").position;
                        Destroy(this.spn2.gameObject);
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("rightSide1").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                if (this.What == "BodyHead") {
                    this.lifePointsB -= Damage;
                    if (this.lifePointsB <= 0f) {
                        this.lifePointsB = 0f;
                        this.myTransform.FindChild("Holder").FindChild("assaultBot").GetComponent<Renderer>().enabled = false;
                        this.expPreff.transform.position = this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").position;
                        Destroy(this.myTransform.FindChild("BAM1_group").FindChild("BodyHead").gameObject);
                        Destroy(Instantiate(this.expPreff), 5f);
                    }
                }
                this.lifePoints = (this.lifePointsL + this.lifePointsR) + this.lifePointsB + 1f;
                if ((this.enemyHealth != null) && (this.startLife != 0f) && (this.enemyHealth.GetChild(0) != null)) {
                    this.enemyHealth.localScale = new Vector3(Mathf.Clamp01(this.lifePoints / this.startLife), 1, 1);
                    this.enemyHealth.GetChild(0).transform.GetComponent<Renderer>().material.mainTextureScale = new Vector2(this.lifePoints / this.startLife, 1);
                }
            } else {
                // A hit on a part that is not open only plays the ding sound.
                if(BeginScript.soundOn)
                    this.DingSound.audio.Play();
            }
        }
    }

    /// <summary>
    /// When a particle hits the ship and it has no child objects at all, the ship starts running
    /// away and the music fades back to the regular track.
    /// </summary>
    private void OnParticleCollision(GameObject som) {
        if (base.transform.childCount == 0) {
            this.runAway = true;
            this.StartCoroutine("FadeInOut2");
        }
    }

    /// <summary>
    /// Caches the four control points of the current segment as floats for Move and
    /// calculateDistance.
    /// </summary>
    void SetPoints() {
        this.StartX = this.StartP.position.x;
        this.StartY = this.StartP.position.y;
        this.EndX = this.EndP.position.x;
        this.EndY = this.EndP.position.y;
        this.ControlX = this.ControlP.position.x;
        this.ControlY = this.ControlP.position.y;
        this.ControlX2 = this.ControlP2.position.x;
        this.ControlY2 = this.ControlP2.position.y;
        this.calculateDistance();
    }

    /// <summary>
    /// Loads the next segment of DefPath. Each child of DefPath is one segment, and that child's
    /// children 0 to 3 are the start, first control, second control and end points. Example: with 3
    /// segments, currentPoint 3 wraps to 0, segment 0 is loaded and currentPoint becomes 1.
    /// </summary>
    void GetNewPoints() {
        if (this.DefPath != null) {
            // Before the ship reaches the path, only the entry point is needed.
            if (this.currentPoint == -1) {
                this.StartP = this.DefPath.transform.GetChild(0).GetChild(0);
            } else {
                if (this.DefPath.transform.childCount <= this.currentPoint)
                {
                    this.currentPoint = 0;
                }
                this.StartP = this.DefPath.transform.GetChild(this.currentPoint).GetChild(0);
                this.ControlP = this.DefPath.transform.GetChild(this.currentPoint).GetChild(1);
                this.ControlP2 = this.DefPath.transform.GetChild(this.currentPoint).GetChild(2);
                this.EndP = this.DefPath.transform.GetChild(this.currentPoint).GetChild(3);
                this.SetPoints();
                this.currentPoint++;
            }
        }
    }

    /// <summary>
    /// Estimates the current segment's length by adding up 20 straight chords between 21 points on
    /// the curve. Example: start (0, 0), controls (1, 0) and (2, 0) and end (3, 0) give 3.
    /// </summary>
    float calculateDistance() {
        float t = 0; int i; int divisions; float newx; float newy;
        float _prevx = 0; float _prevy= 0;
        float shits = 0;
        for (divisions = 20, i = 0; i <= divisions; i++) {
            t = (float)i / (float)divisions;
            newx = Mathf.Pow(1 - t, 3) * StartX + 3 * Mathf.Pow(1 - t, 2) * t * ControlX + 3 * (1 - t) * Mathf.Pow(t, 2) * ControlX2 + Mathf.Pow(t, 3) * EndX;
            newy = Mathf.Pow(1 - t, 3) * StartY + 3 * Mathf.Pow(1 - t, 2) * t * ControlY + 3 * (1 - t) * Mathf.Pow(t, 2) * ControlY2 + Mathf.Pow(t, 3) * EndY;

            if (i > 0) {
                float dx = newx - _prevx;
                float dy = newy - _prevy;

                shits += Mathf.Sqrt(dx * dx + dy * dy);
            }

            _prevx = newx;
            _prevy = newy;
        }
        return shits;
    }

    /// <summary>
    /// Takes the path to follow; it can be reached by name through SendMessage, as SpawnHelpers
    /// does for its helpers.
    /// </summary>
    void SetPath(GameObject path) {
        this.DefPath = path;
    }

    /// <summary>
    /// One spawning run. It holds the ship with stop, opens the living pods, then sends five waves,
    /// each of a small enemy, a charger and a bigger enemy from one pod's spawn point. Afterwards
    /// it closes the pods and clears vurnable and stop. Each wave takes about 1.22 s, plus any time
    /// spent stunned or freezed.
    /// </summary>
    IEnumerator SpawnHelpers() {
        stop = true;
        GameObject pathCopter = pathC1;
        GameObject path = path1;
        float Number = UnityEngine.Random.Range(0f, 10f);
        yield return new WaitForSeconds(1f);
        // idle0 and the right steam follow the right pod's health, and idle1 and the left steam
        // follow the left pod's. Their separate layers let StopSameLayer play both at once.
        if (this.lifePointsR > 0f) {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].speed = 1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].time = 0f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].layer = 1;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle0", PlayMode.StopSameLayer);
            this.SteamRight.Play();
        }
        if (this.lifePointsL > 0f) {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].speed = 1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].time = 0f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].layer = 2;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle1", PlayMode.StopSameLayer);
            this.SteamLeft.Play();
        }
        if(BeginScript.soundOn)
            BossSteamSound.audio.Play();
        for (int i = 0; i < 5; i++) {
            // Waves wait while the ship is stunned or freezed.
            while (this.stunned || this.freezed) {
                yield return null;
            }

            // A Number above 5 picks the right pod. With the left pod dead, the range 6 to 10
            // always picks the right; with the right pod dead, the range 0 to 4 always picks the
            // left.
            Number = UnityEngine.Random.Range(0f, 10f);
            if (this.lifePointsL <= 0f) {
                Number = UnityEngine.Random.Range(6f, 10f);
            }
            if (this.lifePointsR <= 0f) {
                Number = UnityEngine.Random.Range(0f, 4f);
            }
            Vector3 spawnPosition = this.myTransform.position;
            Quaternion rott = this.myTransform.rotation;
            if (Number > 5f) {//right
                if(this.vurnable==string.Empty && BeginScript.soundOn)
                    BossSteamSound.audio.Play();
                // Both pods become hittable for the rest of the run, whichever side spawns.
                this.vurnable = "leftSide1rightSide1";
                this.StartCoroutine("ChargeSpawn", this.SpawnerRight);
                // The quadrant of the spawn point picks the helper paths; for example, SpawnR at
                // (3, -2) uses pathC3 and path4. If SpawnR is gone, the wave starts at the ship's
                // own position and reuses the previous wave's paths, which are path1 and pathC1 on
                // the first wave.
                if (this.myTransform.FindChild("SpawnR") != null) {
                    this.SpawnerLeft.enabled = false;
                    spawnPosition = this.spawnR.position;
                    rott = this.spawnR.rotation;
                    angle = Mathf.Atan2(this.myTransform.FindChild("SpawnR").position.y, this.myTransform.FindChild("SpawnR").position.x) * Mathf.Rad2Deg;
                    if (this.myTransform.FindChild("SpawnR").position.x > 0f) {
                        if (this.myTransform.FindChild("SpawnR").position.y > 0f)
                        {
                            pathCopter = this.pathC4;
                            path = this.path2;
                        }
                        else
                        {
                            pathCopter = this.pathC3;
                            path = this.path4;
                        }
                    } else if (this.myTransform.FindChild("SpawnR").position.y > 0f) {
                        pathCopter = this.pathC2;
                        path = this.path3;
                    } else {
                        pathCopter = this.pathC1;
                        path = this.path1;
                    }
                }
            } else {//left
                this.vurnable = "leftSide1rightSide1";
                this.stunTajmer = Time.time;
                this.StartCoroutine("ChargeSpawn", this.SpawnerLeft);
                if (this.myTransform.FindChild("SpawnL") != null) {
                    this.SpawnerRight.enabled = false;
                    angle = Mathf.Atan2(this.myTransform.FindChild("SpawnL").position.y, this.myTransform.FindChild("SpawnL").position.x) * Mathf.Rad2Deg;
                    spawnPosition = spawnL.position;
                    rott = this.spawnL.rotation;
                    if (this.myTransform.FindChild("SpawnL").position.x > 0f) {
                        if (this.myTransform.FindChild("SpawnL").position.y > 0f)
                        {
                            pathCopter = this.pathC1;
                            path = this.path7;
                        }
                        else
                        {
                            pathCopter = this.pathC2;
                            path = this.path6;
                        }
                    } else if (this.myTransform.FindChild("SpawnL").position.y > 0f) {
                        pathCopter = this.pathC3;
                        path = this.path5;
                    } else {
                        pathCopter = this.pathC4;
                        path = this.path8;
                    }
                }
            }
            GameObject nn = UnityEngine.Object.Instantiate(this.smallennemy) as GameObject;
            nn.transform.position = spawnPosition;
            if (this.angle < 0f) {
                this.angle = 360f + this.angle;
            }
            if (this.angle >= 90f) {
                this.angle = this.angle - 90f;
            } else {
                this.angle = 270f + this.angle;
            }
            // The shared path object is edited in place: its first point is moved onto the spawn
            // point before the helper receives it.
            path.transform.GetChild(0).GetChild(0).position = spawnPosition;
            // SendMessage calls SetPath by name on the new helper.
            nn.SendMessage("SetPath", path);
            yield return new WaitForSeconds(0.01f);

            // The charger source object is moved to the spawn point first, so its clone starts
            // there.
            this.Chargerennemy.transform.position = spawnPosition;
            GameObject pathtoBe;
            if (Number > 5f) {
                if (this.myTransform.FindChild("SpawnR") != null) {
                    this.angle = Mathf.Atan2(this.myTransform.FindChild("SpawnR").position.y, this.myTransform.FindChild("SpawnR").position.x) * Mathf.Rad2Deg;

                    if (this.angle < 0f) {
                        this.angle = 360f + this.angle;
                    }
                    if (this.angle >= 90f) {
                        this.angle = this.angle - 90f;
                    } else {
                        this.angle = 270f + this.angle;
                    }

                    // RotateTowards with a 360 degree step reaches the target at once, so the path
                    // is turned to the spawn point's polar angle, mapped as in Move.
                    this.pathChargR.transform.rotation = Quaternion.RotateTowards(this.pathChargR.transform.rotation, Quaternion.Euler(0f, 0f, this.angle), 360f);
                    this.pathChargR.transform.GetChild(0).GetChild(0).position = this.myTransform.FindChild("SpawnR").position;
                }
                pathtoBe = this.pathChargR;
            }
            else {
                if (this.myTransform.FindChild("SpawnL") != null) {
                    this.angle = Mathf.Atan2(this.myTransform.FindChild("SpawnL").position.y, this.myTransform.FindChild("SpawnL").position.x) * Mathf.Rad2Deg;

                    if (this.angle < 0f) {
                        this.angle = 360f + this.angle;
                    }
                    if (this.angle >= 90f) {
                        this.angle = this.angle - 90f;
                    } else {
                        this.angle = 270f + this.angle;
                    }

                    this.pathChargL.transform.rotation = Quaternion.RotateTowards(this.pathChargL.transform.rotation, Quaternion.Euler(0f, 0f, this.angle), 360f);
                    this.pathChargL.transform.GetChild(0).GetChild(0).position = this.myTransform.FindChild("SpawnL").position;
                }
                pathtoBe = this.pathChargL;
            }
            GameObject nov = UnityEngine.Object.Instantiate(this.Chargerennemy) as GameObject;
            // The charger receives the charge path and the rotation of the spawn point.
            nov.GetComponent<ChargerScriptHard>().SettPath(pathtoBe,rott);
            yield return new WaitForSeconds(0.01f);

            GameObject bigger = UnityEngine.Object.Instantiate(this.biggerennemy) as GameObject;
            bigger.transform.position = spawnPosition;
            bigger.SendMessage("SetPath", pathCopter);

            yield return new WaitForSeconds(1.2f);
        }
        // After 4 to 7 seconds, each living pod plays its idle animation backwards from the end,
        // which closes it.
        yield return new WaitForSeconds(UnityEngine.Random.Range(4f, 7f));
        if (this.lifePointsR > 0f) {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].speed = -1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].time = this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].length;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].layer = 1;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle0"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle0", PlayMode.StopSameLayer);
        }
        if (this.lifePointsL > 0f) {
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].speed = -1f;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].time = this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].length;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].layer = 2;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>()["idle1"].wrapMode = WrapMode.Once;
            this.myTransform.FindChild("BAM1_group").GetComponent<Animation>().Play("idle1", PlayMode.StopSameLayer);
        }
        // Clearing vurnable and stop ends MotherShipStuff's wait and lets Move resume the curve.
        this.vurnable = string.Empty;
        this.stop = false;
        yield return new WaitForSeconds(0.00001f);
        SpawnerLeft.enabled = false;
        SpawnerRight.enabled = false;

    }

}
