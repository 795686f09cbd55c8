/// <summary>
/// Display data for a store good. SetGood copies it and uses id as the button name.
/// </summary>
public class GoodPresentation {
    public string NameBonus;
    public string Description;
    public string PathIcon;
    public string Cost;    
    public string id;
}
