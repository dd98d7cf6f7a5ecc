/*
 * Drives the shop's in-app panel from slot 1 to check three things: a purchase credits atoms or
 * coins only when billing pays, each buy is logged as a platform call, and the reward object
 * spawns coins or atoms to match what was bought. Each test starts from StartSceneTests.Shop and
 * ends with Game.NoErrors.
 */
using UnityEngine;
using Xunit;

public class InAppTests
{
    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        // InAppBilling.paysForTest is never set here, so tapping aItem1 and then Equip must leave
        // the starting 10 energy points as they are and log no purchase call.
        StartSceneTests.Shop(() => PlayerScript.energyPoints = 10);
        Host.Tap("InApp");
        Host.Tap("aItem1");
        Host.Tap("Equip");
        Assert.Equal(10, PlayerScript.energyPoints);
        Assert.False(Game.Called("BuyInApp(Atoms1500)"));
        Game.NoErrors();
    }

    [Fact]
    public void PaidPurchasesCreditTheirAmounts()
    {
        StartSceneTests.Shop(() => { PlayerScript.energyPoints = 10; PlayerScript.money = 20; });
        InAppBilling.paysForTest = true;
        Host.Tap("InApp");
        Host.Tap("aItem1");
        // The starting 10 plus the 1500 from aItem1 gives 1510. aItem4 below adds 5000 to the 20
        // coins, giving 5020.
        Assert.Equal(1510, PlayerScript.energyPoints);
        Assert.True(Game.Called("BuyInApp(Atoms1500)"));
        Assert.True(GameObject.Find("AdPoints").animation.isPlaying);
        Host.Tap("aItem4");
        Assert.Equal(5020, PlayerScript.money);
        Assert.True(Game.Called("BuyInApp(Coins5000)"));
        Game.NoErrors();
    }

    [Fact]
    public void RewardSpawnsCoinsOrAtomsByTheTexture()
    {
        StartSceneTests.Shop();
        InAppBilling.paysForTest = true;
        InAppBuy reward = GameObject.Find("AdPoints").GetComponent<InAppBuy>();
        // Tagging the atom prefab lets FindGameObjectsWithTag count the spawned atoms. After
        // aItem4 only coins may appear, twelve of them under MoniHolder.
        reward.atoms.tag = "Atom";
        Host.Tap("InApp");
        Host.Tap("aItem4");
        Host.Event("Coins", "AdPoints");
        Assert.Equal(12, GameObject.Find("MoniHolder").transform.childCount);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Atom"));

        Host.Tap("aItem1");
        Host.Event("Coins", "AdPoints");
        Assert.Equal(12, GameObject.FindGameObjectsWithTag("Atom").Length);
        Host.Event("Partikli1", "AdPoints");
        Assert.True(reward.Discharge1.particleSystem.isPlaying);
        Game.NoErrors();
    }
}
