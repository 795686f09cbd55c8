/*
 * Lazily created singleton that owns the game's fifteen upgrade objects and the lists the upgrade
 * screen shows. The constructor builds each upgrade. Initialize then indexes them in UpgradeList
 * by Alias and in OrderList by Id, and Boat and Controller buy through UpgradeList.
 * InitializePresentationUpgrade is a separate call that reads GameModel and Soomla Store values,
 * so GameModel must be ready before it runs. BonusListPresentation and GoodListPresentation stay
 * null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContentManager {


    /// <summary>
    /// Each upgrade field holds the one object built in the constructor. The same objects are
    /// placed in UpgradeList and in the ObjectUpgrade of the presentation entries.
    /// </summary>
    UpgradeMaxSpeedInAbsoluteUnit _upgradeMaxSpeedInAbsolute;
    UpgradeMinSpeedInAbsoluteUnit _uprgadeMinSpeedInAbsolute;

    UpgradeMaxSpeedInRelativeUnit _upgradeMaxSpeedInRelative;
    UpgradeMinSpeedInRelativeUnit _upgradeMinSpeedInRelative;



    UpgradeIncreaseSpeedUpForOneClickInAbsoluteUnit _upgradeIncreaseSpeedUpForOneClickInAbsolute;
    UpgradeIncreaseSpeedUpForOneClickInRelativeUnit _upgradeIncreaseSpeedUpForOneClickInRelative;

    UpgradeIncreaseScoreForOneAsteroidInAbsoluteUnit _upgradeIncreaseScoreForOneAsteroidInAbsolute;
    UpgradeIncreaseScoreForOneAsteroidInRelativeUnit _upgradeIncreaseScoreForOneAsteroidInRelative;

    UpgradeDescreaseDistanceBetweenAsteroid _upgradeDescreaseDistanceBetweenAsteroid;

    UpgradeScoreForFixedClickInAbsoluteUnit _upgradeScoreForFixedClickInAbsoluteUnit;
    UpgradeIncreaseScoreForFixedClickInRelativeUnit _upgradeScoreFixedClickInRelative;

    UpgradeIncreaseTimeDontActiveWorkApp _upgradeIncreaseTimeDontActiveWorkApp;

    UpgradeChanceMeetGoldAsteroid _upgradeGoldAsteroid;

    UpgradeIncreaseScoreForGoldAsteroidInAbsoluteUnit _upgradeScoreGoldAsteroid;
    UpgradeIncreaseScoreForGoldAsteroidInRelativityUnit _upgradeIncreaseScoreForGoldAsteroidInRelativityUnit;


    /// <summary>
    /// Both lists are rebuilt from scratch by InitializePresentationUpgrade. BonusListPresentation
    /// gets one entry per upgrade, fifteen in all, and GoodListPresentation holds only the no-ads
    /// good.
    /// </summary>
    public List<UpgradePresentation> BonusListPresentation;
    public List<GoodPresentation> GoodListPresentation;
    /// <summary>
    /// Backing field for Content, which is the only code that calls the private constructor.
    /// </summary>
    static ContentManager _content;
    /// <summary>
    /// Keyed by Alias. Controller.BuyUpgrade treats any alias not found here as a store product ID,
    /// so a mistyped alias starts a store purchase instead of applying an upgrade.
    /// </summary>
    public Dictionary<string, Upgrade> UpgradeList;
    /// <summary>
    /// Maps each upgrade's Id to its Alias, giving a numeric handle that leads back into
    /// UpgradeList.
    /// </summary>
    public Dictionary<int, string> OrderList;

    

   
    /// <summary>
    /// The integer arguments run from 1 to 15 with none repeated. Initialize must come last because
    /// it reads every field set above; if it ran earlier, reading Alias on a still-null field would
    /// throw NullReferenceException.
    /// </summary>
    private ContentManager() {

        _upgradeMaxSpeedInAbsolute = new UpgradeMaxSpeedInAbsoluteUnit("Max Speed Absolute", 1);
        _uprgadeMinSpeedInAbsolute = new UpgradeMinSpeedInAbsoluteUnit("Min Speed Absolute", 2);
        _upgradeMaxSpeedInRelative = new UpgradeMaxSpeedInRelativeUnit("Max Speed Relative", 3);
        _upgradeMinSpeedInRelative = new UpgradeMinSpeedInRelativeUnit("Min Speed Relative", 4);
        _upgradeIncreaseSpeedUpForOneClickInAbsolute = new UpgradeIncreaseSpeedUpForOneClickInAbsoluteUnit("Speed Up For One Click Absolute", 5);
        _upgradeIncreaseSpeedUpForOneClickInRelative = new UpgradeIncreaseSpeedUpForOneClickInRelativeUnit("Speed Up For One Click Relative", 7);
        _upgradeIncreaseScoreForOneAsteroidInAbsolute = new UpgradeIncreaseScoreForOneAsteroidInAbsoluteUnit("Score For One Asteroid Absolute", 10);
        _upgradeIncreaseScoreForOneAsteroidInRelative = new UpgradeIncreaseScoreForOneAsteroidInRelativeUnit("Score For One Asteroid Relative", 13);
        _upgradeDescreaseDistanceBetweenAsteroid = new UpgradeDescreaseDistanceBetweenAsteroid("Distance Between Asteroid", 11);
        _upgradeScoreForFixedClickInAbsoluteUnit = new UpgradeScoreForFixedClickInAbsoluteUnit("Score For Fixed Clikc Absolute",6);
        _upgradeScoreFixedClickInRelative = new UpgradeIncreaseScoreForFixedClickInRelativeUnit("Score For Fixed Click Relative",9);
        _upgradeIncreaseTimeDontActiveWorkApp = new UpgradeIncreaseTimeDontActiveWorkApp("Background Work", 15);
        _upgradeGoldAsteroid = new UpgradeChanceMeetGoldAsteroid("P  Gold Asteroid", 8);
        _upgradeScoreGoldAsteroid = new UpgradeIncreaseScoreForGoldAsteroidInAbsoluteUnit("Score Gold Asteroid", 12);
        _upgradeIncreaseScoreForGoldAsteroidInRelativityUnit = new UpgradeIncreaseScoreForGoldAsteroidInRelativityUnit("Score Gold Asteroid Relative", 14);
        Initialize();
    }

    public static string InfoBackgroundWork = "During your absence were recruited __ point(s)";

    /// <summary>
    /// Creates the instance on first access with no locking, so it assumes single-threaded access.
    /// </summary>
    public static ContentManager Content {
        get {
            if (_content == null) {
                _content = new ContentManager();
            }

            // Every later access returns this same instance, so the upgrade objects and their
            // state live as long as the static field does.
            return _content;
        }
    }
    /// <summary>
    /// Replaces both dictionaries on each call but re-adds the same upgrade objects, so calling it
    /// again rebuilds the indexes without creating new upgrades. Dictionary.Add throws
    /// ArgumentException on a repeated key, so every Alias must differ, and likewise every Id.
    /// </summary>
    public void Initialize() {
        OrderList = new Dictionary<int, string>();
        UpgradeList = new Dictionary<string, Upgrade>();
        UpgradeList.Add(_upgradeMaxSpeedInAbsolute.Alias, _upgradeMaxSpeedInAbsolute);
        UpgradeList.Add(_uprgadeMinSpeedInAbsolute.Alias, _uprgadeMinSpeedInAbsolute);
        UpgradeList.Add(_upgradeMaxSpeedInRelative.Alias, _upgradeMaxSpeedInRelative);
        UpgradeList.Add(_upgradeMinSpeedInRelative.Alias, _upgradeMinSpeedInRelative);
        UpgradeList.Add(_upgradeIncreaseSpeedUpForOneClickInAbsolute.Alias, _upgradeIncreaseSpeedUpForOneClickInAbsolute);
        UpgradeList.Add(_upgradeIncreaseSpeedUpForOneClickInRelative.Alias, _upgradeIncreaseSpeedUpForOneClickInRelative);
        UpgradeList.Add(_upgradeIncreaseScoreForOneAsteroidInAbsolute.Alias, _upgradeIncreaseScoreForOneAsteroidInAbsolute);
        UpgradeList.Add(_upgradeIncreaseScoreForOneAsteroidInRelative.Alias, _upgradeIncreaseScoreForOneAsteroidInRelative);
        UpgradeList.Add(_upgradeDescreaseDistanceBetweenAsteroid.Alias, _upgradeDescreaseDistanceBetweenAsteroid);
        UpgradeList.Add(_upgradeScoreForFixedClickInAbsoluteUnit.Alias, _upgradeScoreForFixedClickInAbsoluteUnit);
        UpgradeList.Add(_upgradeScoreFixedClickInRelative.Alias, _upgradeScoreFixedClickInRelative);
        UpgradeList.Add(_upgradeIncreaseTimeDontActiveWorkApp.Alias, _upgradeIncreaseTimeDontActiveWorkApp);
        UpgradeList.Add(_upgradeGoldAsteroid.Alias, _upgradeGoldAsteroid);
        UpgradeList.Add(_upgradeScoreGoldAsteroid.Alias, _upgradeScoreGoldAsteroid);
        UpgradeList.Add(_upgradeIncreaseScoreForGoldAsteroidInRelativityUnit.Alias, _upgradeIncreaseScoreForGoldAsteroidInRelativityUnit);

        // OrderList is filled in the same order as UpgradeList. A new upgrade needs a field, a
        // constructor line, an entry in both dictionaries and a presentation entry.
        OrderList.Add(_upgradeMaxSpeedInAbsolute.Id, _upgradeMaxSpeedInAbsolute.Alias);
        OrderList.Add(_uprgadeMinSpeedInAbsolute.Id, _uprgadeMinSpeedInAbsolute.Alias);
        OrderList.Add(_upgradeMaxSpeedInRelative.Id, _upgradeMaxSpeedInRelative.Alias);
        OrderList.Add(_upgradeMinSpeedInRelative.Id, _upgradeMinSpeedInRelative.Alias);
        OrderList.Add(_upgradeIncreaseSpeedUpForOneClickInAbsolute.Id, _upgradeIncreaseSpeedUpForOneClickInAbsolute.Alias);
        OrderList.Add(_upgradeIncreaseSpeedUpForOneClickInRelative.Id, _upgradeIncreaseSpeedUpForOneClickInRelative.Alias);
        OrderList.Add(_upgradeIncreaseScoreForOneAsteroidInAbsolute.Id, _upgradeIncreaseScoreForOneAsteroidInAbsolute.Alias);
        OrderList.Add(_upgradeIncreaseScoreForOneAsteroidInRelative.Id, _upgradeIncreaseScoreForOneAsteroidInRelative.Alias);
        OrderList.Add(_upgradeDescreaseDistanceBetweenAsteroid.Id, _upgradeDescreaseDistanceBetweenAsteroid.Alias);
        OrderList.Add(_upgradeScoreForFixedClickInAbsoluteUnit.Id, _upgradeScoreForFixedClickInAbsoluteUnit.Alias);
        OrderList.Add(_upgradeScoreFixedClickInRelative.Id, _upgradeScoreFixedClickInRelative.Alias);
        OrderList.Add(_upgradeIncreaseTimeDontActiveWorkApp.Id, _upgradeIncreaseTimeDontActiveWorkApp.Alias);
        OrderList.Add(_upgradeGoldAsteroid.Id, _upgradeGoldAsteroid.Alias);
        OrderList.Add(_upgradeScoreGoldAsteroid.Id, _upgradeScoreGoldAsteroid.Alias);
        OrderList.Add(_upgradeIncreaseScoreForGoldAsteroidInRelativityUnit.Id, _upgradeIncreaseScoreForGoldAsteroidInRelativityUnit.Alias);


    }

    /// <summary>
    /// Each call builds new lists and reads GameModel.Model.CurrentGameParametrs at that moment, so
    /// the "Current value" texts are snapshots. After an upgrade changes a parameter, call this
    /// again to refresh them.
    /// </summary>
    public void InitializePresentationUpgrade() {
        BonusListPresentation = new List<UpgradePresentation>();
        GoodListPresentation = new List<GoodPresentation>();
        // The no-ads good takes its price and id from the Soomla Store class, so nothing in
        // UpgradeList backs it.
        GoodListPresentation.Add(new GoodPresentation() {
            NameBonus = "Turn off advertising",
            PathIcon = "Money",
            Description = "Disable all ads",
            Cost = global::Soomla.Store.Store.CostGoodNoADS.ToString(),
            id = global::Soomla.Store.Store.NO_ADS_LTVG.ID
        });
        // Every upgrade entry shares the Description prefix "After the purchase: ". PathIcon is
        // always one of Money, GreenClick or RedSpeed. Only NameBonus, PathIcon,
        // CurrentValueParametr and ObjectUpgrade differ between entries.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ maximum speed (units)",
            PathIcon = "GreenClick",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.SpeedMax.ToString(),
            ObjectUpgrade = _upgradeMaxSpeedInAbsolute
        });
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ to a minimum rate (units)",
            PathIcon = "RedSpeed",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.SpeedMin.ToString(),
            ObjectUpgrade = _uprgadeMinSpeedInAbsolute
        });
        // The percentage max-speed entry shows SpeedMax, the same value as the unit entry above.
        // Each unit/percentage pair reads one shared parameter and differs only in label, icon and
        // ObjectUpgrade.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ to a maximum rate (%)",
            PathIcon = "Money",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.SpeedMax.ToString(),
            ObjectUpgrade = _upgradeMaxSpeedInRelative
        });
        // Minimum speed in percent reads SpeedMin, pairing with the unit entry two places above
        // it.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ a minimum speed on (%)",
            PathIcon = "GreenClick",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.SpeedMin.ToString(),
            ObjectUpgrade = _upgradeMinSpeedInRelative
        });
        // The click-acceleration unit and percentage entries both display the same growth
        // coefficient parameter.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ to accelerate from 1 click (units)",
            PathIcon = "RedSpeed",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.СoefficientGrowth.ToString(),
            ObjectUpgrade = _upgradeIncreaseSpeedUpForOneClickInAbsolute
        });
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ to accelerate from 1 click (%)",
            PathIcon = "GreenClick",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.СoefficientGrowth.ToString(),
            ObjectUpgrade = _upgradeIncreaseSpeedUpForOneClickInRelative
        });
        // Asteroid score entries read ScoreOneAsteroid, the same per-asteroid value that
        // Controller.Collision multiplies by the hit count.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ 1 points to the asteroid (unit)",
            PathIcon = "GreenClick",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreOneAsteroid.ToString(),
            ObjectUpgrade = _upgradeIncreaseScoreForOneAsteroidInAbsolute
        });
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ 1 points to the asteroid (%)",
            PathIcon = "GreenClick",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreOneAsteroid.ToString(),
            ObjectUpgrade = _upgradeIncreaseScoreForOneAsteroidInRelative
        });
        // Displays Distance for the single distance upgrade, which has no percentage counterpart.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "- the distance between the asteroids",
            PathIcon = "RedSpeed",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.Distance.ToString(),
            ObjectUpgrade = _upgradeDescreaseDistanceBetweenAsteroid
        });
        // The fixed-click unit and percentage entries both show ScoreForFixedClick.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ points with 50 clicks (unit)",
            PathIcon = "Money",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreForFixedClick.ToString(),
            ObjectUpgrade = _upgradeScoreForFixedClickInAbsoluteUnit
        });
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ points with 50 clicks (%)",
            PathIcon = "Money",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreForFixedClick.ToString(),
            ObjectUpgrade = _upgradeScoreFixedClickInRelative
        });
        // Shows CountHoursDontActiveApp for the background-work upgrade. Like the distance and
        // gold-chance entries, it has no unit/percentage twin.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ hours of work in background mode",
            PathIcon = "Money",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.CountHoursDontActiveApp.ToString(),
            ObjectUpgrade = _upgradeIncreaseTimeDontActiveWorkApp
        });
        // Gold-asteroid chance reads Chance; the two gold score entries that follow both read
        // ScoreGoldAsteroid.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ the probability of occurrence of gold asteroid",
            PathIcon = "RedSpeed",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.Chance.ToString(),
            ObjectUpgrade = _upgradeGoldAsteroid
        });
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ points with a golden asteroid (unit)",
            PathIcon = "Money",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreGoldAsteroid.ToString(),
            ObjectUpgrade = _upgradeScoreGoldAsteroid
        });
        // Last entry. The order of BonusListPresentation is fixed by these Add calls, not by the
        // Id values in OrderList.
        BonusListPresentation.Add(new UpgradePresentation {
            NameBonus = "+ points with a golden asteroid (%)",
            PathIcon = "RedSpeed",
            Description = "After the purchase: ",
            CurrentValueParametr = "Current value: " + GameModel.Model.CurrentGameParametrs.ScoreGoldAsteroid.ToString(),
            ObjectUpgrade = _upgradeIncreaseScoreForGoldAsteroidInRelativityUnit
        });

    }

}
