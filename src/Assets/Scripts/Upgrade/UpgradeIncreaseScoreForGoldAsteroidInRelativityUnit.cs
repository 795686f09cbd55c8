/// <summary>
/// Raises ScoreGoldAsteroid by RelativeUnit: from 10, level 1 gives about 10 + 10 × 0.0004 =
/// 10.004. Cost uses start 1.3 and delta 0.1.
/// </summary>
public class UpgradeIncreaseScoreForGoldAsteroidInRelativityUnit : Upgrade
{
    public UpgradeIncreaseScoreForGoldAsteroidInRelativityUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.1f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = RelativeUnit(parametrs.ScoreGoldAsteroid, _level + 1);
        if (_level > 0)
        {
            parametrs.ScoreGoldAsteroid = RelativeUnit(parametrs.ScoreGoldAsteroid, _level);
        }
        CurrentValue = parametrs.ScoreGoldAsteroid;
    }
}
