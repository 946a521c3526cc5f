/// <summary>
/// Drag handler of the earth creature "7".
/// </summary>
public class Shark7 : SharkDrag
{
    protected override int Kind { get { return 7; } }
}
