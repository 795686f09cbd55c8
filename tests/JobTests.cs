using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, each played through the host's scene as a player plays it.
public class JobTests
{
    [Fact]
    public void StartFillsTheMenuInIdOrderOpensTheStoreAndShowsTheBanner()
    {
        Host host = Game.Start();

        string[] rows = host.Menu.gameObject.GetComponentsInChildren<UpgradeViewStructure>().Select(r => r.ButtonBonus.name).ToArray();
        // The 16 menu rows are "no_ads" followed by OrderList entries 1 to 15, in that order.
        Assert.Equal(new[] { "no_ads" }.Concat(Enumerable.Range(1, 15).Select(id => ContentManager.Content.OrderList[id])), rows);
        Assert.Equal("Turn off advertising", host.Menu.gameObject.GetComponentsInChildren<UpgradeViewStructure>()[0].NameBonus.text);
        Assert.NotNull(StoreInfo.GetPurchasableItemWithProductId(Store.NO_ADS_LTVG.ID));
        Assert.Equal(ScreenOrientation.AutoRotation, UnityEngine.Screen.orientation);
        Assert.Contains("MMMADVT.showBanner", Game.Output);
    }

    [Fact]
    public void TapsSpeedTheShipUpToItsMaximumWithTheMoveSound()
    {
        Host host = Game.Start();

        // One tap takes the speed from the minimum 1 to 2. Twenty more taps stop at the maximum,
        // 10.
        host.Do("tap");
        Assert.Equal("2", GameModel.Model.Speed.ToString());
        Assert.True(Game.Find<AudioSource>("Move").isPlaying);
        host.Do("tap 20");
        Assert.Equal("10", GameModel.Model.Speed.ToString());
    }

    [Fact]
    public void EachDistanceFlownIsAnAsteroidScoredAndARollMakesOneGold()
    {
        Host host = Game.Start();
        // A Chance of zero keeps the first asteroid from being gold.
        GameModel.Model.CurrentGameParametrs.Chance = BigNumber.Zero;

        // At speed 1, 9.9 seconds is short of one distance. The extra 0.1 second finishes it,
        // giving score 1 and the collision sound.
        host.Do("wait 9.9");
        Assert.Equal("0", Game.Score);
        Assert.False(Game.Find<AudioSource>("Collision").isPlaying);
        host.Do("wait 0.1");
        Assert.Equal("1", Game.Score);
        Assert.True(Game.Find<AudioSource>("Collision").isPlaying);

        // With Chance at 100, the next ten seconds add 11 points instead of 1, and Asteroid.Gold
        // is set. After ten more seconds there is still just one asteroid on screen, and it is
        // yellow.
        GameModel.Model.CurrentGameParametrs.Chance = new BigNumber(100);
        host.Do("wait 10");
        Assert.Equal("12", Game.Score);
        Assert.True(Asteroid.Gold);
        host.Do("wait 10");
        Asteroid[] onScreen = Player.Scene().Select(g => g.GetComponent<Asteroid>()).Where(a => a != null).ToArray();
        Assert.Single(onScreen);
        Assert.Equal(Color.yellow, onScreen[0].GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TheFlightScreenFollowsTheSpeedAndTheMenu()
    {
        Host host = Game.Start();
        Transform scroller = Game.Find<Transform>("Scroller");
        Assert.All(scroller.gameObject.GetComponentsInChildren<SpriteRenderer>(), part => Assert.Equal(new Color(0.5f, 0.6f, 1, 1), part.color));

        // At speed 1 the flame's height is 0.4 and the ship's animation is stopped. After 30 taps,
        // at speed 10, the height is 1.2 and the animation runs at speed 1.
        host.Do("wait 0.1");
        Assert.Equal(0.4f, Game.Find<Transform>("Fire").localScale.y, 3);
        Assert.Equal(0f, host.Ship.GetComponent<Animation>()["Spaceship"].speed, 3);
        host.Do("tap 30");
        Assert.Equal(1.2f, Game.Find<Transform>("Fire").localScale.y, 3);
        Assert.Equal(1f, host.Ship.GetComponent<Animation>()["Spaceship"].speed, 3);
        Assert.True(scroller.GetChild(0).localPosition.y > scroller.GetChild(2).localPosition.y);

        // Opening the menu moves the ship's z from -400 to -310.
        Assert.Equal(-400, host.Ship.localPosition.z);
        host.Do("click menu");
        Assert.Equal(-310, host.Ship.localPosition.z);

        // This sets the frame's height to 400, and after one frame the bar inside it is 100 high.
        Game.Find<RectTransform>("Bar frame").sizeDelta = new Vector2(20, 400);
        host.Do("wait 0.1");
        Assert.Equal(100, Game.Find<RectTransform>("Bar").sizeDelta.y);
    }

    [Fact]
    public void TheMenuShowsEveryRowAndARowWorksWhileTheScoreCoversItsCost()
    {
        Host host = Game.Start();
        string row = "[Background Work] + hours of work in background mode | level  | cost 2.110 K | Current value: 2 | After the purchase: 4 | ";

        string screen = host.Do("click menu");
        // Each row prints with "[", so 16 matches means every row is shown.
        Assert.Equal(16, Regex.Matches(screen, @"\[").Count);
        Assert.Contains(row + "can't buy", screen);
        host.Do("click Background Work");
        Assert.Equal(0, ContentManager.Content.UpgradeList["Background Work"].Level);

        // A score of exactly 2110 meets the cost of 2.110 K, so the row turns to "can buy". A
        // second click on menu closes it and no rows are printed.
        GameModel.Model.Score = new BigNumber(2110);
        Assert.Contains(row + "can buy", host.Do("wait 0.1"));
        Assert.DoesNotContain("[", host.Do("click menu"));
    }

    [Fact]
    public void BuyingAnUpgradeTakesItsCostAndAppliesItsRule()
    {
        Host host = Game.Start();
        // Level 0 costs 4, so 10 leaves 6. The next cost is 9, which is more than 6, so the row
        // now says "can't buy". Only the current SpeedMax becomes 21; the base value stays 10.
        GameModel.Model.Score = new BigNumber(10);
        host.Do("click menu");

        string screen = host.Do("click Max Speed Absolute");
        Assert.Equal("6", Game.Score);
        Assert.Equal(1, ContentManager.Content.UpgradeList["Max Speed Absolute"].Level);
        Assert.Equal("21", GameModel.Model.CurrentGameParametrs.SpeedMax.ToString());
        Assert.Equal("10", GameModel.Model.BaseGameParametrs.SpeedMax.ToString());
        Assert.Contains("[Max Speed Absolute] + maximum speed (units) | level 1 | cost 9 | Current value: 21 | After the purchase: 23.2 | can't buy", screen);
    }

    [Fact]
    public void TheSoundButtonSwapsItsIconAndMutesTheBackgroundMusic()
    {
        Host host = Game.Start();

        // Newlines are turned into CRLF so that "Sound\r" matches only an icon named just "Sound",
        // and not "Sound on".
        Assert.Contains("sound button: Sound\r", host.Do("click sound").Replace("\n", "\r\n"));
        Assert.True(MusicManager.Mute);
        Assert.True(Game.Find<AudioSource>("Background music").mute);
        Assert.Contains("sound button: Sound on", host.Do("click sound"));
        Assert.False(MusicManager.Mute);
        Assert.False(Game.Find<AudioSource>("Background music").mute);
    }

    [Fact]
    public void PauseSavesAndResumeLoadsWithThePointsEarnedWhileAway()
    {
        Host host = Game.Start();
        // Buying Background Work for 2110 leaves 500.
        GameModel.Model.Score = new BigNumber(2610);
        host.Do("click menu");
        host.Do("click Background Work");
        host.Do("click menu");
        host.Do("click sound");

        // Pausing saves the game. The model, the level and Mute are then changed in memory, so
        // resume must read the save back to pass.
        host.Do("pause");
        Game.MoveSaveTime(System.TimeSpan.FromHours(-10));
        GameModel.Model.Score = BigNumber.Zero;
        ContentManager.Content.UpgradeList["Background Work"].Level = 0;
        MusicManager.Mute = false;
        string screen = host.Do("resume");

        // The save is ten hours old, but level 1 allows only 4 hours at 360 points an hour, which
        // gives 1440. Adding that to the 500 gives 1940.
        Assert.Equal("1440", GameModel.Model.ScoreDontActiveState.ToString());
        Assert.Equal("1940", Game.Score);
        Assert.Equal(1, ContentManager.Content.UpgradeList["Background Work"].Level);
        Assert.True(MusicManager.Mute);
        Assert.Contains("During your absence were recruited 1440.000 point(s)", screen);
        Assert.True(host.Bonus.enabled);
        Assert.True(Game.Find<AudioSource>("Background music").isPlaying);
    }

    [Fact]
    public void RestartPutsTheGameBackAtItsStart()
    {
        Host host = Game.Start();
        GameModel.Model.Score = new BigNumber(100);
        host.Do("click menu");
        host.Do("click Min Speed Absolute");

        // After spending 100 on Min Speed Absolute, restart brings the score, every level and
        // SpeedMin back to their starting values.
        host.Do("click restart");
        Assert.Equal("0", Game.Score);
        Assert.All(ContentManager.Content.UpgradeList.Values, upgrade => Assert.Equal(0, upgrade.Level));
        Assert.Equal("1", GameModel.Model.CurrentGameParametrs.SpeedMin.ToString());
    }

    [Fact]
    public void NoAdsIsBoughtOnlyWhenThePaymentIsApproved()
    {
        Host host = Game.Start();
        host.Do("click menu");

        host.Do("click no_ads");
        EventStore.Restore();
        Assert.Equal(0, Store.NO_ADS_LTVG.GetBalance());
        Assert.DoesNotContain("destroyBanner", Game.Output);

        // Approving the payment sets the balance to 1 and sends the purchase events. Those events
        // remove the banner and the interstitial.
        StoreInventory.ApprovePayment();
        Assert.Equal(1, Store.NO_ADS_LTVG.GetBalance());
        Assert.Contains("MMMADVT.destroyBanner", Game.Output);
        Assert.Contains("MMMInterstitial.destroyInterStitial", Game.Output);
        GameModel.Model.Score = new BigNumber(10);
        // Over two frames with a score of 10, the paid row keeps saying "can't buy" while cheaper
        // rows say "can buy".
        for (int frame = 0; frame < 2; frame++)
        {
            string screen = host.Do("wait 0.1");
            Assert.Contains("[no_ads] Turn off advertising | level  | cost 0.99$ | Disable all ads |  | can't buy", screen);
            Assert.Contains("| can buy", screen);
        }
    }

    [Fact]
    public void AnInterstitialShowsWhenTheMenuClosesAMinuteAfterTheLastAndOnResume()
    {
        Host host = Game.Start();
        int Interstitials() => Regex.Matches(Game.Output, "loadIntertitial").Count;

        // Closing the menu right after the start shows no interstitial. Closing it after 60
        // seconds loads one.
        host.Do("click menu");
        host.Do("click menu");
        Assert.Equal(0, Interstitials());
        host.Do("wait 60");
        host.Do("click menu");
        host.Do("click menu");
        Assert.Equal(1, Interstitials());

        // A resume straight after that interstitial adds none. A resume 31 seconds later adds a
        // second one.
        host.Do("pause");
        host.Do("resume");
        Assert.Equal(1, Interstitials());
        host.Do("wait 31");
        host.Do("pause");
        host.Do("resume");
        Assert.Equal(2, Interstitials());
    }

    [Fact]
    public void TheBotTapsAndBuysWhileGameTimeRunsFasterUntilItsLimit()
    {
        Host host = Game.Start(bot: true);

        // While the bot plays, game time runs ten times faster. After 60 more seconds it has
        // bought upgrades and coeffTime is 0.
        host.Do("wait 1");
        Assert.Equal("10", Boat.coeffTime.ToString());
        Assert.True(host.Boat.Score > BigNumber.Zero);
        host.Do("wait 60");
        Assert.True(host.Boat.Count > 0);
        Assert.True(host.Boat.SpentForUpgradeScore > BigNumber.Zero);
        Assert.Equal("0", Boat.coeffTime.ToString());
    }

    [Fact]
    public void EscapeQuitsAndTheSavedGameIsLoadedAtTheNextStart()
    {
        Host host = Game.Start();
        GameModel.Model.Score = new BigNumber(42);

        host.Do("escape");
        Assert.True(host.Closed);
        Assert.True(File.Exists(Game.SavePath));

        // The second Start uses the same folder, so the score it loads is 42 plus the points
        // counted for the time since the save.
        Game.Start(dataPath: Application.persistentDataPath);
        Assert.Equal((new BigNumber(42) + GameModel.Model.ScoreDontActiveState).ToString(), Game.Score);
    }
}
