/*
 * AddPrize pays a random entry from Money and 0 to 4 diamonds into PlayerPrefs. It then resets the
 * chest so a new quest is rolled, and it restarts the notice timer at 4.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomLoot : MonoBehaviour
{
    public Constants CS;
    public ChestQW CQW;
    public QWUved QWU;
    public List<int> Money;
    public void AddPrize()
    {
        int SelectedMoney = Random.Range(0, Money.Count);
        PlayerPrefs.SetInt("Money", CS.Coins + Money[SelectedMoney]);
        PlayerPrefs.SetInt("Dimonds", CS.Dimonds + Random.Range(0, 5));
        PlayerPrefs.SetInt("setPQW", 0);
        // With proverkaRQW at 0, ChestQW rolls a new quest on its next Update.
        CQW.proverkaRQW = 0;
        PlayerPrefs.SetInt("setP", 0);
        QWU.proverka = 0;
        PlayerPrefs.SetFloat("setT", 4);
        QWU.timer = 4;
        QWU.anim.SetBool("Idle", true);
    }
}
