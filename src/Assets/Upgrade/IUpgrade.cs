/// <summary>
/// Contract for applying an upgrade's effect to the game's parameters.
/// </summary>
public interface IUpgrade
    {
        void Apply(GameParametrs parametrs);
    }
