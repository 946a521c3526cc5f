/// <summary>
/// Drag handler of the earth creature "9".
/// </summary>
public class Shark9 : SharkDrag
{
    protected override int Kind { get { return 9; } }
}
