/*
 * Lazily created singleton that applies game actions to GameModel. Asteroid hits add score, and
 * purchases either apply an in-game upgrade or hand off to the store.
 */
using UnityEngine;
using Soomla.Store;

public class Controller
{
    static Controller _controller;
    public Controller()
    {
    }

    public static Controller ControllerModel
    {
        get
        {
            if (_controller == null)
            {
                _controller = new Controller();
            }

            return _controller;
        }
    }
    public void Collision(BigNumber countAsteroid)
    {
        GameModel.Model.Score = GameModel.Model.Score + GameModel.Model.CurrentGameParametrs.ScoreOneAsteroid * new BigNumber(countAsteroid);
    }

    public void BuyUpgrade(string alias)
    {
        if (ContentManager.Content.UpgradeList.ContainsKey(alias))
        {
            // The cost is subtracted with no balance check, so callers must first confirm the
            // score covers it, as Boat does.
            GameModel.Model.Score = GameModel.Model.Score - ContentManager.Content.UpgradeList[alias].Cost;
            ContentManager.Content.UpgradeList[alias].BuyUpgrade();

            GameModel.Model.UpdateGameParametrs();
        }
        else
        {
            // Any alias missing from UpgradeList is treated as a store product ID.
            EventStore.StartPurchase(alias);

        }


    }
}
