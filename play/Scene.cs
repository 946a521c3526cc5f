using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the part of Unity's scene loading: builds every object and prefab that GameManager's
/// fields point at, as blank placeholders named after the field, with popups and panels
/// inactive and bg1Screen and the earth HUD active, as a new player first sees them.
/// </summary>
public static class Scene {

	// What a new player sees at the first launch; every other placeholder starts inactive.
	static readonly HashSet<string> activeAtStart = new HashSet<string> {
		"bg1Screen", "earth", "earthCoins", "earthBottomButtons", "earthbar", "levelindicatorCoins",
		"SpeciesObject", "cam", "mainaud", "boxFill", "pillfill", "blastParent", "watchadObject", "MusicClips[1]",
		"CountDownTimer", "SpecialFoodTimer", "AdViewTest"
	};

	// Fields that hold prefabs, built below rather than as placeholders.
	static readonly HashSet<string> prefabs = new HashSet<string> { "box", "blast", "eggAnimation" };

	// Array lengths, from the highest index the scripts use.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{"AchivementTick", 26}, {"achivementLocks", 26}, {"AlientabsActiveDeactive", 2}, {"AreaFullpopupSprites", 5},
		{"MusicClips", 5}, {"magentsUiSprites", 4}, {"tabsActiveDeactive", 4}, {"upgradeCoins", 11}, {"upgradeDaimond", 11},
		{"newPopupNaewhal", 30}, {"upgradeTabitems", 11}, {"speciesCoinLabel", 18}, {"speciesDiamondLabel", 18},
		{"speciesPurchasedLabel", 18}, {"statNames", 39}, {"statValues", 39}, {"upgradeCoinLabel", 11},
		{"upgradeDiamondLabel", 11}, {"upgradeDesplabel", 11}
	};

	public static GameObject root;

	/// <summary>Builds the scene and wakes GameManager; Start runs with the first frame.</summary>
	public static GameManager Build () {
		// GameManager is created first and inactive, so its Update runs first and its Awake sees
		// every field wired.
		GameObject managerObject = new GameObject ("GameManager");
		managerObject.SetActive (false);
		GameManager gm = managerObject.AddComponent<GameManager> ();
		root = new GameObject ("UI Root");

		foreach (FieldInfo field in typeof(GameManager).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			if (type == typeof(GameObject) && !prefabs.Contains (field.Name)) {
				field.SetValue (gm, Placeholder (field.Name, root));
			} else if (type == typeof(UILabel)) {
				field.SetValue (gm, Placeholder (field.Name, root).AddComponent<UILabel> ());
			} else if ((type == typeof(GameObject[]) || type == typeof(UILabel[])) && lengths.ContainsKey (field.Name)) {
				Array array = Array.CreateInstance (type.GetElementType (), lengths [field.Name]);
				for (int i = 0; i < array.Length; i++) {
					GameObject item = Placeholder (field.Name + "[" + i + "]", root);
					array.SetValue (type == typeof(UILabel[]) ? (object)item.AddComponent<UILabel> () : item, i);
				}
				field.SetValue (gm, array);
			}
		}
		gm.GameValue = new int[18];
		gm.GameValueAlien = new int[12];
		gm.GameString = new string[18];
		gm.GameStringAlien = new string[12];
		gm.myCamera = gm.cam.AddComponent<Camera> ();
		gm.audio = gm.cam.AddComponent<AudioSource> ();
		gm.IngameAudios = new AudioClip[7];
		for (int i = 0; i < gm.IngameAudios.Length; i++) {
			gm.IngameAudios [i] = new AudioClip ("IngameAudios[" + i + "]");
		}
		gm.warp.AddComponent<UI2DSpriteAnimation> ();
		gm.alienAnimTwoAlien.AddComponent<UI2DSpriteAnimation> ();

		// Prefabs
		gm.sharks = new GameObject[18];
		for (int k = 1; k <= 18; k++) {
			gm.sharks [k - 1] = Creature (k.ToString (), k.ToString (), "Shark" + k, "SharkPoop" + k, typeof(coinDestroy));
		}
		gm.aliens = new GameObject[12];
		for (int k = 1; k <= 12; k++) {
			gm.aliens [k - 1] = Creature ("1." + k, k == 12 ? "alineFinal" : (18 + k).ToString (), "Alien" + k, "AlienPoop" + k, typeof(coinDestroyEmrland));
		}
		gm.aliens [11].transform.GetChild (0).gameObject.AddComponent<Alien12Movement> ();
		gm.box = Engine.CreatePrefab ("box");
		gm.box.AddComponent<Box> ();
		gm.pills = new GameObject[4];
		for (int i = 0; i < gm.pills.Length; i++) {
			gm.pills [i] = Engine.CreatePrefab ("pill" + i);
		}
		gm.magents = new GameObject[3];
		for (int i = 0; i < gm.magents.Length; i++) {
			gm.magents [i] = Engine.CreatePrefab ("magent" + i);
		}
		gm.eggAnimation = Engine.CreatePrefab ("eggAnimation");
		gm.eggAnimation.AddComponent<BoxAlien> ();
		gm.blast = Engine.CreatePrefab ("blast");

		// Scene scripts that are not GameManager fields
		GameObject shipZone = Placeholder ("AlienshipshipAC", gm.bgAlien2Screen);
		shipZone.transform.localPosition = new Vector3 (0, 400, 0);
		shipZone.AddComponent<Collider> ().size = new Vector3 (200, 100, 0);
		AlienshipshipAC ship = shipZone.AddComponent<AlienshipshipAC> ();
		ship.alienshipobject = Engine.CreatePrefab ("alienshipobject");
		ship.myobject = Placeholder ("myobject", gm.bgAlien2Screen);
		Label ("starCoins", gm.bg4Screen, typeof(coinDestroy19));
		Placeholder ("CountDownTimer", root).AddComponent<CountDownTimer> ();
		Placeholder ("SpecialFoodTimer", root).AddComponent<SpecialFoodTimer> ();
		Placeholder ("AdViewTest", root).AddComponent<AdViewTest> ();

		managerObject.SetActive (true);
		return gm;
	}

	static GameObject Placeholder (string name, GameObject parent) {
		GameObject placeholder = new GameObject (name);
		placeholder.transform.parent = parent.transform;
		placeholder.SetActive (activeAtStart.Contains (name) || parent != root);
		return placeholder;
	}

	/// <summary>A floating label with its script and, where it has them, its three bonus labels.</summary>
	static GameObject Label (string name, GameObject parent, Type script) {
		GameObject label = Placeholder (name, parent);
		Component component = label.AddComponent (script);
		FieldInfo labels = script.GetField ("labels");
		if (labels != null) {
			GameObject[] items = new GameObject[3];
			for (int i = 0; i < items.Length; i++) {
				items [i] = Placeholder ("label" + i, label);
				items [i].AddComponent<UILabel> ();
			}
			labels.SetValue (component, items);
		}
		return label;
	}

	/// <summary>
	/// A creature prefab: a root with one child, the body, that carries the collider, the tag,
	/// the drag handler and the drop script wired to the prefab's own drops and their labels.
	/// </summary>
	static GameObject Creature (string name, string tag, string drag, string poop, Type label) {
		GameObject prefab = Engine.CreatePrefab (name);
		GameObject body = Placeholder (name, prefab);
		body.tag = tag;
		body.AddComponent<Collider> ().size = new Vector3 (60, 60, 0);
		GameObject sprite = Placeholder ("sprite", body);
		Assembly game = typeof(GameManager).Assembly;
		body.AddComponent (game.GetType (drag));
		Type poopType = game.GetType (poop);
		if (poopType != null) {
			Component drops = body.AddComponent (poopType);
			GameObject[] poops = new GameObject[2], coins = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				poops [i] = Placeholder ("poop" + i, prefab);
				coins [i] = Label ("coins" + i, prefab, label);
				poops [i].SetActive (false);
				coins [i].SetActive (false);
			}
			poopType.GetField ("poop").SetValue (drops, poops);
			poopType.GetField ("coins").SetValue (drops, coins);
			poopType.GetField ("shark").SetValue (drops, sprite);
			poopType.GetField ("sharkparent").SetValue (drops, body);
		}
		return prefab;
	}
}
