/// <summary>
/// The game's base values, which upgrades start from. Copy is shallow: the copy shares each
/// BigNumber, and upgrades assign new values to the copy's fields, leaving the base's own
/// untouched.
/// </summary>
public class GameParametrs
{
    public BigNumber SpeedMax = new BigNumber(10);
    public BigNumber SpeedMin = new BigNumber(1);
    public BigNumber СoefficientGrowth = new BigNumber(1);
    public BigNumber ScoreOneAsteroid = new BigNumber(1);
    public BigNumber Distance = new BigNumber(10);
    public BigNumber ScoreForFixedClick = new BigNumber(1);
    public BigNumber CountHoursDontActiveApp = new BigNumber(2);
    public BigNumber Chance = new BigNumber(1);
    public BigNumber ScoreGoldAsteroid = new BigNumber(10);

    public GameParametrs Copy()
    {
        return (GameParametrs)MemberwiseClone();
    }
}
