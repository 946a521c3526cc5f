using UnityEngine;

/// <summary>
/// Merge trigger of the earth creatures, attached to the dragged creature "k" by its SharkDrag:
/// each release over a partner of the same name raises the counter of kind k, and at 2 both are
/// removed and the partner's position is kept for the merged creature.
/// </summary>
public class SharkTrigger : MonoBehaviour
{
	// The per-kind counters, named as commonSharpsResetValues writes them.
	static readonly string[] counters = {
		"oneValue", "twoValue", "threeValue", "fourValue", "fiveValue", "sixValue",
		"sevenValue", "eightValue", "nineValue", "tenValue", "elevenValue", "tweleveValue",
		"thirteenValue", "fourteenValue", "fifteenValue", "sixteenValue", "seventeenValue", "eightteenValue"
	};

	GameManager gm;

	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
	}

	void OnTriggerStay (Collider other)
	{
		if (Input.GetMouseButtonUp (0) && other.gameObject.name == gameObject.name) {
			int k = int.Parse (gameObject.name);
			gm.GameValue [k - 1] = PlayerPrefs.GetInt (counters [k - 1]) + 1;
			PlayerPrefs.SetInt (counters [k - 1], gm.GameValue [k - 1]);

			if (PlayerPrefs.GetInt (counters [k - 1]) == 2) {
				Destroy (transform.parent.gameObject);
				Destroy (other.transform.parent.gameObject);
				gm.vectorBoxPosition = other.gameObject.transform.localPosition;
			}
		}
	}

	void OnTriggerExit (Collider other)
	{
		gm.commonSharpsResetValues ();
	}
}
