/*
 * Plain record pairing a GameObject item with a wait time and an add flag.
 */
using UnityEngine;

internal class Hide_Item_Struct
{
    public GameObject mItem;
    public float dWaitTime;
    public bool bAdd;
}
