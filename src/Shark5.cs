/// <summary>
/// Drag handler of the earth creature "5".
/// </summary>
public class Shark5 : SharkDrag
{
    protected override int Kind { get { return 5; } }
}
