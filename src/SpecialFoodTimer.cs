using UnityEngine;

/// <summary>
/// The special food timer of the scene; GameManager finds it at launch.
/// </summary>
public class SpecialFoodTimer : MonoBehaviour {
}
