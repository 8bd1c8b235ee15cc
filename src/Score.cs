using UnityEngine;

public class Score : MonoBehaviour
{
    public int fight;
    public float score;
    /// <summary>
    /// The score grows with time while the player runs and holds while fight is 1.
    /// </summary>
    void Update()
    {
        if (fight == 0)
        {
            score = score + Time.deltaTime;
        }
    }
}
