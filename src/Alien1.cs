/// <summary>
/// Drag handler of the alien "1.1", merged by AlienTrigger1.
/// </summary>
public class Alien1 : AlienDrag<AlienTrigger1>
{
    protected override int Kind { get { return 1; } }
}
