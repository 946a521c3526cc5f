/// <summary>
/// Drag handler of the alien "1.4", merged by AlienTrigger4.
/// </summary>
public class Alien4 : AlienDrag<AlienTrigger4>
{
    protected override int Kind { get { return 4; } }
}
