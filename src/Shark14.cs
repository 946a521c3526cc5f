/// <summary>
/// Drag handler of the earth creature "14".
/// </summary>
public class Shark14 : SharkDrag
{
    protected override int Kind { get { return 14; } }
}
