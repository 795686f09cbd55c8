/// <summary>
/// Upgrade that multiplies SpeedMin by 1 + (0.01 × (level + 1))², in the same way as the relative
/// SpeedMax upgrade. _profit previews the next level's result.
/// </summary>
public class UpgradeMinSpeedInRelativeUnit : Upgrade
{
    public UpgradeMinSpeedInRelativeUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.1f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.SpeedMin + parametrs.SpeedMin*BigNumber.Pow(new BigNumber(0.01f + (_level + 1) * 0.01f), 2);
        if (_level > 0)
        {
            // Example: at level 2 the factor is 1 + 0.03² = 1.0009, so SpeedMin 10 becomes 10.009.
            // Level 0 leaves it unchanged.
            parametrs.SpeedMin = parametrs.SpeedMin + parametrs.SpeedMin * BigNumber.Pow(new BigNumber(0.01f + _level * 0.01f), 2);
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
