/// <summary>
/// Upgrade that raises SpeedMax by a quadratic step in SpeedMax plus the level. Apply stores in
/// _profit what the next level would give, before it changes SpeedMax itself.
/// </summary>
public class UpgradeMaxSpeedInAbsoluteUnit : Upgrade
{

    public UpgradeMaxSpeedInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.07f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.SpeedMax + (BigNumber.Pow((parametrs.SpeedMax + new BigNumber(_level+1)), 2) - (parametrs.SpeedMax + new BigNumber(_level + 1)))*new BigNumber(0.1f);
        if (_level > 0)
        {
            // Example: SpeedMax 10 at level 1 gives (11² − 11) × 0.1 = 11, so SpeedMax becomes 21.
            // Level 0 leaves it unchanged.
            parametrs.SpeedMax = parametrs.SpeedMax + (BigNumber.Pow((parametrs.SpeedMax + new BigNumber(_level)), 2) - (parametrs.SpeedMax + new BigNumber(_level))) * new BigNumber(0.1f);
        }
        CurrentValue = parametrs.SpeedMax;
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
