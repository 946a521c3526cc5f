/// <summary>
/// Drag handler of the earth creature "16".
/// </summary>
public class Shark16 : SharkDrag
{
    protected override int Kind { get { return 16; } }
}
