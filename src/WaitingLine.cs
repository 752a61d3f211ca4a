/*
 * A waiting spot that stores which guest stands in it. SetUsing and SetNotUsing always change
 * WaitingGuest and IsUsing together.
 */
using UnityEngine;

public class WaitingLine : Product
{
    public int LineNum;

    public Guest WaitingGuest;

    public void SetUsing(Guest _WaitingGuest)
    { 
        WaitingGuest = _WaitingGuest;
        IsUsing = true;
    }
    public void SetNotUsing()
    {
        WaitingGuest = null;
        IsUsing = false;
    }
}
