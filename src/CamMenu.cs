/*
 * An empty MonoBehaviour; Example gives DebugMenu one as its CM field.
 */
using UnityEngine;

public class CamMenu : MonoBehaviour
{
}
