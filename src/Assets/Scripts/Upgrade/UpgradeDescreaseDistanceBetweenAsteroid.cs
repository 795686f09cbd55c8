/// <summary>
/// Cuts Distance by RelativeShare of the level: from 10, level 1 gives about 10 − 10 × 0.0004 =
/// 9.996. Cost uses start 1.3 and delta 0.1.
/// </summary>
public class UpgradeDescreaseDistanceBetweenAsteroid : Upgrade
{
    public UpgradeDescreaseDistanceBetweenAsteroid(string alias, int id) : base(alias, id)
    {
        _start = new BigNumber(1.3f);
        _delta = new BigNumber(0.1f);
    }

    public override void Apply(GameParametrs parametrs)
    {
        _profit = parametrs.Distance - parametrs.Distance * RelativeShare(_level + 1);
        if (_level > 0)
        {
            parametrs.Distance = parametrs.Distance - parametrs.Distance * RelativeShare(_level);
        }
        CurrentValue = parametrs.Distance;
    }
}
