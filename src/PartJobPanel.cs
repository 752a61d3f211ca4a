/*
 * Manages four part-time worker slots shown one at a time, with PanelNum picking the slot and
 * wrapping over 0..3. Each handler acts on partjob[PanelNum]. UpdateUi then redraws the name,
 * per-3-hour cost, speed, max-upgrade labels and employ or fire button from that worker's steps
 * and isEmploy flag. Upgrades spend Cost_Upgrade from the shared GameInformation money. Hiring is
 * limited by how many workers are already employed and which expansion flags are set.
 */
using UnityEngine;
using UnityEngine.UI;
public class PartJobPanel : MYGUI {
    public PartJob[] partjob = new PartJob[4];
    public GameObject UpgradePanel;
    public int PanelNum = 0;

    public Text AlbaName_Text;
    public Text UpgradePartJobName_Text;
    public Text UpgradeState_Speed_Text;
    public Text UpgradeState_PerCost_Text;
    public Text MaxUpgrade_Speed_Text, MaxUpgrade_PerCost_Text;

    public Button PerCostUpgrade_Btn, SpeedUpgrade_Btn,Employ_Btn,Fire_Btn;

    public InfoMessage message;


    /// <summary>
    /// Counts employed workers across all four slots; EmployFunction uses this count to pick which
    /// expansion flag allows the next hire.
    /// </summary>
    private int GetPartJobNum()
    {
        int num = 0;
        for (int i = 0; i < 4; i++)
        {
            if (partjob[i].isEmploy == true)
            {
                num++;
            }
        }

        return num;
    }



    /// <summary>
    /// Pays Cost_Upgrade (money must exceed it) and then applies the per-time cost for the current
    /// step: step 0 applies the first upgrade cost, 1 the second and 2 the third. At step 3,
    /// UpdateUi hides this button.
    /// </summary>
    public void UpgradePerCost()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Upgrade)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Upgrade);
            if(partjob[PanelNum].PerCostUpgradeStep == 0)
            {
                partjob[PanelNum].SetPerCost(GameInformation.PartJob_FirstUpgarde_PerTimeCost);
            }
            else if(partjob[PanelNum].PerCostUpgradeStep == 1)
            {
                partjob[PanelNum].SetPerCost(GameInformation.PartJob_SecondUpgarde_PerTimeCost);
            }
            else if (partjob[PanelNum].PerCostUpgradeStep == 2)
            {
                partjob[PanelNum].SetPerCost(GameInformation.PartJob_ThirdUpgarde_PerTimeCost);
            }
            UpdateUi();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same flow for speed, applying the first, second or third speed value according to
    /// SpeedUpgradeStep.
    /// </summary>
    public void UpgradeSpeed()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Upgrade)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Upgrade);
            if(partjob[PanelNum].SpeedUpgradeStep == 0)
            {
                partjob[PanelNum].SetSpeed(GameInformation.PartJob_FirstUpgrade_Speed);
            }
            else if (partjob[PanelNum].SpeedUpgradeStep == 1)
            {
                partjob[PanelNum].SetSpeed(GameInformation.PartJob_SecondUpgrade_Speed);
            }
            else if(partjob[PanelNum].SpeedUpgradeStep == 2)
            {
                partjob[PanelNum].SetSpeed(GameInformation.PartJob_ThirdUpgrade_Speed);
            }
            UpdateUi();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// With n workers already employed, hiring needs isExpandPartJobNum(n+1); for example, with 2
    /// hired, isExpandPartJobNum3 decides. Otherwise an info text names the worker count not yet
    /// expanded. With all four employed no branch matches and nothing happens.
    /// </summary>
    public void EmployFunction()
    {
        if (GetPartJobNum() == 0)
        {
            if (GameInformation.isExpandPartJobNum1)
            {
                partjob[PanelNum].Employ();
                UpdateUi();
            }
            else
            {
                message.ShowInfoText("아직 알바1명 고용 가능 기능이 확장되지 않았습니다.");
            }
            
        }
        else if(GetPartJobNum() == 1)
        {
            if (GameInformation.isExpandPartJobNum2)
            {
                partjob[PanelNum].Employ();
                UpdateUi();
            }
            else
            {
                message.ShowInfoText("아직 알바2명 고용 가능 기능이 확장되지 않았습니다.");
            }
        }
        else if(GetPartJobNum() == 2)
        {
            if (GameInformation.isExpandPartJobNum3)
            {
                partjob[PanelNum].Employ();
                UpdateUi();
            }
            else
            {
                message.ShowInfoText("아직 알바3명 고용 가능 기능이 확장되지 않았습니다.");
            }
        }
        else if (GetPartJobNum() == 3)
        {
            if (GameInformation.isExpandPartJobNum4)
            {
                partjob[PanelNum].Employ();
                UpdateUi();
            }
            else
            {
                message.ShowInfoText("아직 알바4명 고용 가능 기능이 확장되지 않았습니다.");
            }
        }
    }

    /// <summary>
    /// Dismisses the selected worker, then redraws the buttons from its isEmploy flag.
    /// </summary>
    public void FireFunction()
    {
        partjob[PanelNum].I_WANT_YOU_TO_BE_FIRED();
        UpdateUi();
    }

    /// <summary>
    /// Closing and opening the upgrade dialog both redraw, so the labels reflect the current
    /// PanelNum.
    /// </summary>
    public void CloseUpgradePanel()
    {
        UpgradePanel.SetActive(false);
        UpdateUi();
    }

    public void OpenUpgradePanel()
    {
        UpgradePanel.SetActive(true);
        UpdateUi();
    }

    /// <summary>
    /// Wraps 3 to 0 going right; going left, 0 becomes -1 and resets to 3.
    /// </summary>
    public void MoveRightPanel()
    {
        PanelNum++;
        if(PanelNum == 4)
        {
            PanelNum = 0;
        }
        UpdateUi();
    }

    public void MoveLeftPanel()
    {
        PanelNum--;
        if (PanelNum == -1)
        {
            PanelNum = 3;
        }
        UpdateUi();
    }

    /// <summary>
    /// Resets both upgrade buttons to visible and both max labels to hidden first, so only a step 3
    /// branch below hides a button. Without this, the previous slot's max state would persist after
    /// switching.
    /// </summary>
    public void UpdateUi()
    {
        PerCostUpgrade_Btn.gameObject.SetActive(true);
        SpeedUpgrade_Btn.gameObject.SetActive(true);
        MaxUpgrade_Speed_Text.gameObject.SetActive(false);
        MaxUpgrade_PerCost_Text.gameObject.SetActive(false);

        // Slots are shown 1-based: PanelNum 0 displays worker 1.
        AlbaName_Text.text = "알바생 - " + (PanelNum+1);
        UpgradePartJobName_Text.text = "알바생 - " + (PanelNum + 1) +"번\n업그레이드";



        // Shows the cost now in effect: the start cost at step 0 and the nth upgrade cost at step
        // n. At step 3 the button is swapped for the max label.
        if (partjob[PanelNum].PerCostUpgradeStep == 0)
        {
            UpgradeState_PerCost_Text.text = "3시간 당 : " + GameInformation.PartJob_Start_PerTimeCost + "원";
        }
        else if (partjob[PanelNum].PerCostUpgradeStep == 1)
        {
            UpgradeState_PerCost_Text.text = "3시간 당 : " + GameInformation.PartJob_FirstUpgarde_PerTimeCost + "원";
        }
        else if (partjob[PanelNum].PerCostUpgradeStep == 2)
        {
            UpgradeState_PerCost_Text.text = "3시간 당 : " + GameInformation.PartJob_SecondUpgarde_PerTimeCost + "원";
        }
        else if (partjob[PanelNum].PerCostUpgradeStep == 3)
        {
            PerCostUpgrade_Btn.gameObject.SetActive(false);
            MaxUpgrade_PerCost_Text.gameObject.SetActive(true);
            UpgradeState_PerCost_Text.text = "3시간 당 :  " + GameInformation.PartJob_ThirdUpgarde_PerTimeCost + "원";
        }


        // Speed labels are fixed text per step (3.0, 3.5, 3.8 and 4.1) and are not read from
        // GameInformation.
        if (partjob[PanelNum].SpeedUpgradeStep == 0)
        {
            UpgradeState_Speed_Text.text = "속도 : 3.0";
        }
        else if (partjob[PanelNum].SpeedUpgradeStep == 1)
        {
            UpgradeState_Speed_Text.text = "속도 : 3.5";
        }
        else if (partjob[PanelNum].SpeedUpgradeStep == 2)
        {
            UpgradeState_Speed_Text.text = "속도 : 3.8";
        }
        else if (partjob[PanelNum].SpeedUpgradeStep == 3)
        {
            SpeedUpgrade_Btn.gameObject.SetActive(false);
            MaxUpgrade_Speed_Text.gameObject.SetActive(true);
            UpgradeState_Speed_Text.text = "속도 : 4.1";
        }

        

        

        // Exactly one of the fire and employ buttons is visible, chosen by isEmploy.
        if(partjob[PanelNum].isEmploy)
        {
            Fire_Btn.gameObject.SetActive(true);
            Employ_Btn.gameObject.SetActive(false);
        }
        else
        {
            Fire_Btn.gameObject.SetActive(false);
            Employ_Btn.gameObject.SetActive(true);
        }
    }
}
