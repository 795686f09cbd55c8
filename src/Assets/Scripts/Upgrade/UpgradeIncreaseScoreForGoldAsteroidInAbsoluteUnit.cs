/// <summary>
/// Raises ScoreGoldAsteroid by AbsoluteUnitForScore: from 10, level 1 gives 10 + 11² − 11 + 1 =
/// 121. Cost uses start 1.2 and delta 0.17.
/// </summary>
public class UpgradeIncreaseScoreForGoldAsteroidInAbsoluteUnit : Upgrade
{
    public UpgradeIncreaseScoreForGoldAsteroidInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.2f);
        _delta = new BigNumber(0.17f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = AbsoluteUnitForScore(parametrs.ScoreGoldAsteroid, _level + 1);
        if (_level > 0)
        {
            parametrs.ScoreGoldAsteroid = AbsoluteUnitForScore(parametrs.ScoreGoldAsteroid, _level);
        }
        CurrentValue = parametrs.ScoreGoldAsteroid;
    }
}
