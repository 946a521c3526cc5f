/// <summary>
/// Drag handler of the alien "1.12". Its trigger merges nothing; the ship's zone accepts it by the
/// tag "alineFinal".
/// </summary>
public class Alien12 : AlienDrag<AlienTrigger12>
{
    protected override int Kind { get { return 12; } }
    protected override string CreatureTag { get { return "alineFinal"; } }
}
