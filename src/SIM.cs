/*
 * Switches between the base panel BS and two sub-panels. Each Open method hides BS and shows one
 * sub-panel, and the matching Exit method reverses that.
 */
using UnityEngine;

public class SIM : MonoBehaviour
{
    public GameObject BS;
    public GameObject SW;
    public GameObject SS;
    void Start()
    {
        
    }


    void Update()
    {
        
    }
    public void OpenSW()
    {
        BS.SetActive(false);
        SW.SetActive(true);
    }
    public void OpenSS()
    {
        BS.SetActive(false);
        SS.SetActive(true);
    }
    public void ExitSS()
    {
        BS.SetActive(true);
        SS.SetActive(false);
    }
    public void ExitSW()
    {
        BS.SetActive(true);
        SW.SetActive(false);
    }
}
