/// <summary>
/// Raises СoefficientGrowth by AbsoluteUnit: from 1, level 1 gives 1 + (2² − 2) × 0.1 = 1.2. Cost
/// uses start 1.3 and delta 0.07.
/// </summary>
public class UpgradeIncreaseSpeedUpForOneClickInAbsoluteUnit : Upgrade
{
    public UpgradeIncreaseSpeedUpForOneClickInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.07f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = AbsoluteUnit(parametrs.СoefficientGrowth, _level + 1);
        if (_level > 0)
        {
            parametrs.СoefficientGrowth = AbsoluteUnit(parametrs.СoefficientGrowth, _level);
        }
        CurrentValue = parametrs.СoefficientGrowth;
    }
}
