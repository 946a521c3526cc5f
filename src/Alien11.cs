/// <summary>
/// Drag handler of the alien "1.11", merged by AlienTrigger11.
/// </summary>
public class Alien11 : AlienDrag<AlienTrigger11>
{
    protected override int Kind { get { return 11; } }
}
