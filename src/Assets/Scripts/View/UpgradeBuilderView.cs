using UnityEngine;

/// <summary>
/// Fills the content panel once at Start with one UpgradeStructure per store good, then one per
/// upgrade ordered by Id.
/// </summary>
public class UpgradeBuilderView : MonoBehaviour
{
    public GameObject UpgradeStructure;
    public Transform СontentPanel;

    void Start()
    {
        PopulateUpgradeView();
    }

    private void PopulateUpgradeView()
    {
        foreach (GoodPresentation good in ContentManager.Content.GoodListPresentation)
        {
            GameObject structure = Instantiate(UpgradeStructure);
            UpgradeViewStructure us = structure.GetComponent<UpgradeViewStructure>();
            us.SetGood(good);
            structure.transform.SetParent(СontentPanel);
            // Scale is set after parenting so each entry matches the panel's scale.
            structure.transform.localScale = СontentPanel.localScale;
        }
        // Ids 1 to Count are scanned against the whole list. An upgrade with an Id outside that
        // range is never shown, and repeated Ids each appear; three upgrades mean nine checks.
        for (int i = 1; i < ContentManager.Content.BonusListPresentation.Count + 1; i++)
        {
            foreach (UpgradePresentation bonus in ContentManager.Content.BonusListPresentation)
            {
                if (bonus.ObjectUpgrade.Id == i)
                {
                    GameObject structure = Instantiate(UpgradeStructure);
                    UpgradeViewStructure us = structure.GetComponent<UpgradeViewStructure>();
                    us.SetBonus(bonus);
                    structure.transform.SetParent(СontentPanel);
                    structure.transform.localScale = СontentPanel.localScale;
                }
            }
        }
    }

}
