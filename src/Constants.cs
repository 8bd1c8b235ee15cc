using UnityEngine;

public class Constants : MonoBehaviour
{
    public int Coins;
    public int Dimonds;
    public int SetItemT;
    public int SetPers;
    /// <summary>
    /// Reads back the coins and diamonds that the shop and the prizes write to PlayerPrefs.
    /// </summary>
    void Update()
    {
        Coins = PlayerPrefs.GetInt("Money");
        Dimonds = PlayerPrefs.GetInt("Dimonds");
    }
}
