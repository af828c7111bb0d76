/*
 * Drives the main menu: it sets frame rate and vsync, keeps a static instance, shows coins, cash
 * and level from PlayerPrefs, and offers small handlers for showing, hiding and toggling objects,
 * loading scenes, opening URLs, choosing a mode, quitting and asking for ads. At start it turns
 * TotalExp into a stored level before drawing the labels. Each frame it applies two inspector
 * toggles that rewrite or wipe saved data and hides the ads object once ads are removed.
 * CarSelection calls updateCoinsLabel and ShowPromptNoCoins.
 */
using EasyRoads3Dv3;
using LinqTools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace mivilix
{
	public class GUIManager : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake to this object; nothing here reads it.
		/// </summary>
		public static GUIManager instance;

		public Text lblCoins;

		public Text labelCash;

		public Text labelLvl;

		public Text PromptLabel;

		public Text PromptInfo;

		public Text ExpPoins;

		public GameObject CarGarage;

		public GameObject PromptNocoins;

		public GameObject PromptAccept;

		public GameObject LoadingPanel;

		public bool setPlayerPrefs;

		public bool clearPlayerPrefs;

		private void Awake()
		{
			Application.targetFrameRate = 60;
			QualitySettings.vSyncCount = 2;
			instance = this;
		}

		private void Start()
		{
			// The level is worked out before the labels draw, so the level label shows the new
			// value.
			checkUserLevel();
			updateCoinsLabel();
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("_QualityLevel"));
		}

		private void Update()
		{
			// While ticked, these inspector toggles rewrite the balances or delete every saved
			// pref on each frame.
			if (setPlayerPrefs)
			{
				PlayerPrefs.SetInt("totalCoins", 100000);
				PlayerPrefs.SetInt("totalCash", 100000);
				PlayerPrefs.SetInt("TotalExp", 4000);
			}
			if (clearPlayerPrefs)
			{
				PlayerPrefs.DeleteAll();
			}
			// Runs each frame, so once removeAds is 1 the ads object is hidden as soon as it can
			// be found by name.
			removeAds();
		}

		public void updateCoinsLabel()
		{
			lblCoins.text = PlayerPrefs.GetInt("totalCoins").ToString();
			labelCash.text = PlayerPrefs.GetInt("totalCash").ToString();
			labelLvl.text = "Lvl :" + PlayerPrefs.GetInt("totalLevel");
			Debug.Log("total exp" + PlayerPrefs.GetInt("TotalExp"));
		}

		public void removeAds()
		{
			if (PlayerPrefs.GetInt("removeAds") == 1 && GameObject.Find("GoogleMobileAds") != null)
			{
				GameObject.Find("GoogleMobileAds").SetActive(value: false);
			}
		}

		public void ShowPromptNoCoins()
		{
			PromptNocoins.SetActive(value: true);
		}

		public void ShoPromptAccept()
		{
			PromptAccept.SetActive(value: true);
		}

		public void QuitGame()
		{
			// Without the removeAds flag this does not quit here; it shows a rewarded ad through
			// the UnityAdsManager object instead.
			if (PlayerPrefs.GetInt("removeAds") == 1)
			{
				Application.Quit();
				Debug.Log("Quit game");
			}
			else
			{
				GameObject.Find("UnityAdsManager").GetComponent<UnityAdsExit>().ShowRewardedAd();
			}
		}

		private void checkUserLevel()
		{
			// Thresholds are tested from highest down and the first match wins: 4000 exp is not
			// above 4700 but is above 3500, giving level 4. Exp from 1000 to 1500 matches no
			// branch and keeps the stored level.
			if (PlayerPrefs.GetInt("TotalExp") < 1000)
			{
				PlayerPrefs.SetInt("totalLevel", 1);
			}
			else if (PlayerPrefs.GetInt("TotalExp") > 4700)
			{
				PlayerPrefs.SetInt("totalLevel", 5);
			}
			else if (PlayerPrefs.GetInt("TotalExp") > 3500)
			{
				PlayerPrefs.SetInt("totalLevel", 4);
			}
			else if (PlayerPrefs.GetInt("TotalExp") > 2250)
			{
				PlayerPrefs.SetInt("totalLevel", 3);
			}
			else if (PlayerPrefs.GetInt("TotalExp") > 1500)
			{
				PlayerPrefs.SetInt("totalLevel", 2);
			}
		}

		public void _SetTrue(GameObject target)
		{
			target.SetActive(value: true);
		}

		public void _SetFalse(GameObject target)
		{
			target.SetActive(value: false);
		}

		public void _ToggleObject(GameObject target)
		{
			target.SetActive(!target.activeSelf);
		}

		public void _LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		public void _OpenURL(string val)
		{
			Application.OpenURL(val);
		}

		public void SelectMode(string gameMode)
		{
			// Saved under _Mode and only logged here.
			PlayerPrefs.SetString("_Mode", gameMode);
			Debug.Log(PlayerPrefs.GetString("_Mode"));
		}

		public void _Exit()
		{
			Application.Quit();
		}

		public void reqIntersitial()
		{
			// Looks up the ads object by name and uses its component with no check that either
			// exists, as showIntersitial also does.
			GameObject.Find("GoogleMobileAds").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		}

		public void showIntersitial()
		{
			GameObject.Find("GoogleMobileAds").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}
}
