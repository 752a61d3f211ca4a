/*
 * Totals PerCost across the PartJob slots whose isEmploy flag is set.
 */
using UnityEngine;

public class PartJobController : MonoBehaviour
{
    public PartJob[] partjob = new PartJob[4];

    public int GetPerCost()
    {
        int totalp = 0;
        // Assumes partjob holds at least four non-null entries.
        for(int i = 0 ; i < 4 ; i++)
        {
            if(partjob[i].isEmploy)
                totalp += partjob[i].PerCost;
        }
        return totalp;
    }
}
