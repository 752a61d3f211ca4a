/*
 * Tracks the counter's waiting lines and answers whether any line holds a guest and which line is
 * free next.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaitingListController : MonoBehaviour {
    public WaitingLine[] WaitingArray;
    public List<Guest> BeverageWaitingList = new List<Guest>();
    public List<Guest> NoodleWaitingList = new List<Guest>();
    public bool IsExistCounterGuest()
    {
        // Both methods scan exactly the first ten entries, so WaitingArray needs at least ten.
        for (int index = 0; index < 10; index++)
        {
            if (WaitingArray[index].IsUsing)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the free line with the lowest index, or null when all ten are in use.
    /// </summary>
    public WaitingLine GetFastestLine()
    {
        for (int index = 0; index < 10; index++)
        {
            if (!WaitingArray[index].IsUsing)
            {
                return WaitingArray[index];
            }
        }
        return null;
    }

}
