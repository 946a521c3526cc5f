using UnityEngine;
using AudienceNetwork;

/// <summary>
/// The Audience Network banner, made and loaded for a player without the no-ads purchase.
/// GameManager calls OnDestroy to dispose it once no-ads is bought or restored.
/// </summary>
public class AdViewTest : MonoBehaviour {

	public static AdViewTest instance;
	private AdView adView;

	void Awake () {
		instance = this;
		if (PlayerPrefs.GetInt ("purchasednoadsSE") == 0) {
			adView = new AdView ("YOUR_AUDIENCE_NETWORK_PLACEMENT_ID");
			adView.Register (gameObject);
			adView.LoadAd ();
		}
	}

	public void OnDestroy () {
		if (adView != null) {
			adView.Dispose ();
		}
	}
}
