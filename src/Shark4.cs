/// <summary>
/// Drag handler of the earth creature "4".
/// </summary>
public class Shark4 : SharkDrag
{
    protected override int Kind { get { return 4; } }
}
