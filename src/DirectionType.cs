/// <summary>
/// Swipe and arrow directions as Lua receives them, numbered as BattleManager's _dirs.
/// </summary>
public class DirectionType
{
    public const int UP = 1;
    public const int DOWN = 2;
    public const int LEFT = 3;
    public const int RIGHT = 4;
}
