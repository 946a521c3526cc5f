/// <summary>
/// Drag handler of the alien "1.10", merged by AlienTrigger10.
/// </summary>
public class Alien10 : AlienDrag<AlienTrigger10>
{
    protected override int Kind { get { return 10; } }
}
