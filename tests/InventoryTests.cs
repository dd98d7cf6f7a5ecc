/*
 * Checks that an equipped, unlocked item and the inventory's unlock flags survive a full save and
 * reload of slot 1. It also checks that an Upgrade's toString and parseString pair round-trips
 * every field. The current culture is switched to German and restored in finally, so the tests
 * that follow keep their own culture.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void EquippedAndUnlockedItemsSurviveTheSlotSave()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE formats 1.2 as "1,2", so the floats below only come back equal if saving and
        // parsing agree under that culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            StartSceneTests.Shop(() => { PlayerScript.Invertory[2].Unlocked = true; PlayerScript.Invertory[5].Unlocked = true; });
            Host.Tap("Invertory");
            Host.Tap("Item3");
            Host.Tap("Equip");
            Host.Tap("Play");

            // A later start loads the slot from its keys on the slot's tap.
            PlayerScript.Reset();
            // Reset has just cleared the player, so everything asserted after the Save1 tap comes
            // from the keys that Play wrote.
            Engine.LoadScene("FirstScene");
            Host.Frame();
            Host.Tap("Save1");
            Assert.Equal(7, PlayerScript.Invertory.Length);
            Upgrade wasp = PlayerScript.Invertory[2];
            Assert.Equal("turretsSpeed1", wasp.Name);
            Assert.Equal(1.2f, wasp.FireRate);
            Assert.Equal(2f, wasp.Critical);
            Assert.True(wasp.Unlocked);
            Assert.True(PlayerScript.Invertory[5].Unlocked);
            Assert.Equal(32f, PlayerScript.Invertory[5].Damage);
            Assert.Equal(4f, PlayerScript.Invertory[5].Stun);
            Assert.False(PlayerScript.Invertory[1].Unlocked);
            Assert.Equal(2, PlayerScript.equipped);
            // The expected fire rate is 2 plus the equipped item's FireRate of 1.2, which is 3.2.
            Assert.Equal(2f + 1.2f, PlayerScript.GetFireRate());
            Assert.Equal(2f, PlayerScript.GetCritical());

            Upgrade all = new Upgrade();
            // Nine fields, including fractional floats, go through toString and back into a blank
            // Upgrade. Comparing them as object arrays checks each value and its type in one
            // assertion.
            all.parseString(new Upgrade("x", 1.5f, 2.25f, 3.1f, 0.1f, 5.7f, 0.4f, 2, true).toString());
            Assert.Equal(new object[] { "x", 1.5f, 2.25f, 3.1f, 0.1f, 5.7f, 0.4f, 2, true },
                new object[] { all.Name, all.Damage, all.Health, all.Stun, all.Scater, all.Critical, all.FireRate, all.GunNum, all.Unlocked });
        }
        finally { CultureInfo.CurrentCulture = culture; }
        Game.NoErrors();
    }
}
