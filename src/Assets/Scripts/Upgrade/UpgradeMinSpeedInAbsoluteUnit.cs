/// <summary>
/// Upgrade that raises SpeedMin by a quadratic step in SpeedMin plus the level, scaled by 0.1, plus
/// a fixed 0.1. _profit previews the next level before SpeedMin changes.
/// </summary>
public class UpgradeMinSpeedInAbsoluteUnit : Upgrade
{
    public UpgradeMinSpeedInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.02f);
        _delta = new BigNumber(0.06f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.SpeedMin + (BigNumber.Pow((parametrs.SpeedMin + new BigNumber(_level+1)), 2) - (parametrs.SpeedMin + new BigNumber(_level+1))) * new BigNumber(0.1f) + new BigNumber(0.1f);
        if (_level > 0)
        {
            // The added 0.1 keeps the step nonzero when SpeedMin plus level is 1. Example:
            // SpeedMin 1 at level 1 gives (4 − 2) × 0.1 + 0.1 = 0.3, so SpeedMin becomes 1.3.
            parametrs.SpeedMin = parametrs.SpeedMin + (BigNumber.Pow((parametrs.SpeedMin + new BigNumber(_level)), 2) - (parametrs.SpeedMin + new BigNumber(_level))) * new BigNumber(0.1f) + new BigNumber(0.1f);
        }
        CurrentValue = parametrs.SpeedMin;
    }

    public override void BuyUpgrade()
    {
        _level++;
    }

    public override BigNumber Cost
    {
        get
        {
            BigNumber cost = new BigNumber(_level + 1) * new BigNumber(_id) * new BigNumber(_id) * BigNumber.Pow(_start + _delta * new BigNumber(_level + 1), 4);
            return BigNumber.FunctionForGame(BigNumber.Round(cost, 0));
        }
    }
}
