using UnityEngine;

/// <summary>
/// Swarmer enemy: flies to the first point of its path (the DefPath the level gives it, or one
/// sent with SetPath) and then along the path's cubic Bézier segments; after the last segment it
/// flies straight at the planet. SetPath2 joins the path at once, from where the swarmer stands.
/// </summary>
public class SwarmerScript : EnemyScript
{
    // The child that shows the bot, and flashes when it is hit.
    protected string body = "swarmer";

    // -1 while flying to the path's first point.
    int currentPoint = -1;
    float BezierTime;
    Vector3 StartP;

    public override void AnimateHit(float val)
    {
        if (myTransform.FindChild(body).renderer.sharedMaterial != originalMat)
            Destroy(myTransform.FindChild(body).renderer.sharedMaterial);
        if (val != -1)
        {
            // As the charger: val 0 gives a brightness of 5, fading to 0 at 0.25.
            Material too = new Material(originalMat);
            float ff = 5 - 20 * val;
            too.SetColor("_Color", new Color(ff, ff, ff, 1));
            myTransform.FindChild(body).renderer.material = too;
        }
        else
        {
            myTransform.FindChild(body).renderer.material = originalMat;
        }
    }

    public override void StartCorutines()
    {
    }

    protected override void SetVariables()
    {
        originalMat = myTransform.FindChild(body).renderer.sharedMaterial;
        // Two hits of the starting damage at level 1; the hard one takes twice as many.
        lifePoints = 30 + LevelManager.Level * 2;
        if (name.Contains("Hard"))
        {
            lifePoints *= 2;
        }
        startLife = lifePoints;
        hitDmg = 5 + LevelManager.Level / 40f;
        WeaponDmg = 0;
        pointValue = Random.Range(10, 13);
        Speed = Mathf.Clamp(1.5f + LevelManager.Level / 40f, 0, 6);
        textPos = Vector3.up * 0.5f;
    }

    public override void Move()
    {
        Vector3 target = Vector3.zero;
        if (DefPath != null && currentPoint < DefPath.transform.childCount)
        {
            if (currentPoint == -1)
            {
                target = DefPath.transform.GetChild(0).GetChild(0).position;
                if (myTransform.position == target)
                {
                    SetPath2(DefPath);
                }
            }
            else
            {
                Transform segment = DefPath.transform.GetChild(currentPoint);
                Vector3 control = segment.GetChild(1).position, control2 = segment.GetChild(2).position, end = segment.GetChild(3).position;
                // t grows by the speed over the length of the control polygon, which is never
                // shorter than the curve.
                float length = Vector3.Distance(StartP, control) + Vector3.Distance(control, control2) + Vector3.Distance(control2, end);
                BezierTime = Mathf.Clamp01(BezierTime + Speed * Time.deltaTime / Mathf.Max(length, 0.01f));
                float OneMinus = 1 - BezierTime;
                target = Mathf.Pow(OneMinus, 3) * StartP + 3 * Mathf.Pow(OneMinus, 2) * BezierTime * control
                    + 3 * OneMinus * Mathf.Pow(BezierTime, 2) * control2 + Mathf.Pow(BezierTime, 3) * end;
                if (BezierTime >= 1)
                {
                    currentPoint++;
                    BezierTime = 0;
                    StartP = end;
                }
            }
        }
        Vector3 heading = target - myTransform.position;
        if (heading != Vector3.zero)
        {
            myTransform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(heading.y, heading.x) * Mathf.Rad2Deg - 90);
        }
        myTransform.position = currentPoint == -1 || DefPath == null || currentPoint >= DefPath.transform.childCount
            ? Vector3.MoveTowards(myTransform.position, target, Speed * Time.deltaTime)
            : target;
    }

    public void SetPath(GameObject path)
    {
        DefPath = path;
        currentPoint = -1;
    }

    public void SetPath2(GameObject path)
    {
        DefPath = path;
        currentPoint = 0;
        BezierTime = 0;
        StartP = transform.position;
    }
}
