/*
 * Runs automatic play while ActivateBoat is set. Each frame it triggers a speed-up and buys every
 * upgrade the score can cover. It tracks total earnings as the current score plus everything
 * spent. The static coeffTime is shared by every Boat: it is One while inactive and drops to zero
 * once Time.time reaches LimitTimeModel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boat : MonoBehaviour {
    public string resultSpent;
    public string resultScore;
    public int CountClickInOneSecond;
    public float TimeModel;
    public float Count;
    public float coeffBoat;
    public static BigNumber coeffTime;
    public float LimitTimeModel;
    public BigNumber Score;
    public BigNumber SpentForUpgradeScore;
    public bool ActivateBoat;
    void Start () {
        coeffTime = new BigNumber(coeffBoat);
        SpentForUpgradeScore = BigNumber.Zero;
        Score = BigNumber.Zero;
    }

    // Update is called once per frame
    void Update () {
        TimeModel = Time.time;
        if (ActivateBoat ==true){
            // Taken before Score is recomputed, so it shows the previous frame's total.
            resultScore = Score.ToString();

            // A purchase moves Cost from the game score into SpentForUpgradeScore, so buying
            // leaves this sum unchanged: with score 100, spending 30 gives 70 + 30 = 100.
            Score = GameModel.Model.Score + SpentForUpgradeScore;
            _boatClick();

        _boatBuyUpgrade();
            if(TimeModel >= LimitTimeModel){
                coeffBoat = 0;
                coeffTime = new BigNumber(coeffBoat);
            }
        }else{
            coeffTime =BigNumber.One;
        }
	}

    void _boatBuyUpgrade ( ){
        
        foreach (KeyValuePair<string, Upgrade> item in ContentManager.Content.UpgradeList)
        {
            // The game score is re-read on each pass, so after one purchase the later upgrades are
            // checked against the reduced balance.
            if (GameModel.Model.Score >= item.Value.Cost) {
                resultSpent = SpentForUpgradeScore.ToString();
                SpentForUpgradeScore = SpentForUpgradeScore + item.Value.Cost;
                Controller.ControllerModel.BuyUpgrade(item.Value.Alias);
                Count++;
            }

        }
    }
    void _boatClick(){
        GameModel.Model.SpeedUp();
    }
}
