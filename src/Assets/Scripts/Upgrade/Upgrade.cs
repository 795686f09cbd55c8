/// <summary>
/// Base of the upgrades, each known by alias and id, with Level counting purchases. Apply writes
/// the parameter's new value when the level is above 0, sets CurrentValue to it, and sets _profit
/// to what level + 1 would give from the value it was handed. Cost is (level + 1) × id² × (start +
/// delta × (level + 1))⁴, rounded and passed to BigNumber.FunctionForGame: id 1, start 1.3, delta
/// 0.1 at level 0 gives 1.4⁴ = 3.8416, rounded to 4. AbsoluteUnit(1, 1) = 1 + (4 − 2) × 0.1 = 1.2;
/// RelativeShare(1) is about 0.02² = 0.0004.
/// </summary>
public abstract class Upgrade : IUpgrade
{
    protected BigNumber _start;
    protected BigNumber _delta;
    protected BigNumber _profit;
    protected int _level;
    protected int _id;
    private string _alias;

    public Upgrade(string alias, int id)
    {
        _alias = alias;
        _id = id;
    }

    public string Alias
    {
        get { return _alias; }
    }

    public int Id
    {
        get { return _id; }
    }

    public int Level
    {
        get { return _level; }
        set { _level = value; }
    }

    public BigNumber CurrentValue { get; protected set; }

    public BigNumber CurrentProfit
    {
        get { return _profit; }
    }

    public abstract void Apply(GameParametrs parametrs);

    public virtual void BuyUpgrade()
    {
        _level++;
    }

    public virtual BigNumber Cost
    {
        get
        {
            BigNumber cost = new BigNumber(_level + 1) * new BigNumber(_id) * new BigNumber(_id) * BigNumber.Pow(_start + _delta * new BigNumber(_level + 1), 4);
            return BigNumber.FunctionForGame(BigNumber.Round(cost, 0));
        }
    }

    // The rule of UpgradeMaxSpeedInAbsoluteUnit: value + ((value + level)² − (value + level)) × 0.1
    protected static BigNumber AbsoluteUnit(BigNumber value, int level)
    {
        return value + (BigNumber.Pow((value + new BigNumber(level)), 2) - (value + new BigNumber(level))) * new BigNumber(0.1f);
    }

    // The rule of UpgradeScoreForFixedClickInAbsoluteUnit: value + (value + level)² − (value + level) + 1
    protected static BigNumber AbsoluteUnitForScore(BigNumber value, int level)
    {
        return value + (BigNumber.Pow((value + new BigNumber(level)), 2) - (value + new BigNumber(level)) + BigNumber.One);
    }

    // The rule of UpgradeMinSpeedInRelativeUnit: value + value × (0.01 + level × 0.01)²
    protected static BigNumber RelativeUnit(BigNumber value, int level)
    {
        return value + value * RelativeShare(level);
    }

    protected static BigNumber RelativeShare(int level)
    {
        return BigNumber.Pow(new BigNumber(0.01f + level * 0.01f), 2);
    }
}
