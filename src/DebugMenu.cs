/*
 * Each SwitchOn call swaps which of the GC and DC cameras is enabled, and trigger records the
 * current state as 0 or 1.
 */
using UnityEngine;

public class DebugMenu : MonoBehaviour
{
    public CamMenu CM;
    public Camera GC;
    public Camera DC;
    public int trigger;
    void Update()
    {
        
    }
    public void SwitchOn()
    {
        // A trigger value other than 0 or 1 makes the call do nothing.
        if (trigger == 0)
        {
            GC.enabled = false;
            DC.enabled = true;
            trigger = trigger + 1;
        }
        else if (trigger == 1)
        {
            GC.enabled = true;
            DC.enabled = false;
            trigger = trigger - 1;
        }

    }
}
