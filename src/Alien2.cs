/// <summary>
/// Drag handler of the alien "1.2", merged by AlienTrigger2.
/// </summary>
public class Alien2 : AlienDrag<AlienTrigger2>
{
    protected override int Kind { get { return 2; } }
}
