/// <summary>
/// Drag handler of the earth creature "15".
/// </summary>
public class Shark15 : SharkDrag
{
    protected override int Kind { get { return 15; } }
}
