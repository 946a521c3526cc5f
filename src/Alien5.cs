/// <summary>
/// Drag handler of the alien "1.5", merged by AlienTrigger5.
/// </summary>
public class Alien5 : AlienDrag<AlienTrigger5>
{
    protected override int Kind { get { return 5; } }
}
