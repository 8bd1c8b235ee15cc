/*
 * Holds an item's price, its unlock flag and its CharItem model list, which TorsoS reads and
 * updates.
 */
using System.Collections.Generic;
using UnityEngine;

public class torsoItemCheck : MonoBehaviour
{
    public List<GameObject> CharItem;
    public int Price;
    public bool Unlocked;
}
