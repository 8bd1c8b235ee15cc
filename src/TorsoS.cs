/*
 * Runs a shop list of torso items. Each frame it reads every button's unlock flag from
 * PlayerPrefs, showing locked items black with their price and unlocked ones white, while the
 * selected item stays yellow. A button click must call ButtonCheck with its index first, because
 * BuyTorso and SelectItem act on that stored index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TorsoS : MonoBehaviour
{
    public List<GameObject> TButtons;
    public int SetSelected;
    public List<GameObject> BPrice;
    private int PressedButton;
    public Constants CS;

    void Start()
    {
        SetSelected = CS.SetItemT;
        TButtons[SetSelected].GetComponent<Image>().color = Color.yellow;
    }

    void Update()
    {
        for (int i = 0; i < TButtons.Count; i++)
        {
            // The key joins "setTorso" with the button object turned into a string, so it depends
            // on that object's string form.
            if (PlayerPrefs.GetInt("setTorso" + TButtons[i]) == 1)
            {
                TButtons[i].GetComponent<torsoItemCheck>().Unlocked = true;
                if (SetSelected != i)
                {
                    TButtons[i].GetComponent<Image>().color = Color.white;
                }
                BPrice[i].SetActive(false);
            }
            else
            {
                BPrice[i].SetActive(true);
                TButtons[i].GetComponent<Image>().color = Color.black;
            }
        }
        // Index 0 is excluded here, so this step never turns the first button white.
        if (PressedButton != 0 && TButtons[PressedButton].GetComponent<torsoItemCheck>().Unlocked && SetSelected != PressedButton)
        {
            TButtons[PressedButton].GetComponent<Image>().color = Color.white;
        }
    }
    public void ButtonCheck(int Id_Button)
    {
        PressedButton = Id_Button;
    }
    public void BuyTorso()
    {
        // Example: with 50 coins and a price of 30, "Money" becomes 20 and the item unlocks; with
        // 20 coins nothing happens.
        if (CS.Coins >= TButtons[PressedButton].GetComponent<torsoItemCheck>().Price)
        {
            PlayerPrefs.SetInt("Money", CS.Coins - TButtons[PressedButton].GetComponent<torsoItemCheck>().Price);
            PlayerPrefs.SetInt("setTorso" + TButtons[PressedButton],1);
            TButtons[PressedButton].GetComponent<torsoItemCheck>().Unlocked = true;
        }
    }
    public void SelectItem()
    {
        if (TButtons[PressedButton].GetComponent<torsoItemCheck>().Unlocked)
        {
            TButtons[PressedButton].GetComponent<Image>().color = Color.yellow;
            // The previously selected item's model for CS.SetPers is hidden before the selection
            // moves, and no model is shown for index 0.
            if (TButtons[SetSelected].GetComponent<torsoItemCheck>().CharItem[CS.SetPers] != null)
            {
                TButtons[SetSelected].GetComponent<torsoItemCheck>().CharItem[CS.SetPers].SetActive(false);
            }
            SetSelected = PressedButton;
            if (TButtons[SetSelected].GetComponent<torsoItemCheck>().CharItem[CS.SetPers] != null && PressedButton != 0)
            {
                TButtons[SetSelected].GetComponent<torsoItemCheck>().CharItem[CS.SetPers].SetActive(true);
            }
            CS.SetItemT = SetSelected;
        }
    }
}
