/*
 * Holds the PC seats and hands out free ones. A seat counts as free only when its object is active
 * and IsUsing is false; BuyComputer makes a seat active and marks it as expanded.
 */
using UnityEngine;

public class ComputerManager : MonoBehaviour
{
    public Computer[] computerGroup = new Computer[21];

    public void BuyComputer(int _ComNum)
    {
        computerGroup[_ComNum].isExpand = true;
        computerGroup[_ComNum].gameObject.SetActive(true);
    }

    /// <summary>
    /// Claims the first free seat in array order by calling SetUsing before returning it. Returns
    /// null when no seat is free, so callers either check for null or ask isEmptyComputerExist
    /// first.
    /// </summary>
    public Computer GetEmptyComputer()
    {
        for (int i = 0; i < computerGroup.Length; i++)
        {
            if (computerGroup[i].IsUsing == false && computerGroup[i].gameObject.activeSelf == true)
            {
                computerGroup[i].SetUsing();
                return computerGroup[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Runs the same test as GetEmptyComputer but claims nothing.
    /// </summary>
    public bool isEmptyComputerExist()
    {
        for (int i = 0; i < computerGroup.Length; i++)
        {
            if (computerGroup[i].IsUsing == false && computerGroup[i].gameObject.activeSelf == true)
            {
                return true;
            }
        }

        return false;
    }
}
