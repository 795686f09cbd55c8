/// <summary>
/// Raises ScoreOneAsteroid by AbsoluteUnitForScore: from 1, level 1 gives 1 + 2² − 2 + 1 = 4. Cost
/// uses start 1.2 and delta 0.17.
/// </summary>
public class UpgradeIncreaseScoreForOneAsteroidInAbsoluteUnit : Upgrade
{
    public UpgradeIncreaseScoreForOneAsteroidInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.2f);
        _delta = new BigNumber(0.17f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = AbsoluteUnitForScore(parametrs.ScoreOneAsteroid, _level + 1);
        if (_level > 0)
        {
            parametrs.ScoreOneAsteroid = AbsoluteUnitForScore(parametrs.ScoreOneAsteroid, _level);
        }
        CurrentValue = parametrs.ScoreOneAsteroid;
    }
}
