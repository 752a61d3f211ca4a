/*
 * Sells one-time upgrades from a paged shop panel. Each Expand method checks GameInformation's
 * money, deducts the price through GameInformation.AddOrMinusMoney, sets a matching
 * GameInformation flag and calls UpdateUi. UpdateUi then shows only the current page. For every
 * flag already set, it hides the buy button at that index and shows the text beside it. No code
 * here clears a flag or re-enables a button, so a bought item stays marked as bought. The
 * part-time staff upgrades form a chain, and each needs the one before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpandPanel : MYGUI
{
    public InfoMessage message;
    public InApp inapp;
    /// <summary>
    /// This is the number of pages. BuyExpandPanels must hold this many objects, because UpdateUi
    /// touches every index.
    /// </summary>
    public const int MaxPanelNum = 2;
    public GameObject[] BuyExpandPanels = new GameObject[MaxPanelNum];
    /// <summary>
    /// Btns[i] and texts[i] are paired by index: 0 is the camera purchase, 1 bulk buying, 2 the CEO
    /// upgrade, 3 to 5 part-time staff 1 to 3, 6 the computer part and 7 part-time staff 4.
    /// </summary>
    public Text[] texts = new Text[8];
    public Button[] Btns = new Button[8];
    public GameObject HelpWindow;
    public int PanelNum;
    public void OpenHelpWindow()
    {
        HelpWindow.SetActive(true);
    }
    public void CloseHelpWindow()
    {
        HelpWindow.SetActive(false);
    }

    /// <summary>
    /// This goes through the InApp.Instance singleton rather than the inapp field. UpdateUi hides
    /// its button only when GameInformation.TempIndex holds its fixed value, not on a flag.
    /// </summary>
    public void ExpandCamera()
    {
        InApp.Instance.RemoveAdandMoney();
        UpdateUi();
    }

    /// <summary>
    /// Money is parsed from a string and must be strictly greater than Cost_Expand, so a balance
    /// exactly equal to the price is refused. A negative balance is refused before the parse.
    /// </summary>
    public void ExpandBuyManyProduct()
    {
        if(GameInformation.isMoneyMinus)
        {
            message.NotEnoughMoney();
        }else {
            if (int.Parse(GameInformation.Money) > GameInformation.Cost_Expand) {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
                GameInformation.isExpandBuyManyProduct = true;
                UpdateUi();
            } else {
                message.NotEnoughMoney();
            }
        }
    }

    public void ExpandUpgradeCEO()
    {
        if(int.Parse(GameInformation.Money) > GameInformation.Cost_Expand && !GameInformation.isMoneyMinus)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
            GameInformation.isExpandUpgradeCEO = true;
            UpdateUi();
        }else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Unlike the other upgrades, the price here is the fixed 100000 rather than Cost_Expand, and
    /// there is no prerequisite.
    /// </summary>
    public void ExpandPartJobNum1()
    {
        if (int.Parse(GameInformation.Money) > 100000 && GameInformation.isMoneyMinus == false) {
            GameInformation.AddOrMinusMoney(-100000);
            GameInformation.isExpandPartJobNum1 = true;
            UpdateUi();
        } else {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// The money check runs before the prerequisite check, so a player short of money sees the
    /// money message even when staff upgrade 1 is missing. Nothing is charged when the prerequisite
    /// fails.
    /// </summary>
    public void ExpandPartJobNum2()
    {
        if (int.Parse(GameInformation.Money) > GameInformation.Cost_Expand && GameInformation.isMoneyMinus == false) {
            if (GameInformation.isExpandPartJobNum1) {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
                GameInformation.isExpandPartJobNum2 = true;
                UpdateUi();
            } else {
                message.ShowInfoText("알바 1명 고용 가능이 먼저 확장되어야 합니다.");
            }
        } else {
            message.NotEnoughMoney();
        }
    }
    public void ExpandPartJobNum3()
    {
        if (int.Parse(GameInformation.Money) > GameInformation.Cost_Expand && GameInformation.isMoneyMinus == false) {
            if (GameInformation.isExpandPartJobNum2) {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
                GameInformation.isExpandPartJobNum3 = true;
                UpdateUi();
            } else {
                message.ShowInfoText("알바 2명 고용 가능이 먼저 확장되어야 합니다.");
            }
        } else {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// This is the last link of the chain: 2 needs 1, 3 needs 2 and 4 needs 3, each with its own
    /// message.
    /// </summary>
    public void ExpandPartJobNum4()
    {
        if (int.Parse(GameInformation.Money) > GameInformation.Cost_Expand && GameInformation.isMoneyMinus == false) {
            if (GameInformation.isExpandPartJobNum3) {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
                GameInformation.isExpandPartJobNum4 = true;
                UpdateUi();
            } else {
                message.ShowInfoText("알바 3명 고용 가능이 먼저 확장되어야 합니다.");
            }
        } else {
            message.NotEnoughMoney();
        }
    }
    public void ExpandComputerPart()
    {
        if (int.Parse(GameInformation.Money) > GameInformation.Cost_Expand && GameInformation.isMoneyMinus == false) {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Expand);
            GameInformation.isExpandComputerPart = true;

            UpdateUi();
        } else {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// PanelNum wraps within 0..MaxPanelNum-1. The literal 1 here assumes MaxPanelNum is 2.
    /// For example, right from 1 gives 0 and left from 0 gives 1.
    /// </summary>
    public void MoveExpandRightPanel()
    {
        PanelNum++;
        if(PanelNum == MaxPanelNum)
        {
            PanelNum = 0;
        }
        UpdateUi();
    }
    public void MoveExpandLeftPanel()
    {
        PanelNum--;
        if (PanelNum == -1) {
            PanelNum = 1;
        }
        UpdateUi();
    }
    /// <summary>
    /// Page objects are toggled so that only the one at PanelNum is active. If PanelNum were
    /// outside 0..MaxPanelNum-1, every page would be hidden.
    /// </summary>
    public void UpdateUi()
    {

        for(int i = 0; i<MaxPanelNum; i++)
        {
            if(PanelNum == i)
            {
                BuyExpandPanels[i].SetActive(true);
            }else
            {
                BuyExpandPanels[i].SetActive(false);
            }
        }
        // The camera item's state comes from comparing TempIndex to a fixed value, unlike the
        // others, which read a bought flag.
        if (GameInformation.TempIndex == 487559) {
            Btns[0].gameObject.SetActive(false);
            texts[0].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandBuyManyProduct) {
            Btns[1].gameObject.SetActive(false);
            texts[1].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandUpgradeCEO)
        {
            Btns[2].gameObject.SetActive(false);
            texts[2].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandPartJobNum1)
        {
            Btns[3].gameObject.SetActive(false);
            texts[3].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandPartJobNum2)
        {
            Btns[4].gameObject.SetActive(false);
            texts[4].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandPartJobNum3)
        {
            Btns[5].gameObject.SetActive(false);
            texts[5].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandComputerPart)
        {
            Btns[6].gameObject.SetActive(false);
            texts[6].gameObject.SetActive(true);
        }
        if (GameInformation.isExpandPartJobNum4) {
            Btns[7].gameObject.SetActive(false);
            texts[7].gameObject.SetActive(true);
        }
    }
}
