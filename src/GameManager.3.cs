/*
 * Runs diamond purchases of creatures and switching between the play screens: three earth pages, a
 * fourth earth screen, two alien screens and the titans view. commonSharkDaimond checks and
 * updates balances, income, prices and counters kept as PlayerPrefs strings and ints, spawns the
 * bought prefab on its page and refreshes labels; the numbered click handlers only forward a
 * zero-based index to it or to commonSharkCoin. Each screen handler acts only when its target is
 * inactive: it hides the other screens, enables one music object and in most cases re-runs
 * sharkScripts or alienScripts. marsClick and titansClick also play a warp animation, activate the
 * new screen one second later through a coroutine, and try an interstitial ad for players without
 * the no-ads flag.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Prime31;
using UnityEngine.Advertisements;
using AudienceNetwork;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Indices 0-5 belong to page one (counter boxcount), 6-11 to page two (boxcount1) and 12-17 to
	/// page three (boxcount2); each page accepts a purchase only while its counter is below 16. An
	/// index outside 0-17, or a full page, falls through to the area-full popup at the end.
	/// </summary>
	void commonSharkDaimond(int value)
	{
		// If page one is full (boxcount 16) and value is 3, this test fails and both page tests
		// below fail on their index ranges, so control reaches the area-full popup rather than the
		// store popup.
		if (PlayerPrefs.GetInt("boxcount") < 16 && value >= 0 && value <= 5)
		{

		// The comparison is "at least", so a balance exactly equal to the price buys. With a
		// balance of 5 and a price of 5, the creature is bought. Both values
		// are stored as strings and parsed with the current culture, so a saved value that fails
		// to parse throws here.
		if (double.Parse (PlayerPrefs.GetString ("gameDaimond")) >= double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value)))
		{
			// The balance and the price are parsed again and the difference is written back as a
			// string; Calculations only formats it for the label.
			double gameDaimondValue = double.Parse (PlayerPrefs.GetString ("gameDaimond")) - double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value));
			PlayerPrefs.SetString ("gameDaimond", gameDaimondValue.ToString ());
				gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));			

			// The species benefit is added permanently to the stored per-second income, so every
			// purchase of the same species raises income by the same amount.
			double gameBenifit = double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
			PlayerPrefs.SetString ("gamePerSecondValue", gameBenifit.ToString ());

			// Atuna1 only changes the label text here; the titan bonus percentage is shown beside
			// the income but is not added to the stored value.
			if (PlayerPrefs.GetInt ("Atuna1") == 1) 
			{
				gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString ("titanBonus") + " %";
			} 
			else 
			{
				gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec";
			}

			// Counts diamond purchases of this species since the last price step. With the counter
			// at 9 and a price of 5, this purchase costs 5, the counter reaches 10, the price
			// becomes 6 and the counter returns to 0.
			int diamondCountvaluepurchase=PlayerPrefs.GetInt("diamondCountvalue" + value)+1;
			
			PlayerPrefs.SetInt ("diamondCountvalue"+value, diamondCountvaluepurchase);
				if(PlayerPrefs.GetInt ("diamondCountvalue"+value) >= 10)
				{
					double diamondpriceupdate=double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value))+1;
					PlayerPrefs.SetString ("speciesDaimondPrice"+value, diamondpriceupdate.ToString ());
					// The price label shows the stored string directly, not the Calculations
					// formatting used for the balance labels.
					speciesDiamondLabel[value].text=PlayerPrefs.GetString ("speciesDaimondPrice"+value);
					PlayerPrefs.SetInt ("diamondCountvalue"+value, 0);
					diamondCountvaluepurchase=0;
				}
				// totalpurchased is a count across all species; speciesPurchased is kept per
				// zero-based index and drives the purchased label.
				PlayerPrefs.SetInt("totalpurchased", PlayerPrefs.GetInt("totalpurchased") + 1);
				int speciesPurchasedValue=PlayerPrefs.GetInt("speciesPurchased" + value)+1;
				PlayerPrefs.SetInt ("speciesPurchased"+value, speciesPurchasedValue);
				speciesPurchasedLabel[value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value) + " purchased";
				// The prefab is created at this object's position and then parented; Unity's
				// parent setter keeps the world scale, so localScale is reset to 1 afterwards to
				// match the page's scale.
				GameObject howmanyrelics=(GameObject)Instantiate(sharks[value], transform.position, Quaternion.identity);
				howmanyrelics.transform.parent=bg1Screen.transform;
				howmanyrelics.transform.localScale=new Vector3(1,1,1);
				// The prefab must have at least one child. The int overload of Random.Range
				// excludes the maximum, so x falls in -215..229 and y in -130..224.
				howmanyrelics.transform.GetChild (0).localPosition=new Vector3(UnityEngine.Random.Range(-215, 230), UnityEngine.Random.Range(-130, 225), 0);
				// Names are one-based: index 0 gives the object and its child the name "1".
				howmanyrelics.name=(value+1).ToString();
				howmanyrelics.transform.GetChild (0).name=(value+1).ToString();
				// This counter uses the one-based key, so index 0 raises "shark1", while
				// speciesPurchased0 is kept separately.
				PlayerPrefs.SetInt ("shark" +(value+1), PlayerPrefs.GetInt ("shark" +(value+1)) + 1);
				// The page counter rises only after a successful purchase; the 16th purchase on a
				// page makes the next attempt show the full popup.
				PlayerPrefs.SetInt ("boxcount", PlayerPrefs.GetInt ("boxcount") + 1);
		}
		else
		{
			// Nothing is persisted when diamonds are short; only the store popup opens.
			storePopUp.SetActive (true);
		}
		}
		//--------------------------2nd page---------------
		else if (PlayerPrefs.GetInt("boxcount1") < 16 && value >= 6 && value <= 11)
		{
			// Same steps as page one, but the creature is parented to bg2Screen and counted in
			// boxcount1.
			if (double.Parse (PlayerPrefs.GetString ("gameDaimond")) >= double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value)))
			{
				double gameDaimondValue = double.Parse (PlayerPrefs.GetString ("gameDaimond")) - double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value));
				PlayerPrefs.SetString ("gameDaimond", gameDaimondValue.ToString ());
				gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));			

				double gameBenifit = double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
				PlayerPrefs.SetString ("gamePerSecondValue", gameBenifit.ToString ());

				if (PlayerPrefs.GetInt ("Atuna1") == 1) 
				{
					gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString ("titanBonus") + " %";
				} 
				else 
				{
					gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec";
				}

				int diamondCountvaluepurchase=PlayerPrefs.GetInt("diamondCountvalue" + value)+1;

				PlayerPrefs.SetInt ("diamondCountvalue"+value, diamondCountvaluepurchase);
				if(PlayerPrefs.GetInt ("diamondCountvalue"+value) >= 10)
				{
					double diamondpriceupdate=double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value))+1;
					PlayerPrefs.SetString ("speciesDaimondPrice"+value, diamondpriceupdate.ToString ());
					speciesDiamondLabel[value].text=PlayerPrefs.GetString ("speciesDaimondPrice"+value);
					PlayerPrefs.SetInt ("diamondCountvalue"+value, 0);
					diamondCountvaluepurchase=0;
				}
				PlayerPrefs.SetInt("totalpurchased", PlayerPrefs.GetInt("totalpurchased") + 1);
				int speciesPurchasedValue=PlayerPrefs.GetInt("speciesPurchased" + value)+1;
				PlayerPrefs.SetInt ("speciesPurchased"+value, speciesPurchasedValue);
				speciesPurchasedLabel[value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value) + " purchased";
				GameObject howmanyrelics=(GameObject)Instantiate(sharks[value], transform.position, Quaternion.identity);
				// Page-two creatures live under bg2Screen.
				howmanyrelics.transform.parent=bg2Screen.transform;
				howmanyrelics.transform.localScale=new Vector3(1,1,1);
				howmanyrelics.transform.GetChild (0).localPosition=new Vector3(UnityEngine.Random.Range(-215, 230), UnityEngine.Random.Range(-130, 225), 0);
				howmanyrelics.name=(value+1).ToString();
				howmanyrelics.transform.GetChild (0).name=(value+1).ToString();
				PlayerPrefs.SetInt ("shark" +(value+1), PlayerPrefs.GetInt ("shark" +(value+1)) + 1);
				PlayerPrefs.SetInt ("boxcount1", PlayerPrefs.GetInt ("boxcount1") + 1);
			}
			else
			{
				storePopUp.SetActive (true);
			}
		}
		//-----------------------------------------3rd page------------
		else if (PlayerPrefs.GetInt("boxcount2") < 16 && value >= 12 && value <= 17)
		{
			// Same steps again for indices 12-17, parented to bg3Screen and counted in boxcount2.
			if (double.Parse (PlayerPrefs.GetString ("gameDaimond")) >= double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value)))
			{
				double gameDaimondValue = double.Parse (PlayerPrefs.GetString ("gameDaimond")) - double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value));
				PlayerPrefs.SetString ("gameDaimond", gameDaimondValue.ToString ());
				gameDiamondLabel.text = Calculations(PlayerPrefs.GetString("gameDaimond"));			

				double gameBenifit = double.Parse (PlayerPrefs.GetString ("gamePerSecondValue")) + double.Parse(PlayerPrefs.GetString("speciesBenifit" + value));
				PlayerPrefs.SetString ("gamePerSecondValue", gameBenifit.ToString ());

				if (PlayerPrefs.GetInt ("Atuna1") == 1) 
				{
					gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec + " + PlayerPrefs.GetString ("titanBonus") + " %";
				} 
				else 
				{
					gamePerSecondLabel.text = Calculations (PlayerPrefs.GetString ("gamePerSecondValue")) + " Coins/Sec";
				}

				int diamondCountvaluepurchase=PlayerPrefs.GetInt("diamondCountvalue" + value)+1;

				PlayerPrefs.SetInt ("diamondCountvalue"+value, diamondCountvaluepurchase);
				if(PlayerPrefs.GetInt ("diamondCountvalue"+value) >= 10)
				{
					double diamondpriceupdate=double.Parse(PlayerPrefs.GetString("speciesDaimondPrice" + value))+1;
					PlayerPrefs.SetString ("speciesDaimondPrice"+value, diamondpriceupdate.ToString ());
					speciesDiamondLabel[value].text=PlayerPrefs.GetString ("speciesDaimondPrice"+value);
					PlayerPrefs.SetInt ("diamondCountvalue"+value, 0);
					diamondCountvaluepurchase=0;
				}
				PlayerPrefs.SetInt("totalpurchased", PlayerPrefs.GetInt("totalpurchased") + 1);
				int speciesPurchasedValue=PlayerPrefs.GetInt("speciesPurchased" + value)+1;
				PlayerPrefs.SetInt ("speciesPurchased"+value, speciesPurchasedValue);
				speciesPurchasedLabel[value].text = "- " + PlayerPrefs.GetInt ("speciesPurchased" + value) + " purchased";
				GameObject howmanyrelics=(GameObject)Instantiate(sharks[value], transform.position, Quaternion.identity);
				// Page-three creatures live under bg3Screen.
				howmanyrelics.transform.parent=bg3Screen.transform;
				howmanyrelics.transform.localScale=new Vector3(1,1,1);
				howmanyrelics.transform.GetChild (0).localPosition=new Vector3(UnityEngine.Random.Range(-215, 230), UnityEngine.Random.Range(-130, 225), 0);
				howmanyrelics.name=(value+1).ToString();
				howmanyrelics.transform.GetChild (0).name=(value+1).ToString();
				PlayerPrefs.SetInt ("shark" +(value+1), PlayerPrefs.GetInt ("shark" +(value+1)) + 1);
				PlayerPrefs.SetInt ("boxcount2", PlayerPrefs.GetInt ("boxcount2") + 1);
			}
			else
			{
				storePopUp.SetActive (true);
			}
		}
		else
		{
			// Reached for a full page or an index outside 0-17.
			NarwhalFullPopUp.SetActive (true);
			// The three checks run in order and a later match overwrites an earlier one, so with
			// pages one and three both full, sprite 2 ends up shown. Sprites 3 and 4 are only ever
			// turned off here. If no counter equals exactly 16, the sprites keep their previous
			// states.
			if (PlayerPrefs.GetInt ("boxcount") == 16)
			{
				AreaFullpopupSprites [0].SetActive (true);
				AreaFullpopupSprites [1].SetActive (false);
				AreaFullpopupSprites [2].SetActive (false);
				AreaFullpopupSprites [3].SetActive (false);
				AreaFullpopupSprites [4].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("boxcount1") == 16)
			{
				AreaFullpopupSprites [0].SetActive (false);
				AreaFullpopupSprites [1].SetActive (true);
				AreaFullpopupSprites [2].SetActive (false);
				AreaFullpopupSprites [3].SetActive (false);
				AreaFullpopupSprites [4].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("boxcount2") == 16)
			{
				AreaFullpopupSprites [0].SetActive (false);
				AreaFullpopupSprites [1].SetActive (false);
				AreaFullpopupSprites [2].SetActive (true);
				AreaFullpopupSprites [3].SetActive (false);
				AreaFullpopupSprites [4].SetActive (false);
			}
		}
		// Runs after every call, whether or not a purchase happened.
		sharkScripts ();
	}

	/// <summary>
	/// closelock is set after any attempt, successful or not. The tutorial step runs once:
	/// tutorial3 moves from 0 to 1, the purchase hand hides and the close hand appears 0.2 seconds
	/// later.
	/// </summary>
	public void Shark1CoinsClick()
	{
		commonSharkCoin (0);

		PlayerPrefs.SetInt ("closelock",1);
		if (PlayerPrefs.GetInt ("tutorial3") == 0) 
		{
			StartCoroutine (tutorialtopurchasesharkclose (0.2f));
			PlayerPrefs.SetInt ("tutorial3", 1);
			gamehandtutorialtopurchaseshark.SetActive (false);
		}
  	}
	IEnumerator tutorialtopurchasesharkclose(float wait)
	{
		// WaitForSeconds uses scaled time, so the hand stays hidden while Time.timeScale is 0.
		yield return new WaitForSeconds (wait);
		gamehandtutorialtopurchasesharkclose.SetActive (true);
	}

	/// <summary>
	/// Button N maps to index N-1 for both currencies, so Shark18 uses index 17, the last index the
	/// diamond routine accepts.
	/// </summary>
	public void Shark1DaimondClick()
	{
		commonSharkDaimond (0);
	}

	public void Shark2CoinsClick()
	{
		commonSharkCoin (1);
	}

	public void Shark2DaimondClick()
	{
		commonSharkDaimond (1);
	}

	public void Shark3CoinsClick()
	{
		commonSharkCoin (2);
	}

	public void Shark3DaimondClick()
	{
		commonSharkDaimond (2);
	}

	public void Shark4CoinsClick()
	{
		commonSharkCoin (3);
	}

	public void Shark4DaimondClick()
	{
		commonSharkDaimond (3);
	}

	public void Shark5CoinsClick()
	{
		commonSharkCoin (4);
	}

	public void Shark5DaimondClick()
	{
		commonSharkDaimond (4);
	}

	public void Shark6CoinsClick()
	{
		commonSharkCoin (5);
	}

	public void Shark6DaimondClick()
	{
		commonSharkDaimond (5);
	}

	public void Shark7CoinsClick()
	{
		commonSharkCoin (6);
	}

	public void Shark7DaimondClick()
	{
		commonSharkDaimond (6);
	}

	public void Shark8CoinsClick()
	{
		commonSharkCoin (7);
	}

	public void Shark8DaimondClick()
	{
		commonSharkDaimond (7);
	}

	public void Shark9CoinsClick()
	{
		commonSharkCoin (8);
	}

	public void Shark9DaimondClick()
	{
		commonSharkDaimond (8);
	}

	public void Shark10CoinsClick()
	{
		commonSharkCoin (9);
	}

	public void Shark10DaimondClick()
	{
		commonSharkDaimond (9);
	}

	public void Shark11CoinsClick()
	{
		commonSharkCoin (10);
	}

	public void Shark11DaimondClick()
	{
		commonSharkDaimond (10);
	}

	public void Shark12CoinsClick()
	{
		commonSharkCoin (11);
	}

	public void Shark12DaimondClick()
	{
		commonSharkDaimond (11);
	}

	public void Shark13CoinsClick()
	{
		commonSharkCoin (12);
	}

	public void Shark13DaimondClick()
	{
		commonSharkDaimond (12);
	}

	public void Shark14CoinsClick()
	{
		commonSharkCoin (13);
	}

	public void Shark14DaimondClick()
	{
		commonSharkDaimond (13);
	}

	public void Shark15CoinsClick()
	{
		commonSharkCoin (14);
	}

	public void Shark15DaimondClick()
	{
		commonSharkDaimond (14);
	}

	public void Shark16CoinsClick()
	{
		commonSharkCoin (15);
	}

	public void Shark16DaimondClick()
	{
		commonSharkDaimond (15);
	}

	public void Shark17CoinsClick()
	{
		commonSharkCoin (16);
	}

	public void Shark17DaimondClick()
	{
		commonSharkDaimond (16);
	}

	public void Shark18CoinsClick()
	{
		commonSharkCoin (17);
	}

	public void Shark18DaimondClick()
	{
		commonSharkDaimond (17);
	}


	/// <summary>
	/// After the delay the tutorial hand is shown at local (0,125,0) and given a HandMovement
	/// component.
	/// </summary>
	IEnumerator tutorialtopurchasesharkdrag(float wait)

	{
		yield return new WaitForSeconds (wait);
		gamehandboxClick.SetActive (true);
		gamehandboxClick.transform.localPosition = new Vector3 (0, 125, 0);
		gamehandboxClick.AddComponent<HandMovement> ();
	}

	/// <summary>
	/// The activeSelf check makes a repeated click on the current page do nothing. Other screens
	/// are hidden first and bg1Screen is activated last, so sharkScripts runs with page one active.
	/// </summary>
	public void Bg1ScreenClick()
	{
		if (bg1Screen.activeSelf == false)
		{
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (true);
			CommonSlider();

			// Earth pages one to three share music object 1.
			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (true);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (false);
			MusicClips [4].SetActive (false);

			sunobjectbool = false;
			sunObject.SetActive (false);

			bg1Screen.SetActive (true);

			sharkScripts ();
		}
	}
	/// <summary>
	/// Delayed form of the final steps of Bg1ScreenClick: the page is activated after the wait,
	/// then sharkScripts runs.
	/// </summary>
	IEnumerator Bg1ScreenActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bg1Screen.SetActive (true);

		sharkScripts ();
	}
	/// <summary>
	/// Same switch as Bg1ScreenClick, targeting page two.
	/// </summary>
	public void Bg2ScreenClick()
	{
		if (bg2Screen.activeSelf == false)
		{
			bg1Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (true);
			CommonSlider();

			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (true);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (false);
			MusicClips [4].SetActive (false);

			bg2Screen.SetActive (true);

			sunObject.SetActive (false);
			sharkScripts ();
		}
	}
	/// <summary>
	/// Delayed activation of page two, followed by sharkScripts.
	/// </summary>
	IEnumerator Bg2ScreenActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bg2Screen.SetActive (true);

		sharkScripts ();
	}
	/// <summary>
	/// Same switch as Bg1ScreenClick, targeting page three; the sun object is not touched.
	/// </summary>
	public void Bg3ScreenClick()
	{
		if (bg3Screen.activeSelf == false)
		{
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (true);
			CommonSlider();

			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (true);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (false);
			MusicClips [4].SetActive (false);

			bg3Screen.SetActive (true);

			sharkScripts ();
		}
	}
	/// <summary>
	/// Delayed activation of page three, followed by sharkScripts.
	/// </summary>
	IEnumerator Bg3ScreenActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bg3Screen.SetActive (true);

		sharkScripts ();
	}
	/// <summary>
	/// The fourth earth screen uses music object 2 and shows the level from the stars preference.
	/// Unlike pages one to three, it does not run sharkScripts.
	/// </summary>
	public void Bg4ScreenClick()
	{
		if (bg4Screen.activeSelf == false)
		{
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (true);
			CommonSlider();

			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (true);
			MusicClips [3].SetActive (false);
			MusicClips [4].SetActive (false);

			sunobjectbool = false;
			sunObject.SetActive (false);

			holynarLevellabel.text = "Level " + PlayerPrefs.GetInt("stars");
			bg4Screen.SetActive (true);
		}
	}
	/// <summary>
	/// Delayed activation of the fourth earth screen only.
	/// </summary>
	IEnumerator Bg4ScreenActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bg4Screen.SetActive (true);
	}
	/// <summary>
	/// The species panel is hidden for alien screens, music object 3 is used, and alienScripts runs
	/// after the screen is active.
	/// </summary>
	public void BgAlien1ScreenClick()
	{
		if (bgAlien1Screen.activeSelf == false)
		{
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (false);
			CommonSlider();

			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (true);
			MusicClips [4].SetActive (false);

			sunobjectbool = false;
			sunObject.SetActive (false);

			bgAlien1Screen.SetActive (true);

			alienScripts ();
		}
	}
	/// <summary>
	/// Delayed activation of the first alien screen, followed by alienScripts.
	/// </summary>
	IEnumerator BgAlien1ScreenActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bgAlien1Screen.SetActive (true);


		alienScripts ();
	}
	/// <summary>
	/// Here CommonSlider runs after alienScripts, then the alien ship is moved to local (0,-250,0).
	/// It is shown only when the alien12 count is above 0.
	/// </summary>
	public void BgAlien2ScreenClick()
	{
		if (bgAlien2Screen.activeSelf == false)
		{
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			titansScreen.SetActive (false);
			SpeciesObject.SetActive (false);
			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (true);
			MusicClips [4].SetActive (false);

			sunobjectbool = false;
			sunObject.SetActive (false);

			bgAlien2Screen.SetActive (true);

			alienScripts ();

			CommonSlider();

				alienShipAlien.transform.localPosition=new Vector3(0,-250,0);
				if (PlayerPrefs.GetInt ("alien12") > 0) 
				{
					alienShipAlien.SetActive (true); 
				} 
				else 
				{
					alienShipAlien.SetActive (false); 
				}
		}
	}
	/// <summary>
	/// Delayed activation of the second alien screen, followed by alienScripts.
	/// </summary>
	IEnumerator BgAlien2ScreenActivate(float wait)
	{
		
		yield return new WaitForSeconds (wait);
		bgAlien2Screen.SetActive (true);

		alienScripts ();
	}
	/// <summary>
	/// Both branches run identical steps. The switch happens when the titans screen is not showing,
	/// or when it is showing and Atuna1 is 1; from titans without Atuna1 the click does nothing.
	/// bgAlien1Screen is not activated here but one second later by marsActivate, while the warp
	/// animation plays.
	/// </summary>
	public void marsClick()
	{
		if (titansScreen.activeSelf == false)
		{
			earth.SetActive (false);
			mars.SetActive (true);
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);

			StartCoroutine (marsActivate (1));

			earthCoins.SetActive (false);
			marsCoins.SetActive (true);
			titans.SetActive (false);
			titansScreen.SetActive (false);
			sunsCoins.SetActive (false);
			alienBottomButtons.SetActive (true);
			earthBottomButtons.SetActive (false);
			titanBottomButtons.SetActive (false);
			earthbar.SetActive (false);
			alienbar.SetActive (true);
			titanbar.SetActive (false);
			SpeciesObject.SetActive (false);
			alienNotifyIcon.SetActive (false);
			// Marks tutorial16 done, alongside hiding the alien notify icon.
			PlayerPrefs.SetInt ("tutorial16", 1);

			CommonSlider();

			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (true);
			MusicClips [4].SetActive (false);


			sunobjectbool = false;
			sunObject.SetActive (false);

			warp.gameObject.SetActive (true);
			warp.GetComponent<UI2DSpriteAnimation> ().Play ();
		
			// Players with purchasednoadsSE set skip ads. Otherwise a ready AdMob interstitial is
			// shown; if none is ready, an Audience Network interstitial is requested.
			if (PlayerPrefs.GetInt("purchasednoadsSE") == 0)
			{
			bool noads = Prime31.AdMob.isInterstitialReady();
			if(noads == true)
			{
				Prime31.AdMob.displayInterstitial();
			}
			else
			{
				// A new InterstitialAd replaces the field on every fallback, and the older one is
				// disposed first, so only the newest request loads and shows.
				if (interstitialAd != null) { interstitialAd.Dispose(); }
				// The callbacks are attached before LoadAd, so the result of this request reaches
				// them. A successful load shows the ad at once.
				interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
				interstitialAd.Register(this.gameObject);
				// Set delegates to get notified on changes or when the user interacts with the ad.
				interstitialAd.InterstitialAdDidLoad = (delegate() {
					Debug.Log("Interstitial ad loaded.");
					this.interstitialAd.Show();
				});
				// On a failed load the Unity Ads placement "dailygifts" is shown, but only if it
				// reports ready; otherwise no ad appears.
				interstitialAd.InterstitialAdDidFailWithError = (delegate(string error)  {
					Debug.Log("Interstitial ad failed to load with error: " + error);
					if (Advertisement.IsReady("dailygifts")) 
					{
						ShowOptions options = new ShowOptions();
						Advertisement.Show("dailygifts", options);
					}
				});
				interstitialAd.InterstitialAdWillLogImpression = (delegate() {
					Debug.Log("Interstitial ad logged impression.");
				});
				interstitialAd.InterstitialAdDidClick = (delegate() {
					Debug.Log("Interstitial ad clicked.");
				});

				interstitialAd.LoadAd(); 
			}
			}
		}
		else if (titansScreen.activeSelf == true && PlayerPrefs.GetInt("Atuna1") == 1)
		{
			// Same steps as the branch above, reached when leaving titans with Atuna1 set.
			earth.SetActive (false);
			mars.SetActive (true);
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);

			StartCoroutine (marsActivate (1));

			earthCoins.SetActive (false);
			marsCoins.SetActive (true);
			titans.SetActive (false);
			titansScreen.SetActive (false);
			sunsCoins.SetActive (false);
			alienBottomButtons.SetActive (true);
			earthBottomButtons.SetActive (false);
			titanBottomButtons.SetActive (false);
			earthbar.SetActive (false);
			alienbar.SetActive (true);
			titanbar.SetActive (false);
			SpeciesObject.SetActive (false);
			alienNotifyIcon.SetActive (false);
			PlayerPrefs.SetInt ("tutorial16", 1);

			CommonSlider();
			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (true);
			MusicClips [4].SetActive (false);

			sunobjectbool = false;
			sunObject.SetActive (false);

			warp.gameObject.SetActive (true);
			warp.GetComponent<UI2DSpriteAnimation> ().Play ();

			// Same ad chain as the first branch.
			if (PlayerPrefs.GetInt("purchasednoadsSE") == 0)
			{
			bool noads = Prime31.AdMob.isInterstitialReady();
			if(noads == true)
			{
				Prime31.AdMob.displayInterstitial();
			}
			else
			{
				// As above, an earlier request is disposed before the replacement is created and
				// registered.
				if (interstitialAd != null) { interstitialAd.Dispose(); }
				interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
				interstitialAd.Register(this.gameObject);
				// Set delegates to get notified on changes or when the user interacts with the ad.
				interstitialAd.InterstitialAdDidLoad = (delegate() {
					Debug.Log("Interstitial ad loaded.");
					this.interstitialAd.Show();
				});
				interstitialAd.InterstitialAdDidFailWithError = (delegate(string error)  {
					Debug.Log("Interstitial ad failed to load with error: " + error);
					if (Advertisement.IsReady("dailygifts")) 
					{
						ShowOptions options = new ShowOptions();
						Advertisement.Show("dailygifts", options);
					}
				});
				interstitialAd.InterstitialAdWillLogImpression = (delegate() {
					Debug.Log("Interstitial ad logged impression.");
				});
				interstitialAd.InterstitialAdDidClick = (delegate() {
					Debug.Log("Interstitial ad clicked.");
				});

				interstitialAd.LoadAd();
			}
			}
		}
	}
	/// <summary>
	/// Finishes the mars switch after the wait: the first alien screen becomes active before
	/// CommonSlider and alienScripts run. WaitForSeconds uses scaled time, so this is delayed while
	/// Time.timeScale is 0.
	/// </summary>
	IEnumerator marsActivate(float wait)
	{
		yield return new WaitForSeconds (wait);
		bgAlien1Screen.SetActive (true);

		CommonSlider();

		alienScripts ();
	}
	/// <summary>
	/// As in marsClick, only a click that moves to titans makes an ad attempt for non-paying
	/// players.
	/// </summary>
	public void titansClick()
	{
		// Unlike marsClick, this also hides bgAlien1Screen. The titans object shows at once, while
		// the titansActivate coroutine is started with a one-second wait.
		if (titansScreen.activeSelf == false)
		{
			earth.SetActive (false);
			mars.SetActive (false);
			bg1Screen.SetActive (false);
			bg2Screen.SetActive (false);
			bg3Screen.SetActive (false);
			bg4Screen.SetActive (false);
			bgAlien1Screen.SetActive (false);
			bgAlien2Screen.SetActive (false);

			CommonSlider();
			earthCoins.SetActive (false);
			marsCoins.SetActive (false);
			titans.SetActive (true);

			StartCoroutine (titansActivate (1));

			sunsCoins.SetActive (true);
			alienBottomButtons.SetActive (false);
			earthBottomButtons.SetActive (false);
			titanBottomButtons.SetActive (true);
			earthbar.SetActive (false);
			alienbar.SetActive (false);
			titanbar.SetActive (true);
			SpeciesObject.SetActive (false);

			// Titans use music object 4.
			MusicClips [0].SetActive (false);
			MusicClips [1].SetActive (false);
			MusicClips [2].SetActive (false);
			MusicClips [3].SetActive (false);
			MusicClips [4].SetActive (true);

			sunobjectbool = false;
			sunObject.SetActive (false);
			// Marks tutorial15 done and hides the titans notify icon.
			PlayerPrefs.SetInt ("tutorial15", 1);
			titanNotifyIcon.SetActive (false);

			warp.gameObject.SetActive (true);
			warp.GetComponent<UI2DSpriteAnimation> ().Play ();
		// Same chain as in marsClick: a ready AdMob interstitial, else an Audience Network request
		// that shows on load, else the Unity Ads "dailygifts" placement if ready.
		if (PlayerPrefs.GetInt("purchasednoadsSE") == 0)
		{
			bool noads = Prime31.AdMob.isInterstitialReady();
		if(noads == true)
		{
			Prime31.AdMob.displayInterstitial();
		}
		else
		{
			// Any earlier request is disposed before a new one is created, so only the newest
			// request loads and shows.
			if (interstitialAd != null) { interstitialAd.Dispose(); }
			interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
			interstitialAd.Register(this.gameObject);
			// Set delegates to get notified on changes or when the user interacts with the ad.
			interstitialAd.InterstitialAdDidLoad = (delegate() {
				Debug.Log("Interstitial ad loaded.");
				this.interstitialAd.Show();
			});
			interstitialAd.InterstitialAdDidFailWithError = (delegate(string error)  {
				Debug.Log("Interstitial ad failed to load with error: " + error);
				if (Advertisement.IsReady("dailygifts")) 
				{
					ShowOptions options = new ShowOptions();
					Advertisement.Show("dailygifts", options);
				}
			});
			interstitialAd.InterstitialAdWillLogImpression = (delegate() {
				Debug.Log("Interstitial ad logged impression.");
			});
			interstitialAd.InterstitialAdDidClick = (delegate() {
				Debug.Log("Interstitial ad clicked.");
			});

			interstitialAd.LoadAd();
		}
		}
		}
	}
}
