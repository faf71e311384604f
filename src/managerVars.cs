using UnityEngine;

/// <summary>
/// The shared settings asset ("manager" in Resources): sound clips, bird prices, the best scores
/// that unlock birds 7 and 8, and the store page that rateBtn opens.
/// </summary>
public class managerVars : ScriptableObject
{
    public AudioClip bgSound;
    public AudioClip ClickSound;
    public AudioClip coinSound;
    public AudioClip OwlSound;
    public AudioClip EnemyBirdSound;
    public AudioClip ScoreSound;

    public int unlockAt1;
    public int unlockAt2;

    public int bird2Price;
    public int bird3Price;
    public int bird4Price;
    public int bird5Price;
    public int bird6Price;

    public string rateUrl;
}
