/// <summary>
/// Drag handler of the earth creature "12".
/// </summary>
public class Shark12 : SharkDrag
{
    protected override int Kind { get { return 12; } }
}
