/*
 * Drives a charger enemy: it either heads straight for the world origin from a random spawn, or,
 * after SettPath, first flies to the start of a path and then follows its chain of cubic Bezier
 * segments in a loop. GetNewPoints reads each segment's four child points, SetPoints copies them
 * into the coordinate fields, and Move advances along the current curve each frame while turning
 * the body to face the way it moves. AnimateHit swaps a tinted copy of the body material in and
 * out.
 */
using UnityEngine;

public class ChargerScript : EnemyScript
{
    private float OneMinus;
    public float angle;
	
    public bool chargerL = false;
	
    private Transform StartP;
    private Transform ControlP;
    private Transform ControlP2;
    private Transform EndP;
	
    private float StartX;
    private float StartY;
    private float ControlX;
    private float ControlY;
    private float ControlX2;
    private float ControlY2;
    private float EndX;
    private float EndY;
	
    private float CurveX;
    private float CurveY;
	
    private float BezierDistance;
    private float BezierTime;
	
    bool sombool;
	
    int currentPoint = -1;
	
    float xMov = 0;
	
    /// <summary>
    /// A tinted copy left by an earlier hit is destroyed before a new one is made. The tint is 5 -
    /// 20 * val, so val 0 gives 5, val 0.2 gives 1 and val 0.25 gives 0; val -1 restores the
    /// original material.
    /// </summary>
    public override void AnimateHit(float val)
    {

        if (myTransform.FindChild("chargerBot").renderer.sharedMaterial != originalMat)
            Destroy(myTransform.FindChild("chargerBot").renderer.sharedMaterial);
			
        if (val != -1)
        {
            Material too = new Material(originalMat);
            float ff = 5 - 20 * val;
            too.SetColor("_Color", new Color(ff, ff, ff, 1));
           	myTransform.FindChild("chargerBot").renderer.material = too;
        }
        else
        {
            myTransform.FindChild("chargerBot").renderer.material = originalMat;
		}
    }
    public override void StartCorutines()
    {
    }
    /// <summary>
    /// Without a path the enemy spawns 9 to 20 units from the origin on x, mirrored to the negative
    /// side when Range(0, 10) returns 5 to 9, which is half the time, and within 15 units above or
    /// below.
    /// </summary>
    protected override void SetVariables()
    {
        if (!chargerL)
        {
            float X = Random.Range(9f, 20f);
			
            if (Random.Range(0, 10) > 4)
            {
                X = -X;
            }
            float Y = Random.Range(-15f, 15f);
			
            myTransform.position = new Vector3(X, Y, 0);
        }
        else
        {
		
		}
	    originalMat = myTransform.FindChild("chargerBot").renderer.sharedMaterial;
        lifePoints = 1;
		startLife = lifePoints;
        hitDmg = 9 + LevelManager.Level / 40f;
		
        WeaponDmg = 0;
        pointValue = Random.Range(10, 13);
        // Speed grows by 1 per 40 levels and is capped at 6, reached at Level 188 (1.3 + 188 / 40
        // = 6).
        Speed = 1.3f + LevelManager.Level / 40f;
        Speed = Mathf.Clamp(Speed, 0, 6);
		
        textPos = Vector3.up * 0.5f;
		
        // The Atan2 angle of the position is brought into 0..360 and reduced by 90 modulo 360; the
        // rotation below subtracts 90 more, so the Z rotation is the position's angle plus 180,
        // pointing from the spawn toward the origin. Spawn (10, 0) gives 0, then 270, then Euler Z
        // 180.
        angle = Mathf.Atan2(myTransform.position.y
                           ,
                            myTransform.position.x)
                            
            * 180 / Mathf.PI;
        if (angle < 0)
        {
            angle = 360 + angle;
        }
        if (angle >= 90)
        {
            angle = angle - 90;
        }
        else
        {
            angle = 270 + angle;
        }
		
        // A step limit of 360 degrees covers any rotation difference, so RotateTowards reaches the
        // target in this one call.
        myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, Quaternion.Euler(0, 0, angle - 90), 360);
    }
    public override void Move()
    {
	
        // Without a path the enemy moves straight toward the origin at Speed units per second.
        if (!sombool)
        {
            myTransform.position = Vector3.MoveTowards(myTransform.position,
                                                      Vector3.zero,
                                                      Speed * Time.deltaTime);
        }
        else
        if (currentPoint == -1)
        {
            myTransform.position = Vector3.MoveTowards(myTransform.position,
                                                      StartP.position,
                                                      Speed * Time.deltaTime);
            // MoveTowards lands exactly on its target, so this test is met on arrival at the path
            // start; segment 0 is then loaded.
            if (myTransform.position == StartP.position)
            {
                currentPoint = 0;
                GetNewPoints();
            }
        }
        else
        {
            // The curve parameter is stepped until the point it gives lies at least about one
            // frame's travel (Speed times deltaTime, less 0.005) from the current position,
            // keeping a roughly even pace however the parameter is spaced. Reaching 1 resets it to
            // 0 and loads the next segment.
            bool go = true;
            while (go)
            {
                BezierTime = BezierTime + Time.deltaTime * Speed * Time.deltaTime;
                if
                    (BezierTime >= 1)
                {
                    BezierTime = 0;
                    GetNewPoints();				
                }
                OneMinus = 1 - BezierTime;
                CurveX = Mathf.Pow(OneMinus, 3) * StartX +
                            3 * Mathf.Pow(OneMinus, 2) * BezierTime * ControlX +
                            3 * OneMinus * Mathf.Pow(BezierTime, 2) * ControlX2 +
                            Mathf.Pow(BezierTime, 3) * EndX;
                CurveY = Mathf.Pow(OneMinus, 3) * StartY +
                            3 * Mathf.Pow(OneMinus, 2) * BezierTime * ControlY +
                            3 * OneMinus * Mathf.Pow(BezierTime, 2) * ControlY2 +
                            Mathf.Pow(BezierTime, 3) * EndY;
                float Distance = Mathf.Sqrt
                    (
                        Mathf.Pow(myTransform.position.x - CurveX, 2) +
                        Mathf.Pow(myTransform.position.y - CurveY, 2)
                    );
                if (Distance < Speed * Time.deltaTime - 0.005f)
                {
                    go = true;
                }
                else
                {
                    go = false;
                }
            }
			
			
            // The angle from the new curve point back to the current position, turned by 90 here
            // and 90 more in the rotation, gives the direction of travel.
            angle = Mathf.Atan2(myTransform.position.y - CurveY
                               ,
                                myTransform.position.x - CurveX)
                                
                * 180 / Mathf.PI;
            if (angle < 0)
            {
                angle = 360 + angle;
            }
			
            if (angle >= 90)
            {
                angle = angle - 90;
            }
            else
            {
                angle = 270 + angle;
            }
			
			
            myTransform.position = new Vector3(CurveX, CurveY, 0);
            myTransform.rotation = Quaternion.RotateTowards(
                                                        myTransform.rotation,
                                                        Quaternion.Euler(0, 0, angle - 90),
                                                        360);
			
        }
    }
    /// <summary>
    /// xMov shifts every x coordinate of the segment; at 0 the curve passes through the path points
    /// as placed.
    /// </summary>
    void SetPoints()
    {
        StartX = StartP.position.x + xMov;
        StartY = StartP.position.y;
        EndX = EndP.position.x + xMov;
        EndY = EndP.position.y;
        ControlX = ControlP.position.x + xMov;
        ControlY = ControlP.position.y;
        ControlX2 = ControlP2.position.x + xMov;
        ControlY2 = ControlP2.position.y;
        calculateDistance();
    }
    /// <summary>
    /// Each child of DefPath is one segment whose first four children are start, first control,
    /// second control and end. Before the path starts (currentPoint -1) only segment 0's start is
    /// read; afterwards segments load in order and the index wraps to 0 past the last, so the path
    /// repeats.
    /// </summary>
    void GetNewPoints()
    {
        if (DefPath != null)
        {
            if (currentPoint == -1)
            {
                StartP = DefPath.transform.GetChild(0).GetChild(0);
            }
            else
            {
                if (DefPath.transform.childCount <= currentPoint)
                {
                    currentPoint = 0;
                }
                StartP = DefPath.transform.GetChild(currentPoint).GetChild(0);
                ControlP = DefPath.transform.GetChild(currentPoint).GetChild(1);
                ControlP2 = DefPath.transform.GetChild(currentPoint).GetChild(2);
                EndP = DefPath.transform.GetChild(currentPoint).GetChild(3);
                SetPoints();
                currentPoint ++;
            }
        }
    }
    /// <summary>
    /// Approximates curve length as the sum of the 20 chords between samples at t = 0, 0.05, …, 1.
    /// </summary>
    float calculateDistance()
    {		
        float t;
        int i = 0;
        int quality = 20;
        float bezierX;
        float bezierXx;
		
        float px1 = 0;
		
		
        float py1 = 0;
        float diffX;
        float diffY;
        float dist = 0;
		
        for (i = 0; i <= quality; i ++)
        {
            t = (float)i / (float)quality;
			
            bezierX = Mathf.Pow(1 - t, 3) * StartX +
                            3 * Mathf.Pow(1 - t, 2) * t * ControlX +
                            3 * (1 - t) * Mathf.Pow(t, 2) * ControlX2 +
                            Mathf.Pow(t, 3) * EndX;
            bezierXx = Mathf.Pow(1 - t, 3) * StartX +
                            3 * Mathf.Pow(1 - t, 2) * t * ControlX +
                            3 * (1 - t) * Mathf.Pow(t, 2) * ControlX2 +
                            Mathf.Pow(t, 3) * EndX;
            if (i > 0)
            {
                diffX = bezierX - px1;
                diffY = bezierXx - py1;
				
                dist = dist + Mathf.Sqrt(diffX * diffX + diffY * diffY);
            }
            px1 = bezierX;
            py1 = bezierXx;
        }
        return dist;
    }
    /// <summary>
    /// Switches this enemy to path mode: path speed is 1.1 plus Level / 40 with no cap, and only
    /// the first segment's start is loaded until Move reaches it. The computed angle is kept in the
    /// field while the rotation comes from rot2.
    /// </summary>
    public void SettPath(GameObject path, Quaternion rot2)
    {
        Speed = 1.1f + LevelManager.Level / 40f;
        sombool = true;
        chargerL = true;
        DefPath = path;
        GetNewPoints();
        angle = Mathf.Atan2(myTransform.position.y - StartP.position.y
                           ,
                            myTransform.position.x - StartP.position.x)
                            
            * 180 / Mathf.PI;
            
        if (angle < 0)
        {
            angle = 360 + angle;
        }
        if (angle >= 90)
        {
            angle = angle - 90;
        }
        else
        {
            angle = 270 + angle;
        }
        myTransform.rotation = rot2;
    }
}
