/*
 * OpenQWG shows the QWI object and ExitQWG hides it.
 */
using UnityEngine;

public class OpenQW : MonoBehaviour
{
    public GameObject QWI;
    public void OpenQWG()
    {
        QWI.SetActive(true);
    }
    public void ExitQWG()
    {
        QWI.SetActive(false);
    }
}
