/// <summary>
/// Drag handler of the earth creature "18".
/// </summary>
public class Shark18 : SharkDrag
{
    protected override int Kind { get { return 18; } }
}
