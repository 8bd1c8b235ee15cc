/*
 * Writes CS.Coins plus Add to the "Money" PlayerPrefs key whenever AddMoneys runs.
 */
using UnityEngine;

public class AddMoney : MonoBehaviour
{
    public int Add;
    public Constants CS;
    public void AddMoneys()
    {
        PlayerPrefs.SetInt("Money", CS.Coins + Add);
    }
}
