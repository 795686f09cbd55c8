/// <summary>
/// Display data for an upgrade plus the Upgrade itself, read by SetBonus.
/// </summary>
public class UpgradePresentation 
{
    public string NameBonus;
    public string Description;
    public string PathIcon;
    public Upgrade ObjectUpgrade;
    public string Cost;
    public string Level;
    public string id;
    public string CurrentValueParametr;
}
