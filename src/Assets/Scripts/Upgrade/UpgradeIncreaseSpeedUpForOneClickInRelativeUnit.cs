/// <summary>
/// Raises СoefficientGrowth by RelativeUnit: from 1, level 1 gives about 1 + 1 × 0.0004 = 1.0004.
/// Cost uses start 1.3 and delta 0.1.
/// </summary>
public class UpgradeIncreaseSpeedUpForOneClickInRelativeUnit : Upgrade
{
    public UpgradeIncreaseSpeedUpForOneClickInRelativeUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.1f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = RelativeUnit(parametrs.СoefficientGrowth, _level + 1);
        if (_level > 0)
        {
            parametrs.СoefficientGrowth = RelativeUnit(parametrs.СoefficientGrowth, _level);
        }
        CurrentValue = parametrs.СoefficientGrowth;
    }
}
