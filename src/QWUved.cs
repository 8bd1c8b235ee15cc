using UnityEngine;

public class QWUved : MonoBehaviour
{
    public Animator anim;
    public ChestQW CQW;
    public bool checkTime;
    public float timer;
    public int proverka;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        // Runs while the quest is complete and timer is nonzero: opens the notice and starts the
        // countdown.
        if (CQW.CurQW == CQW.MaxQW && timer != 0)
        {
            PlayerPrefs.SetInt("setP", 0);
            proverka = 0;
            checkTime = true;
            anim.SetBool("Open", true);
        }
        if(checkTime)
        {
            timer = timer - Time.deltaTime;
        }
        // Closes on timeout, proverka 1 or unfinished progress; only the timeout sets timer 0, which
        // keeps it closed until timer is set again.
        if (timer <= 0 || proverka == 1 || CQW.CurQW != CQW.MaxQW)
        {
            if (timer <= 0)
            {
                timer = 0;
            }
            PlayerPrefs.SetInt("setP", 1);
            anim.SetBool("Open", false);
            checkTime = false;
            proverka = 1;
        }
    }
}
