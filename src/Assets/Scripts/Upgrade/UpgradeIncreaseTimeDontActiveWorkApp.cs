/// <summary>
/// Upgrade that, once bought, sets the hours counted while the app is inactive to a power of two of
/// its level. BuyUpgrade only raises the level, so Apply must run again for the upgrade to take
/// effect.
/// </summary>
public class UpgradeIncreaseTimeDontActiveWorkApp : Upgrade
{
    public UpgradeIncreaseTimeDontActiveWorkApp(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.25f);
        _delta = new BigNumber(0.5f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        // Previews the next level: at level 1 the hours become 4 and this is 8.
        _profit = BigNumber.Pow(new BigNumber(2), _level + 2);
        if (_level > 0)
        {
            parametrs.CountHoursDontActiveApp = BigNumber.Pow(new BigNumber(2), _level + 1);
        }
        CurrentValue = parametrs.CountHoursDontActiveApp;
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
