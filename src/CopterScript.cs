using UnityEngine;

/// <summary>
/// Copter enemy: follows its path to the planet as the swarmer does, slower and with more life.
/// </summary>
public class CopterScript : SwarmerScript
{
    protected override void SetVariables()
    {
        body = "assaultBot";
        base.SetVariables();
        lifePoints = startLife = startLife * 3;
        hitDmg = 12 + LevelManager.Level / 40f;
        pointValue = Random.Range(15, 19);
        Speed = Mathf.Clamp(0.9f + LevelManager.Level / 60f, 0, 4);
    }
}
