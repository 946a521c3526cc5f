/// <summary>
/// Drag handler of the earth creature "6".
/// </summary>
public class Shark6 : SharkDrag
{
    protected override int Kind { get { return 6; } }
}
