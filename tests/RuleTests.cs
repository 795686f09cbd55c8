/*
 * Checks upgrade costs, upgrade rules and the model's limits by calling GameModel and Upgrade
 * directly, with no Host. Each test calls Game.Reset first, then sets levels or model fields and
 * reads the computed values. Rules take effect only after UpdateGameParametrs is called.
 */
using System;
using Xunit;

// The upgrades' costs and rules, and the model's limits, as the game applies them.
public class RuleTests
{
    /// <summary>
    /// This sets the level on the shared upgrade from ContentManager, not on a copy. That is why
    /// each test resets first.
    /// </summary>
    static Upgrade Upgrade(string alias, int level)
    {
        Upgrade upgrade = ContentManager.Content.UpgradeList[alias];
        upgrade.Level = level;
        return upgrade;
    }

    /// <summary>
    /// Max Speed Absolute costs 4 at level 0 and 9 at level 1. Background Work at level 9 costs
    /// 3433000, a value that ends in zeros.
    /// </summary>
    [Theory]
    [InlineData("Max Speed Absolute", 0, "4")]
    [InlineData("Max Speed Absolute", 1, "9")]
    [InlineData("P  Gold Asteroid", 0, "600")]
    [InlineData("Background Work", 9, "3433000")]
    public void CostGrowsWithLevelAndIdAndKeepsSixFigures(string alias, int level, string cost)
    {
        Game.Reset();
        Assert.Equal(cost, Upgrade(alias, level).Cost.ToString());
    }

    /// <summary>
    /// CurrentValue is the value at the given level, and CurrentProfit is the value after one more
    /// purchase. Background Work doubles, from 8 to 16.
    /// </summary>
    [Theory]
    [InlineData("Speed Up For One Click Absolute", 2, "1.6", "2.2")]
    [InlineData("Score For One Asteroid Absolute", 1, "4", "8")]
    [InlineData("Score Gold Asteroid Relative", 1, "10.004", "10.009")]
    [InlineData("Distance Between Asteroid", 1, "9.996", "9.991")]
    [InlineData("P  Gold Asteroid", 3, "4", "5")]
    [InlineData("Background Work", 2, "8", "16")]
    public void EachRuleGivesTheValueAtItsLevelAndAfterTheNextPurchase(string alias, int level, string value, string afterPurchase)
    {
        Game.Reset();
        Upgrade upgrade = Upgrade(alias, level);
        GameModel.Model.UpdateGameParametrs();
        Assert.Equal(value, upgrade.CurrentValue.ToString());
        Assert.Equal(afterPurchase, upgrade.CurrentProfit.ToString());
    }

    [Fact]
    public void UpgradesApplyInIdOrderToACopyOfTheBaseParameters()
    {
        Game.Reset();
        Upgrade("Max Speed Absolute", 1);
        Upgrade("Max Speed Relative", 1);
        GameModel.Model.UpdateGameParametrs();
        // The absolute rule gives 21. The relative rule, applied after it, multiplies by 1.0004 to
        // give 21.0084. The base value stays 10.
        Assert.Equal("21.0084", GameModel.Model.CurrentGameParametrs.SpeedMax.ToString());
        Assert.Equal("10", GameModel.Model.BaseGameParametrs.SpeedMax.ToString());
    }

    [Fact]
    public void TapsStopAtTheMaximumSpeedAndEveryFiftiethScores()
    {
        Game.Reset();
        // 49 taps reach the maximum of 10 without scoring. The 50th tap scores 1.
        for (int tap = 1; tap < 50; tap++)
            GameModel.Model.SpeedUp();
        Assert.Equal("10", GameModel.Model.Speed.ToString());
        Assert.Equal("0", Game.Score);
        GameModel.Model.SpeedUp();
        Assert.Equal("1", Game.Score);
    }

    [Fact]
    public void FlightCountsWholeDistancesCarriesTheRestAndSlowsToTheMinimum()
    {
        Game.Reset();
        // coeffTime is set to 1 for the numbers traced below.
        Boat.coeffTime = BigNumber.One;
        GameModel.Model.CurrentGameParametrs.Chance = new BigNumber(100);
        GameModel.Model.Speed = new BigNumber(10);

        // Each distance uses the speed at the start of the call. 10 × 2.5 = 25 gives 2 with 5
        // carried. 7.5 × 1 + 5 = 12.5 gives 1 with 2.5 carried. 6.5 × 10 + 2.5 = 67.5 gives 6.
        // Meanwhile the speed drops by one per second, down to the minimum of 1.
        Assert.Equal("2", GameModel.Model.Fly(2.5f).ToString());
        Assert.Equal("7.5", GameModel.Model.Speed.ToString());
        Assert.Equal("1", GameModel.Model.Fly(1f).ToString());
        Assert.Equal("6", GameModel.Model.Fly(10f).ToString());
        Assert.Equal("1", GameModel.Model.Speed.ToString());
        Assert.Equal("30", Game.Score);

        Asteroid.Gold = false;
        // 0.1 plus the carried 7.5 is short of a distance, so nothing scores and Gold stays false.
        Assert.Equal("0", GameModel.Model.Fly(0.1f).ToString());
        Assert.Equal("30", Game.Score);
        Assert.False(Asteroid.Gold);
    }

    /// <summary>
    /// At speed 1 there is one point per ten whole seconds, so 95 seconds gives 9. Level 0 allows
    /// at most two hours, so five hours gives 720.
    /// </summary>
    [Theory]
    [InlineData(95, "9")]
    [InlineData(3600, "360")]
    [InlineData(5 * 3600, "720")]
    public void PointsWhileAwayCountTheAsteroidsAtTheMinimumSpeedForAtMostTheHoursAllowed(int seconds, string points)
    {
        Game.Reset();
        GameModel.Model.UpdateScoreDontActiveState(TimeSpan.FromSeconds(seconds));
        Assert.Equal(points, GameModel.Model.ScoreDontActiveState.ToString());
        Assert.Equal(points, Game.Score);
    }
}
