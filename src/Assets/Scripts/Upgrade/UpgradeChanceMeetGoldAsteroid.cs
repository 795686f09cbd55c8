/// <summary>
/// Adds the level to Chance: from Chance 1, level 2 gives 3, and _profit shows 4, the value at
/// level 3. Cost uses start 1.25 and delta 0.5.
/// </summary>
public class UpgradeChanceMeetGoldAsteroid : Upgrade
{
    public UpgradeChanceMeetGoldAsteroid(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.25f);
        _delta = new BigNumber(0.5f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.Chance + new BigNumber(_level + 1);
        if (_level > 0)
        {
            parametrs.Chance = parametrs.Chance + new BigNumber(_level);
        }
        CurrentValue = parametrs.Chance;
    }
}
