/*
 * Drives an arcade level-select screen of ten levels. On Start it requests an interstitial ad and
 * forces level 1 to count as unlocked. For each level whose PlayerPrefs key LevelNArcade equals 1,
 * it hides that level's locked object and shows its unlocked one. Any other stored value,
 * including the 0 that GetInt returns for a missing key, leaves both objects as the scene set
 * them. Each of the ten public button handlers shows the loaded interstitial and requests the next
 * one. It then stores the chosen level number under CurrentArcade and loads the GamePlay scene.
 */
using UnityEngine;

public class ArcadeLevelSelection : MonoBehaviour {

    /// <summary>
    /// Activated just before the scene change; this class never deactivates it.
    /// </summary>
    public GameObject LoadingPAnel;

	/// <summary>
	/// Each lockedLevelN pairs with the unlockedLevelN of the same number. Both of a pair are
	/// touched only when that level's key is 1, so they must be assigned for any level that can be
	/// unlocked.
	/// </summary>
	public GameObject lockedLevel1;
	public GameObject lockedLevel2;
	public GameObject lockedLevel3;
	public GameObject lockedLevel4;
	public GameObject lockedLevel5;
	public GameObject lockedLevel6;
	public GameObject lockedLevel7;
	public GameObject lockedLevel8;
	public GameObject lockedLevel9;
	public GameObject lockedLevel10;


	public GameObject unlockedLevel1;
	public GameObject unlockedLevel2;
	public GameObject unlockedLevel3;
	public GameObject unlockedLevel4;
	public GameObject unlockedLevel5;
	public GameObject unlockedLevel6;
	public GameObject unlockedLevel7;
	public GameObject unlockedLevel8;
	public GameObject unlockedLevel9;
	public GameObject unlockedLevel10;

	// Use this for initialization
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);

		// Written before the check below, so level 1 is unlocked on every run, even on a fresh
		// install where the key does not exist yet.
		PlayerPrefs.SetInt ("Level1Arcade", 1);

		if (PlayerPrefs.GetInt("Level1Arcade") == 1) {

			
			lockedLevel1.SetActive(false);
			unlockedLevel1.SetActive(true);
		}
	
		// Levels 2 to 10 are only read here, never written, so each stays locked until exactly 1
		// is stored under its LevelNArcade key.
		if (PlayerPrefs.GetInt("Level2Arcade") == 1) {
			
			
			lockedLevel2.SetActive(false);
			unlockedLevel2.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Level3Arcade") == 1) {
			
			
			lockedLevel3.SetActive(false);
			unlockedLevel3.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Level4Arcade") == 1) {
			
			
			lockedLevel4.SetActive(false);
			unlockedLevel4.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Level5Arcade") == 1) {
			
			
			lockedLevel5.SetActive(false);
			unlockedLevel5.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Level6Arcade") == 1) {
			
			
			lockedLevel6.SetActive(false);
			unlockedLevel6.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level7Arcade") == 1) {
			
			
			lockedLevel7.SetActive(false);
			unlockedLevel7.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level8Arcade") == 1) {
			
			
			lockedLevel8.SetActive(false);
			unlockedLevel8.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level9Arcade") == 1) {

	
			lockedLevel9.SetActive(false);
			unlockedLevel9.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level10Arcade") == 1) {
			
			
			lockedLevel10.SetActive(false);
			unlockedLevel10.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Level1buttonFnc(){
		// Shows the interstitial requested earlier, then immediately requests another for the next
		// selection.
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		// The chosen level reaches the GamePlay scene only through this key. The other nine
		// handlers differ only in the number stored, from 2 to 10.
		PlayerPrefs.SetInt ("CurrentArcade",1);
        LoadingPAnel.SetActive(true);
		// Replaces the current scene, so this object and its handlers end here.
		Application.LoadLevel("GamePlay");
	}

	public void Level2ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",2);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public void Level3ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",3);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public void Level4ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",4);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public void Level5ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",5);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public void Level6ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",6);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}

	public void Level7ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",7);
        LoadingPAnel.SetActive(true);
        Application.LoadLevel("GamePlay");
	}

	public void Level8ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",8);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}


	public void Level9ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",9);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}


	/// <summary>
	/// None of the handlers reads the LevelNArcade keys; they only write CurrentArcade.
	/// </summary>
	public void Level10ButtonFnc(){
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		PlayerPrefs.SetInt ("CurrentArcade",10);
        LoadingPAnel.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
}
