using UnityEngine;

/// <summary>
/// Alien 12's wandering, which is Box's. A component of its own so AlienshipshipAC can pause it
/// while its question is open and remove it on yes.
/// </summary>
public class Alien12Movement : Box {
}
