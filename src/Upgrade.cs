using System.Globalization;

/// <summary>
/// One inventory item (a turret): the bonuses it adds to the player's stats while equipped, and
/// whether it is unlocked. PlayerScript saves the inventory as each item's toString() followed by
/// '#', so the text uses ';' between fields and the invariant culture for numbers.
/// </summary>
public class Upgrade
{
	public string Name = string.Empty;
	public float Damage;
	public float Health;
	public float Stun;
	public float Scater;
	public float Critical;
	public float FireRate;
	public int GunNum;
	public bool Unlocked;

	public Upgrade()
	{
	}

	public Upgrade(string name, float damage, float health, float stun, float scater, float critical, float fireRate, int gunNum, bool unlocked)
	{
		Name = name;
		Damage = damage;
		Health = health;
		Stun = stun;
		Scater = scater;
		Critical = critical;
		FireRate = fireRate;
		GunNum = gunNum;
		Unlocked = unlocked;
	}

	public Upgrade(Upgrade other)
		: this(other.Name, other.Damage, other.Health, other.Stun, other.Scater, other.Critical, other.FireRate, other.GunNum, other.Unlocked)
	{
	}

	public string toString()
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		return string.Join(";", new string[] { Name, Damage.ToString("R", c), Health.ToString("R", c), Stun.ToString("R", c),
			Scater.ToString("R", c), Critical.ToString("R", c), FireRate.ToString("R", c), GunNum.ToString(c), Unlocked ? "1" : "0" });
	}

	public void parseString(string text)
	{
		CultureInfo c = CultureInfo.InvariantCulture;
		string[] f = text.Split(';');
		Name = f[0];
		Damage = float.Parse(f[1], c);
		Health = float.Parse(f[2], c);
		Stun = float.Parse(f[3], c);
		Scater = float.Parse(f[4], c);
		Critical = float.Parse(f[5], c);
		FireRate = float.Parse(f[6], c);
		GunNum = int.Parse(f[7], c);
		Unlocked = f[8] == "1";
	}
}
