/// <summary>
/// Drag handler of the earth creature "17".
/// </summary>
public class Shark17 : SharkDrag
{
    protected override int Kind { get { return 17; } }
}
