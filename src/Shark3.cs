/// <summary>
/// Drag handler of the earth creature "3".
/// </summary>
public class Shark3 : SharkDrag
{
    protected override int Kind { get { return 3; } }
}
