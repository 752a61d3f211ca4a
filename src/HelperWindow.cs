/*
 * Pages through HelpPanelNum help panels, wrapping at both ends, and UpdateUI activates only the
 * panel at PanelNum.
 */
using UnityEngine;

public class HelperWindow : MYGUI
{
    public const int HelpPanelNum = 3;
    public int PanelNum;
    public GameObject[] HelpPanles = new GameObject[HelpPanelNum];
    public void MoveRightHelpPanel()
    {
        PanelNum++;
        if( PanelNum == HelpPanelNum)
        {
            PanelNum = 0;
        }
        UpdateUI();
    }
    public void MoveLeftHelpPanel()
    {
        PanelNum--;
        if (PanelNum == -1)
        {
            // The literal 2 equals HelpPanelNum - 1 only while there are three panels, so left
            // from 0 goes to 2.
            PanelNum = 2;
        }
        UpdateUI();
    }
    public void UpdateUI()
    {
        for(int i = 0; i<HelpPanelNum;i++)
        {
            if(PanelNum == i)
            {
                HelpPanles[i].SetActive(true);
            }else
            {
                HelpPanles[i].SetActive(false);
            }
        }
    }
}
