/*
 * Runs a swipe-driven fight against this enemy. When the Player enters its trigger, the player's
 * motor stops, the Score fight flag is set, the view switches cameras and a random health pool is
 * rolled. During the fight, each frame lowers health by an amount that depends on the swipe
 * direction. At zero health the trigger-exit routine restores the run and the enemy is destroyed.
 * Swipe detection reads the mouse or the first touch and sets the direction flags that the next
 * frame uses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Enemy : MonoBehaviour
{
    public PlayerMotor PM;
    public Score SCR;
    public Animator anim;
    public Camera FC;
    public Camera PC;
    public Image hpBar;
    public Vector2 SwipeDelta { get { return swipeDelta; } }
    public bool SwipeLeft { get { return swipeLeft; } }
    public bool SwipeRight { get { return swipeRight; } }
    public bool SwipeUp { get { return swipeUp; } }
    public bool SwipeDown { get { return swipeDown; } }
    public bool tap, swipeLeft, swipeRight, swipeUp, swipeDown;
    private Vector2 startTouch;
    private Vector2 swipeDelta;
    private bool isDraging = false;

    public int Proverka;
    public float MinHealth;
    public float MaxHealth;

    private void Awake()
    {
        // PC is taken from the object named "FC" and FC from "FCamera"; entering the trigger
        // enables FC and exiting enables PC.
        PC = GameObject.Find("FC").GetComponent<Camera>();
        FC = GameObject.Find("FCamera").GetComponent<Camera>();
        hpBar = GameObject.Find("HpBar").GetComponent<Image>();
    }
    public void Update()
    {
        if (Proverka == 1)
        {
            // The bar is refreshed before damage is applied, so it shows the health left after the
            // previous frame.
            hpBar.fillAmount = MinHealth / MaxHealth;
            hpBar.enabled = true;
            // These flags still hold the previous frame's detection, because they are cleared and
            // recomputed further down.
            if (SwipeUp == true)
            {
                MinHealth = MinHealth - 10;
            }
            if (SwipeRight == true)
            {
                MinHealth = MinHealth - 5;
            }
            if (SwipeLeft == true)
            {
                MinHealth = MinHealth - 1;
            }
            if (SwipeDown == true)
            {
                MinHealth = MinHealth - 20;
            }
            // Example: health 20 is gone after one down swipe, and the enemy object is destroyed.
            // Destroying it raises no trigger exit, so the run is restored here.
            if (MinHealth <= 0)
            {
                Proverka = 0;
                OnTriggerExit(PM.GetComponent<Collider>());
                Destroy(gameObject);
            }
        }
        // Clearing every flag each frame makes a swipe deal its damage only once.
        tap = swipeLeft = swipeRight = swipeUp = swipeDown = false;
        #region Mouse
        if (Input.GetMouseButtonDown(0))
        {
            tap = true;
            isDraging = true;
            startTouch = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDraging = false;
            Reset();
        }
        #endregion
        #region Touch
        // Touch is checked after the mouse, so a touch that begins in the same frame overwrites
        // the mouse start point.
        if (Input.touches.Length != 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                tap = true;
                isDraging = true;
                startTouch = Input.touches[0].position;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                isDraging = false;
                Reset();
            }
        }
        #endregion
        //Calc Distance
        swipeDelta = Vector2.zero;
        // When a touch exists it takes precedence over the mouse for measuring the drag.
        if (isDraging)
        {
            if (Input.touches.Length > 0)
            {
                swipeDelta = Input.touches[0].position - startTouch;
            }

            else if (Input.GetMouseButton(0))
            {
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
            }
        }
        // Example: a drag of (-100, 90) has a magnitude of about 134.5, which is above 125, and
        // because |x| > |y| it counts as a left swipe.
        if (swipeDelta.magnitude > 125)
        {
            float X = swipeDelta.x;
            float Y = swipeDelta.y;
            if (Mathf.Abs(X) > Mathf.Abs(Y))
            {
                if (X < 0) { swipeLeft = true; }
                else { swipeRight = true; }
            }
            else
            {
                if (Y < 0) { swipeDown = true; } else { swipeUp = true; }
            }
            // Resetting stops the drag, so a continuous drag fires no second swipe until a new
            // press or touch begins.
            Reset();
        }
    }
    public void Reset()
    {
        startTouch = swipeDelta = Vector2.zero;
        isDraging = false;

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            PM = other.GetComponent<PlayerMotor>();
            PM.Speed = 0;
            SCR = other.GetComponent<Score>();
            SCR.fight = 1;
            anim = other.GetComponent<Animator>();
            anim.SetBool("Start", false);
            PC.GetComponent<Camera>().enabled = false;
            FC.GetComponent<Camera>().enabled = true;
            // Integer Random.Range excludes 100, so health starts between 20 and 99.
            MaxHealth = Random.Range(20, 100);
            MinHealth = MaxHealth;
            Proverka = 1;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            PM = other.GetComponent<PlayerMotor>();
            // Restores a speed of 10 on the motor, since entering the trigger set it to 0.
            PM.Speed = 10;
            SCR = other.GetComponent<Score>();
            SCR.fight = 0;
            anim = other.GetComponent<Animator>();
            anim.SetBool("Start", true);
            PC.GetComponent<Camera>().enabled = true;
            FC.GetComponent<Camera>().enabled = false;
            Proverka = 0;
        }
    }
}
