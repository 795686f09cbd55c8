/*
 * Holds the game's state in one instance, made on first use of Model. UpdateGameParametrs rebuilds
 * CurrentGameParametrs from a copy of the base values with every upgrade applied; SpeedUp on a
 * tap, Fly each frame and UpdateScoreDontActiveState after a load change Score and Speed against
 * those parameters, so they must be rebuilt after any level changes.
 */
using System;
using System.Linq;

public class GameModel
{
    static GameModel _model;
    public BigNumber Score;
    public BigNumber Speed;
    public BigNumber ScoreDontActiveState;
    public bool ExistAsteroid;
    public GameParametrs BaseGameParametrs;
    public GameParametrs CurrentGameParametrs;
    private int _countClick;
    private BigNumber _distance;
    private Random _random = new Random();
    /// <summary>
    /// Every 50th tap, such as the 50th and the 100th, adds ScoreForFixedClick.
    /// </summary>
    private const int _clicksForScore = 50;
    private static BigNumber _secondsInHour = new BigNumber(3600);

    private GameModel()
    {
        BaseGameParametrs = new GameParametrs();
        _begin();
    }

    public static GameModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new GameModel();
            }

            return _model;
        }
    }

    public void UpdateGameParametrs()
    {
        CurrentGameParametrs = BaseGameParametrs.Copy();
        // Upgrades apply in ascending id order, each to the values left by those before it.
        foreach (int id in ContentManager.Content.OrderList.Keys.OrderBy(id => id))
        {
            IUpgrade upgrade = ContentManager.Content.UpgradeList[ContentManager.Content.OrderList[id]];
            upgrade.Apply(CurrentGameParametrs);
        }
    }

    public void SpeedUp()
    {
        Speed = BigNumber.Min(Speed + CurrentGameParametrs.СoefficientGrowth, CurrentGameParametrs.SpeedMax);
        _countClick++;
        if (_countClick % _clicksForScore == 0)
        {
            Score = Score + CurrentGameParametrs.ScoreForFixedClick;
        }
    }

    // One frame of flight: returns the asteroids passed; one of them may be gold.
    public BigNumber Fly(float deltaTime)
    {
        BigNumber time = new BigNumber(deltaTime) * Boat.coeffTime;
        _distance = _distance + Speed * time;
        // With Speed 30, time 0.5 and Distance 10, _distance grows by 15: one asteroid passes and
        // 5 carries over to later frames.
        BigNumber countAsteroid = BigNumber.Truncate(_distance / CurrentGameParametrs.Distance);
        _distance = _distance - countAsteroid * CurrentGameParametrs.Distance;
        Speed = BigNumber.Max(Speed - CurrentGameParametrs.СoefficientGrowth * time, CurrentGameParametrs.SpeedMin);
        // _random.Next(100) gives 0 to 99, so Chance 1 is a 1 in 100 try in each frame that passes
        // any asteroid, whatever their count.
        if (countAsteroid > BigNumber.Zero && new BigNumber(_random.Next(100)) < CurrentGameParametrs.Chance)
        {
            Score = Score + CurrentGameParametrs.ScoreGoldAsteroid;
            Asteroid.Gold = true;
        }
        return countAsteroid;
    }

    // The asteroids passed at the minimum speed while the game was away, for at most CountHoursDontActiveApp hours.
    public void UpdateScoreDontActiveState(TimeSpan timeAway)
    {
        // Away 5 hours with the 2-hour cap, SpeedMin 1 and Distance 10: 7200 × 1 / 10 = 720
        // asteroids, worth 720 at ScoreOneAsteroid 1.
        BigNumber seconds = BigNumber.Min(new BigNumber((decimal)timeAway.TotalSeconds), CurrentGameParametrs.CountHoursDontActiveApp * _secondsInHour);
        ScoreDontActiveState = BigNumber.Truncate(seconds * CurrentGameParametrs.SpeedMin / CurrentGameParametrs.Distance) * CurrentGameParametrs.ScoreOneAsteroid;
        Score = Score + ScoreDontActiveState;
    }

    public void RestartGame()
    {
        foreach (Upgrade upgrade in ContentManager.Content.UpgradeList.Values)
        {
            upgrade.Level = 0;
        }
        _begin();
    }

    private void _begin()
    {
        Score = BigNumber.Zero;
        ScoreDontActiveState = BigNumber.Zero;
        _distance = BigNumber.Zero;
        _countClick = 0;
        UpdateGameParametrs();
        // Speed starts at SpeedMin, so the parameters must be rebuilt first.
        Speed = CurrentGameParametrs.SpeedMin;
    }
}
