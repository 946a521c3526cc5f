/// <summary>
/// Drag handler of the earth creature "8".
/// </summary>
public class Shark8 : SharkDrag
{
    protected override int Kind { get { return 8; } }
}
