/// <summary>
/// Drag handler of the earth creature "10".
/// </summary>
public class Shark10 : SharkDrag
{
    protected override int Kind { get { return 10; } }
}
