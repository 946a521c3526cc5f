/// <summary>
/// Drag handler of the earth creature "2".
/// </summary>
public class Shark2 : SharkDrag
{
    protected override int Kind { get { return 2; } }
}
