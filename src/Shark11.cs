/// <summary>
/// Drag handler of the earth creature "11".
/// </summary>
public class Shark11 : SharkDrag
{
    protected override int Kind { get { return 11; } }
}
