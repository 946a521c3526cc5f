/// <summary>
/// Drag handler of the alien "1.3", merged by AlienTrigger3.
/// </summary>
public class Alien3 : AlienDrag<AlienTrigger3>
{
    protected override int Kind { get { return 3; } }
}
