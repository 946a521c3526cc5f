/// <summary>
/// Drag handler of the earth creature "13".
/// </summary>
public class Shark13 : SharkDrag
{
    protected override int Kind { get { return 13; } }
}
