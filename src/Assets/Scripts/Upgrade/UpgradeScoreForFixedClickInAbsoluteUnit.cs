/// <summary>
/// Upgrade that raises ScoreForFixedClick by (x² − x) + 1, where x is the score plus the level,
/// without the 0.1 scaling the speed upgrades use. _profit previews the next level.
/// </summary>
public class UpgradeScoreForFixedClickInAbsoluteUnit : Upgrade
{
    public UpgradeScoreForFixedClickInAbsoluteUnit(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.2f);
        _delta = new BigNumber(0.17f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.ScoreForFixedClick + (BigNumber.Pow((parametrs.ScoreForFixedClick + new BigNumber(_level + 1)), 2) - (parametrs.ScoreForFixedClick + new BigNumber(_level + 1))+BigNumber.One);
        if (_level > 0)
        {
            parametrs.ScoreForFixedClick = parametrs.ScoreForFixedClick + (BigNumber.Pow((parametrs.ScoreForFixedClick + new BigNumber(_level)), 2) - (parametrs.ScoreForFixedClick + new BigNumber(_level))+BigNumber.One);
        }
        CurrentValue = parametrs.ScoreForFixedClick;
    }

    public override void BuyUpgrade()
    {
        _level++;
    }

    public override BigNumber Cost
    {
        get
        {
            // Example: id 2 at level 0 gives 1 × 2 × 2 × (1.2 + 0.17)⁴ ≈ 14.09, which is rounded
            // to 14 before FunctionForGame.
            BigNumber cost = new BigNumber(_level + 1) * new BigNumber(_id) * new BigNumber(_id) * BigNumber.Pow(_start + _delta * new BigNumber(_level + 1), 4);
            return BigNumber.FunctionForGame(BigNumber.Round(cost, 0));
        }
    }
}
