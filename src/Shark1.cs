/// <summary>
/// Drag handler of the earth creature "1".
/// </summary>
public class Shark1 : SharkDrag
{
    protected override int Kind { get { return 1; } }
}
