using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One list entry for an upgrade or a store good. SetBonus or SetGood fills it and names the button
/// after the upgrade alias or good id. Update refreshes the upgrade texts from ContentManager each
/// frame and enables buying only when Score covers Cost. Click buys by that name.
/// </summary>
public class UpgradeViewStructure : MonoBehaviour
{
    public Button ButtonBonus;
    public Text NameBonus;
    public Image Icon;
    public Text CostBonus;
    public Text ScoreBonus;
    public Text DescriptionBonus;
    public Text Level;
    private string _score;
    private string _currentProfit;
    public Transform DontActive;
    private bool checkADS = true;

    void Start()
    {
        ButtonBonus.transform.position = new Vector3(transform.position.x, transform.position.y, 40);
    }

    void Update()
    {
        // The button name is the key: upgrade aliases are in UpgradeList, good ids are not and
        // fall through to the branches below.
        if (ContentManager.Content.UpgradeList.ContainsKey(ButtonBonus.name))
        {
            Level.text = _viewLevel(ContentManager.Content.UpgradeList[ButtonBonus.name].Level);
            CostBonus.text = SystemNumbers.RenameNumbers(ContentManager.Content.UpgradeList[ButtonBonus.name].Cost);
            DescriptionBonus.text = _changeCurrent(DescriptionBonus.text, SystemNumbers.RenameNumbers(ContentManager.Content.UpgradeList[ButtonBonus.name].CurrentValue));
            ScoreBonus.text = _changeProfit(ScoreBonus.text, SystemNumbers.RenameNumbers(ContentManager.Content.UpgradeList[ButtonBonus.name].CurrentProfit));

            if (ContentManager.Content.UpgradeList[ButtonBonus.name].Cost <= GameModel.Model.Score)
            {
                ButtonBonus.interactable = true;
                DontActive.gameObject.SetActive(false);
            }
            else
            {
                ButtonBonus.interactable = false;
                DontActive.gameObject.SetActive(true);
            }
        }
        else if (Soomla.Store.Store.NO_ADS_LTVG.GetBalance() > 0 && checkADS)
        {
            // For a good, a positive balance of the no-ads item disables its button. checkADS
            // flips each frame, so this runs on alternate frames while the balance stays positive.
            ButtonBonus.interactable = false;
            DontActive.gameObject.SetActive(true);
            checkADS = false;
        }else
        {
            checkADS = true;
        }
    }
    public void SetGood(GoodPresentation good)
    {
        NameBonus.text = good.NameBonus;
        Icon.sprite = Resources.Load<Sprite>(good.PathIcon);
        CostBonus.text = good.Cost + "$";
        DescriptionBonus.text = good.Description;
        Level.text = string.Empty;
        ButtonBonus.onClick.AddListener(Click);
        ButtonBonus.name = good.id;

        ButtonBonus.interactable = true;
    }


    public void SetBonus(UpgradePresentation bonus)
    {
        NameBonus.text = bonus.NameBonus;
        Icon.sprite = Resources.Load<Sprite>(bonus.PathIcon);
        // Cost text starts in BigNumber's ToString form, and Update replaces it with the
        // RenameNumbers form.
        CostBonus.text = bonus.ObjectUpgrade.Cost.ToString();
        // These raw strings are what _changeCurrent and _changeProfit look for on the first
        // Update.
        _score = bonus.ObjectUpgrade.CurrentValue.ToString();
        _currentProfit = bonus.ObjectUpgrade.CurrentProfit.ToString();
        DescriptionBonus.text = bonus.CurrentValueParametr;
        ScoreBonus.text = bonus.Description + _currentProfit;
        ButtonBonus.onClick.AddListener(Click);
        ButtonBonus.name = bonus.ObjectUpgrade.Alias;
        Level.text = bonus.ObjectUpgrade.Level.ToString();
        // Disabled until Update checks affordability.
        ButtonBonus.interactable = false;
    }

    public void Click()
    {
        Controller.ControllerModel.BuyUpgrade(ButtonBonus.name);
    }

    /// <summary>
    /// Level 0 shows nothing, so an unbought upgrade has no level label.
    /// </summary>
    private string _viewLevel(int level)
    {
        if(level > 0)
        {
            return level.ToString();
        }
        return string.Empty;
    }

    private string _changeCurrent(string text, string newText)
    {
        // If text lacks the old value it stays unchanged, yet the new value is still remembered.
        // For example, "Speed 12" with old "12" and new "13" becomes "Speed 13".
        text = text.Replace(_score, newText);
        _score = newText;
        return text;
    }

    private string _changeProfit(string text, string newText)
    {
        text = text.Replace(_currentProfit, newText);
        _currentProfit = newText;
        return text;
    }
}
