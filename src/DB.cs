using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's data and the game's flags. One instance lives across level loads; coins, best
/// score, birds, restarts and settings are kept with PlayerPrefs.
/// </summary>
public class DB : MonoBehaviour
{
    public static DB Instance { get; set; }

    public int TotalCoins;
    public int BestScore;
    public int BirdCount;
    // One entry per bird, 1 when owned; Bird1 is owned from the start.
    public List<int> birdbought = new List<int> { 1, 0, 0, 0, 0, 0, 0, 0 };
    public int gamerestartCount;

    public bool isSoundOn = true;
    public bool canShowAds = true;
    public bool canShowInterstitial = true;
    public bool canShowBanner = true;
    public bool gameBanner = false;
    public bool isContinued;
    public bool badgeDisable;
    public bool birdmovement;
    public bool isEscape = true;

    void Awake()
    {
        // The DB of a reloaded scene removes itself, so the first one stays the only one.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        TotalCoins = PlayerPrefs.GetInt("TotalCoins", TotalCoins);
        BestScore = PlayerPrefs.GetInt("BestScore", BestScore);
        BirdCount = PlayerPrefs.GetInt("BirdCount", BirdCount);
        gamerestartCount = PlayerPrefs.GetInt("gamerestartCount", gamerestartCount);
        for (int i = 0; i < birdbought.Count; i++)
        {
            birdbought[i] = PlayerPrefs.GetInt("birdbought" + i, birdbought[i]);
        }
        isSoundOn = PlayerPrefs.GetInt("isSoundOn", 1) == 1;
        canShowAds = PlayerPrefs.GetInt("canShowAds", 1) == 1;
        canShowInterstitial = PlayerPrefs.GetInt("canShowInterstitial", 1) == 1;
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("TotalCoins", TotalCoins);
        PlayerPrefs.SetInt("BestScore", BestScore);
        PlayerPrefs.SetInt("BirdCount", BirdCount);
        PlayerPrefs.SetInt("gamerestartCount", gamerestartCount);
        for (int i = 0; i < birdbought.Count; i++)
        {
            PlayerPrefs.SetInt("birdbought" + i, birdbought[i]);
        }
        PlayerPrefs.SetInt("isSoundOn", isSoundOn ? 1 : 0);
        PlayerPrefs.SetInt("canShowAds", canShowAds ? 1 : 0);
        PlayerPrefs.SetInt("canShowInterstitial", canShowInterstitial ? 1 : 0);
        PlayerPrefs.Save();
    }
}
