/// <summary>
/// Empty abstract base that ConfigItem derives from; it declares no members.
/// </summary>
public abstract class Item
{
}
