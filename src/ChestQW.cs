/*
 * Drives a quest progress panel, showing CurQW against MaxQW each frame as a fill bar and as text.
 * The Apply object appears only once progress reaches the target. Setting proverkaRQW to 0 makes
 * the next Update pick a random sprite index, roll a new target and reset progress.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ChestQW : MonoBehaviour
{
    public List<Sprite> SpriteIconeQW;

    public int proverkaRQW;
    public int RandomQW;
    public Image IconeQW;
    public Image IconeUvedQW;
    public Text TextPBQW;
    public GameObject Apply;
    public float CurQW;
    public float MaxQW;
    public Image Exp_Bar;
    public int moneyInGame;

    void Start()
    {

    }
    void Update()
    {
        
        if (proverkaRQW == 0)
        {
            RandomQW = Random.Range(0, SpriteIconeQW.Count);
            CurQW = 0;
            if (RandomQW == 0)
            {
                // Integer Random.Range excludes its upper bound, so index 0 gets a target from 10
                // to 19; an index of 3 or more keeps the previous MaxQW.
                MaxQW = Random.Range(10, 20);
            }
            if (RandomQW == 1)
            {
                MaxQW = Random.Range(6, 10);
            }
            if (RandomQW == 2)
            {
                MaxQW = Random.Range(12, 18);
            }
            proverkaRQW = 1;
        }
        Exp_Bar.fillAmount = CurQW / MaxQW;
        IconeQW.sprite = SpriteIconeQW[RandomQW];
        IconeUvedQW.sprite = IconeQW.sprite;
        // Progress above the target is clamped to it, so the text never shows more than MaxQW.
        if (CurQW >= MaxQW)
        {
            CurQW = MaxQW;
            Apply.SetActive(true);
        }
        else
        {
            Apply.SetActive(false);
        }
        if(CurQW <= 0)
        {
            CurQW = 0;
        }
        TextPBQW.text = CurQW.ToString() + " / " + MaxQW.ToString();
    }
}
