/*
 * Drives a management window with three sections: computer upgrades, promotion and interior. Each
 * section is a carousel of pages, picked by a wrapping index and redrawn by UpdateUI. Purchase
 * handlers check the money state held in GameInformation and deduct the cost through
 * AddOrMinusMoney. They then change the game (a computer's parts via ComManager, reputation, or
 * interior objects via interier) and refresh the text. A separate upgrade dialog edits one
 * computer at a time: an OpenComNUpgradePanel handler stores the index in ComNum, and the three
 * Upgrade handlers act on computerGroup[ComNum]. Failures go to message as a not-enough-money
 * notice or an info text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagementPanel : MYGUI
{
    /// <summary>
    /// Carousel pages. After UpdateUI, only the page whose index equals the matching counter below
    /// is active; the loop bounds 5, 2 and 4 in UpdateUI match these lengths.
    /// </summary>
    public GameObject[] ComUpgradePanels = new GameObject[5];
    public GameObject[] PromotionPanles = new GameObject[2];
    public GameObject[] InterierPanles = new GameObject[4];

    /// <summary>
    /// Section containers. Each Open...Panel method switches one of them on and the other two off,
    /// and UpdateUI refreshes the pages of the first active one.
    /// </summary>
    public GameObject ComputerUpgradePanel;
    /// <summary>
    /// Page index into ComUpgradePanels, wrapped to 0..4 by the Move methods; PromotionPanelNum
    /// (0..1) and InterierPanleNum (0..3) below work the same way.
    /// </summary>
    int ComputerUpgradePanelNum = 0;
    public GameObject PromotionPanel;
    int PromotionPanelNum = 0;
    public GameObject InterierPanel;
    int InterierPanleNum = 0;




    public ComputerManager ComManager;

    public GameObject UpgradePanel;

    public InfoMessage message;

    /// <summary>
    /// Buy buttons for the four interior items, and the labels that UpdateUI shows in their place
    /// once the matching GameInformation purchase flag is set.
    /// </summary>
    public Button ControlMahcine_Btn,Plant1_Btn, Plant2_Btn, Plant3_Btn;
    public Text ControlMahcine_Text, Plant1_Text, Plant2_Text, Plant3_Text; 

    public InterierController interier;

    //업그레이드 패널
    public int ComNum = 0;
    /// <summary>
    /// Dialog labels rewritten by UpdateUpgradeUi from the computer at ComNum. In this class ComNum
    /// is set by the OpenComNUpgradePanel handlers to 0 through 20, and it indexes
    /// ComManager.computerGroup.
    /// </summary>
    public Text ComName_Text;
    public Text RAM_Text;
    public Text CPU_Text;
    public Text GRAPHIC_Text;
    /// <summary>
    /// Each OpenComNUpgradePanel handler (N = 0 to 20) shows the dialog, points ComNum at computer
    /// N and fills the labels. ComNum must be set first, because UpdateUpgradeUi reads
    /// computerGroup[ComNum].
    /// </summary>
    public void OpenCom0UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 0;
        UpdateUpgradeUi();
    }
    public void OpenCom1UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 1;
        UpdateUpgradeUi();
    }
    public void OpenCom2UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 2;
        UpdateUpgradeUi();
    }
    public void OpenCom3UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 3;
        UpdateUpgradeUi();
    }
    public void OpenCom4UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 4;
        UpdateUpgradeUi();
    }
    public void OpenCom5UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 5;
        UpdateUpgradeUi();
    }
    public void OpenCom6UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 6;
        UpdateUpgradeUi();
    }
    public void OpenCom7UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 7;
        UpdateUpgradeUi();
    }
    public void OpenCom8UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 8;
        UpdateUpgradeUi();
    }
    public void OpenCom9UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 9;
        UpdateUpgradeUi();
    }
    public void OpenCom10UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 10;
        UpdateUpgradeUi();
    }
    public void OpenCom11UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 11;
        UpdateUpgradeUi();
    }
    public void OpenCom12UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 12;
        UpdateUpgradeUi();
    }
    public void OpenCom13UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 13;
        UpdateUpgradeUi();
    }
    public void OpenCom14UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 14;
        UpdateUpgradeUi();
    }
    public void OpenCom15UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 15;
        UpdateUpgradeUi();
    }
    public void OpenCom16UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 16;
        UpdateUpgradeUi();
    }
    public void OpenCom17UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 17;
        UpdateUpgradeUi();
    }
    public void OpenCom18UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 18;
        UpdateUpgradeUi();
    }
    public void OpenCom19UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 19;
        UpdateUpgradeUi();
    }
    public void OpenCom20UpgradePanel()
    {
        UpgradePanel.SetActive(true);
        ComNum = 20;
        UpdateUpgradeUi();
    }



    public void CloseUpgradePanel()
    {
        UpgradePanel.SetActive(false);
    }
    /// <summary>
    /// Buys one CPU tier for computer ComNum. Money must exceed the cost, not merely equal it: with
    /// Money "500" and Cost_Upgrade 500, the not-enough-money message appears. A Money string that
    /// is not an integer makes int.Parse throw.
    /// </summary>
    public void UpgradeCPU()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Upgrade)
        {
            // At I7_3000 the CPU is already at its top tier, so no money is taken and an info text
            // saying so is shown.
            if (ComManager.computerGroup[ComNum].com_CPU != GameInformation.CPU.I7_3000)
            {
                // The cost is deducted before the part changes, and the labels are then redrawn so
                // the dialog shows the new tier.
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Upgrade);
                ComManager.computerGroup[ComNum].UpgradeCPU();
                UpdateUpgradeUi();
            }
            else
            {
                message.ShowInfoText("CPU가 최고 사양 입니다.");
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// Same flow as UpgradeCPU, with GTX980 as the top graphics tier.
    /// </summary>
    public void UpgradeGRAPHIC()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Upgrade)
        {
            if (ComManager.computerGroup[ComNum].com_GRAPHIC != GameInformation.GRAPHIC.GTX980)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Upgrade);
                ComManager.computerGroup[ComNum].UpgradeGRAPHIC();
                UpdateUpgradeUi();
            }
            else
            {
                message.ShowInfoText("GRAPHIC이 최고 사양 입니다.");
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// Same flow as UpgradeCPU, with MB4096 as the top RAM tier.
    /// </summary>
    public void UpgradeRAM()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Upgrade)
        {
            if (ComManager.computerGroup[ComNum].com_RAM != GameInformation.RAM.MB4096)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_Upgrade);
                ComManager.computerGroup[ComNum].UpgradeRAM();
                UpdateUpgradeUi();
            }
            else
            {
                message.ShowInfoText("RAM이 최고 사양 입니다.");
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// Writes the title (computer number plus "spec upgrade") and one label per part from that
    /// part's enum value on computerGroup[ComNum]. A value outside the three listed tiers leaves
    /// that label's previous text in place.
    /// </summary>
    void UpdateUpgradeUi()
    {
        ComName_Text.text = "컴퓨터 " + ComNum + "번\n사양 업그레이드";
        if (ComManager.computerGroup[ComNum].com_CPU == GameInformation.CPU.I3_3000)
        {
            CPU_Text.text = "CPU : I3-3000";
        }
        else if (ComManager.computerGroup[ComNum].com_CPU == GameInformation.CPU.I5_3000)
        {
            CPU_Text.text = "CPU : I5-3000";
        }
        else if(ComManager.computerGroup[ComNum].com_CPU == GameInformation.CPU.I7_3000)
        {
            CPU_Text.text = "CPU : I7-3000";
        }

        if(ComManager.computerGroup[ComNum].com_RAM == GameInformation.RAM.MB1024)
        {
            RAM_Text.text = "RAM : 1024MB";
        }
        else if (ComManager.computerGroup[ComNum].com_RAM == GameInformation.RAM.MB2048)
        {
            RAM_Text.text = "RAM : 2048MB";
        }
        else if (ComManager.computerGroup[ComNum].com_RAM == GameInformation.RAM.MB4096)
        {
            RAM_Text.text = "RAM : 4096MB";
        }


        if (ComManager.computerGroup[ComNum].com_GRAPHIC == GameInformation.GRAPHIC.GTX750)
        {
            GRAPHIC_Text.text = "GRAPHIC : GTX750";
        }
        else if (ComManager.computerGroup[ComNum].com_GRAPHIC == GameInformation.GRAPHIC.GTX960)
        {
            GRAPHIC_Text.text = "GRAPHIC : GTX960";
        }
        else if (ComManager.computerGroup[ComNum].com_GRAPHIC == GameInformation.GRAPHIC.GTX980)
        {
            GRAPHIC_Text.text = "GRAPHIC : GTX980";
        }
    }
    //홍보 패널
    public void Promotion_Internet()
    {
        // Uses the same money check as the upgrades (strictly more than the cost). On success,
        // reputation rises by Promotion_Internet_Result and the cost is deducted; no UI is
        // refreshed afterwards.
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Promotion_Internet)
        {
            GameInformation.Reputation += GameInformation.Promotion_Internet_Result;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Promotion_Internet);
        }
        else
        {
            message.NotEnoughMoney();
        }
    }
    public void Promoion_Coupon()
    {
        // Same flow, with the coupon cost and Promotion_Coupon_Result.
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Promotion_Coupon)
        {
            GameInformation.Reputation += GameInformation.Promotion_Coupon_Result;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Promotion_Coupon);
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    //인테리어 패널
    public void BuyControlMachine()
    {
        // Shows the object in the scene, sets its GameInformation flag, pays Cost_Interier and
        // adds Interier_Reputation_Effect. The flag must be set before UpdateUI runs, since
        // UpdateUI reads it to swap the buy button for its label.
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Interier)
        {
            interier.ControlMachine.SetActive(true);
            GameInformation.isBuyControlMachine = true;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Interier);
            GameInformation.Reputation += GameInformation.Interier_Reputation_Effect;
            UpdateUI();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// BuyPlant1, BuyPlant2 and BuyPlant3 repeat BuyControlMachine's steps for their own object and
    /// flag.
    /// </summary>
    public void BuyPlant1()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Interier)
        {
            interier.Plant1.SetActive(true);
            GameInformation.isBuyPlant1 = true;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Interier);
            GameInformation.Reputation += GameInformation.Interier_Reputation_Effect;
            UpdateUI();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyPlant2()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Interier)
        {
            interier.Plant2.SetActive(true);
            GameInformation.isBuyPlant2 = true;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Interier);
            GameInformation.Reputation += GameInformation.Interier_Reputation_Effect;
            UpdateUI();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyPlant3()
    {
        if (GameInformation.isMoneyMinus == false && int.Parse(GameInformation.Money) > GameInformation.Cost_Interier)
        {
            interier.Plant3.SetActive(true);
            GameInformation.isBuyPlant3 = true;
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_Interier);
            GameInformation.Reputation += GameInformation.Interier_Reputation_Effect;
            UpdateUI();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }



    //패널 조종 메소드

    public void MoveRightComUpgradePanel()
    {
        // Steps forward and wraps: page 4 becomes 5, which resets to 0, and UpdateUI then shows
        // only the new page.
        ComputerUpgradePanelNum++;
        if(ComputerUpgradePanelNum == 5)
        {
            ComputerUpgradePanelNum = 0;
        }
        UpdateUI();
    }

    public void MoveLeftComUpgradePanel()
    {
        // Steps back and wraps: page 0 becomes -1, which resets to 4.
        ComputerUpgradePanelNum--;
        if (ComputerUpgradePanelNum == -1)
        {
            ComputerUpgradePanelNum = 4;
        }
        UpdateUI();
    }

    public void MoveRightPromotionPanel()
    {
        // Same wrap for the two promotion pages: going right, 1 becomes 2 and resets to 0; going
        // left, 0 becomes -1 and resets to 1.
        PromotionPanelNum++;
        if (PromotionPanelNum == 2)
        {
            PromotionPanelNum = 0;
        }
        UpdateUI();
    }

    public void MoveLeftPromotionPanel()
    {
        PromotionPanelNum--;
        if (PromotionPanelNum == -1)
        {
            PromotionPanelNum = 1;
        }
        UpdateUI();
    }

    public void MoveRightInterierPanel()
    {
        // Same wrap for the four interior pages: 3 goes to 0 to the right, and 0 goes to 3 to the
        // left.
        InterierPanleNum++;
        if (InterierPanleNum == 4)
        {
            InterierPanleNum = 0;
        }
        UpdateUI();
    }

    public void MoveLeftInterierPanel()
    {
        InterierPanleNum--;
        if (InterierPanleNum == -1)
        {
            InterierPanleNum = 3;
        }
        UpdateUI();
    }

    /// <summary>
    /// Opens the computer section only when isExpandComputerPart is set. Otherwise an info text
    /// says the part-upgrade feature is not expanded yet, and the current section stays open.
    /// </summary>
    public void OpenComUpgradePanel()
    {
        if (GameInformation.isExpandComputerPart)
        {
            ComputerUpgradePanel.SetActive(true);
            PromotionPanel.SetActive(false);
            InterierPanel.SetActive(false);
        }
        else
        {
            message.ShowInfoText("아직 컴퓨터 부품 업그레이드 기능이 확장되지 않았습니다.");
        }
    }

    /// <summary>
    /// Switches the visible section only; the pages inside it are not redrawn until UpdateUI runs.
    /// </summary>
    public void OpenPromotionPanel()
    {
        ComputerUpgradePanel.SetActive(false);
        PromotionPanel.SetActive(true);
        InterierPanel.SetActive(false);
    }

    public void OpenInterierPanel()
    {
        ComputerUpgradePanel.SetActive(false);
        PromotionPanel.SetActive(false);
        InterierPanel.SetActive(true);
    }

    /// <summary>
    /// Purchase flags only ever hide buy buttons and show labels, never the reverse. Only the first
    /// active section, checked in the order computer, promotion, interior, gets its pages updated.
    /// </summary>
    public void UpdateUI()
    {
        if (GameInformation.isBuyControlMachine)
        {
            ControlMahcine_Btn.gameObject.SetActive(false);
            ControlMahcine_Text.gameObject.SetActive(true);
        }
        if (GameInformation.isBuyPlant1)
        {
            Plant1_Btn.gameObject.SetActive(false);
            Plant1_Text.gameObject.SetActive(true);
        }
        if (GameInformation.isBuyPlant2)
        {
            Plant2_Btn.gameObject.SetActive(false);
            Plant2_Text.gameObject.SetActive(true);
        }
        if (GameInformation.isBuyPlant3)
        {
            Plant3_Btn.gameObject.SetActive(false);
            Plant3_Text.gameObject.SetActive(true);
        }

        if (ComputerUpgradePanel.activeSelf)
        {

            // Turns on the page matching the counter and turns off the rest; for example,
            // ComputerUpgradePanelNum 2 leaves only ComUpgradePanels[2] on.
            for (int i = 0; i < 5; i++)
            {
                if (ComputerUpgradePanelNum == i)
                {
                    ComUpgradePanels[i].SetActive(true);
                }
                else
                {
                    ComUpgradePanels[i].SetActive(false);
                }
            }
        }
        else if (PromotionPanel.activeSelf)
        {

            for (int i = 0; i < 2; i++)
            {
                if (PromotionPanelNum == i)
                {

                    PromotionPanles[i].SetActive(true);
                }
                else
                {
                    PromotionPanles[i].SetActive(false);
                }
            }
        }
        else if (InterierPanel.activeSelf)
        {

            for (int i = 0; i < 4; i++)
            {
                if (InterierPanleNum == i)
                {

                    InterierPanles[i].SetActive(true);
                }
                else
                {
                    InterierPanles[i].SetActive(false);
                }
            }
        }
    }
}
