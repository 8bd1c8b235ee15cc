/*
 * On start, each ball has a coin-flip chance of being hidden. When item is 1, one more ball is
 * also hidden, picked at random from index 3 onward.
 */
using System.Collections.Generic;
using UnityEngine;

public class ballMassive : MonoBehaviour
{
    public int item;
    public List<GameObject> balls;
    void Start()
    {
        for (int i = 0; i < balls.Count; i++)
        {
            // Integer Range(0, 2) yields 0 or 1, so each ball is hidden with a one-in-two chance.
            int coin = UnityEngine.Random.Range(0, 2);

            if (i == 3 && item == 1)
            {
                int j = UnityEngine.Random.Range(i, balls.Count);
                balls[j].SetActive(false);
            }

            if (coin == 1) { balls[i].SetActive(false); }
        }
    }
    void Update()
    {

    }
}
