/*
 * Runs the shop UI, which has three tabs: stock, extra PC seats and games. Each purchase parses
 * GameInformation.Money from its string and requires the balance to stay above zero after the
 * cost. It then deducts the cost through AddOrMinusMoney, updates what the player owns and
 * refreshes that tab. The computer and game tabs page through sub-panels with indices that wrap
 * around, and their refresh methods swap an item's buy button for a text once it is owned.
 */
using UnityEngine;
using UnityEngine.UI;
using GAME = GameInformation.GameType;

public class PurchasePanel : MYGUI
{

    /// <summary>
    /// One button per buyable seat from 6 to 20, indexed by seat number minus 6. The matching Texts
    /// entry replaces the button once that seat is bought.
    /// </summary>
    public Button[] Btns = new Button[15];
    public Text[] Texts = new Text[15];

    public Text NoodleProductQuantity_Text;
    public Text ColaProductQuantity_Text;
    public Text FantaProductQuantity_Text;
    public Text SidaProductQuantity_Text;

    /// <summary>
    /// Index of the visible computer sub-panel; the move methods keep it between 0 and 3.
    /// </summary>
    public int PanelNum = 0;
    public GameObject[] BuyCompuerPanels = new GameObject[4];
    public ComputerManager computerManager;

    /// <summary>
    /// Index of the visible game sub-panel; the move methods keep it between 0 and 4.
    /// </summary>
    public int GamePanelNum = 0;
    public GameSelectHelper GameHelper;
    /// <summary>
    /// Slots 0 to 3 belong to LOL, FIFA, OverWatch and Universal, in the order GamePanelUiUpdate
    /// uses.
    /// </summary>
    public Button[] GameBtns = new Button[4];
    public Text[] GameTexts = new Text[4];
    public GameObject[] BuyGamePanels = new GameObject[5];

    public GameObject BuyProductPanel;
    public GameObject BuyComputerPanel;
    public GameObject BuyGamePanel;

    public InfoMessage message;

    /// <summary>
    /// Copies the four stock counters into their labels. Each stock purchase calls it right after
    /// changing a count.
    /// </summary>
    public void BuyProductPanelUiUpdate()
    {
        NoodleProductQuantity_Text.text = GameInformation.AmountOfNoodle.ToString();
        ColaProductQuantity_Text.text = GameInformation.AmountOfCola.ToString();
        FantaProductQuantity_Text.text = GameInformation.AmountOfFanta.ToString();
        SidaProductQuantity_Text.text = GameInformation.AmountOfSida.ToString();

    }

    /// <summary>
    /// The check fails when money is flagged negative or the purchase would leave 0 or less.
    /// Example: Money "100" and a cost of 100 leave 0, which is not above 0, so NotEnoughMoney is
    /// shown.
    /// </summary>
    public void Buy1NoodleProduct()
    {
        // int.Parse throws if Money is not a plain integer string.
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyNoodle > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyNoodle);
            GameInformation.AmountOfNoodle++;
            BuyProductPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Money is checked before the bulk-buy flag, so a player who is short of money sees
    /// NotEnoughMoney even while bulk buying is still locked.
    /// </summary>
    public void Buy10NoodleProduct()
    {
        // Needs ten times the unit cost. Example: a unit cost of 50 needs Money above 500, and 500
        // exactly is refused.
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyNoodle * 10 > 0)
        {
            if (GameInformation.isExpandBuyManyProduct == true)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyNoodle * 10);
                GameInformation.AmountOfNoodle += 10;
                BuyProductPanelUiUpdate();
            }
            else
            {
                message.NotExpand();
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same single-item rule as Buy1NoodleProduct, applied to cola stock.
    /// </summary>
    public void Buy1ColaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyCola > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyCola);
            GameInformation.AmountOfCola++;
            BuyProductPanelUiUpdate();

        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Buys ten colas, checking money first and then isExpandBuyManyProduct, as the noodle bulk buy
    /// does.
    /// </summary>
    public void Buy10ColaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyCola * 10 > 0)
        {
            if (GameInformation.isExpandBuyManyProduct == true)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyCola * 10);
                GameInformation.AmountOfCola += 10;
                BuyProductPanelUiUpdate();
            }
            else
            {
                message.NotExpand();
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same single-item rule, applied to fanta stock.
    /// </summary>
    public void Buy1fantaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyFanta > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyFanta);
            GameInformation.AmountOfFanta++;
            BuyProductPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Ten-fanta bulk buy, checking money first and the expansion flag second.
    /// </summary>
    public void Buy10fantaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyFanta * 10 > 0)
        {
            if (GameInformation.isExpandBuyManyProduct == true)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyFanta * 10);
                GameInformation.AmountOfFanta += 10;
                BuyProductPanelUiUpdate();
            }
            else
            {
                message.NotExpand();
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same single-item rule, applied to sida stock.
    /// </summary>
    public void Buy1SidaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuySida > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuySida);
            GameInformation.AmountOfSida++;
            BuyProductPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Ten-sida bulk buy, checking money first and the expansion flag second.
    /// </summary>
    public void Buy10SidaProduct()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuySida * 10 > 0)
        {
            if (GameInformation.isExpandBuyManyProduct == true)
            {
                GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuySida * 10);
                GameInformation.AmountOfSida += 10;
                BuyProductPanelUiUpdate();
            }
            else
            {
                message.NotExpand();
            }
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Each BuyComputerN pays Cost_BuyComputer and unlocks seat N. These methods cover only seats 6
    /// to 20, the same range BuyComputerPanelUiUpdate shows buttons for.
    /// </summary>
    public void BuyComputer6()
    {
        // Buying a seat again is stopped only by the UI, since the refresh hides the button of an
        // owned seat; this method does not read isExpand.
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            // BuyComputer sets isExpand, and the refresh that follows reads it to swap this seat's
            // button for its text.
            computerManager.BuyComputer(6);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same as BuyComputer6, but for seat 7.
    /// </summary>
    public void BuyComputer7()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(7);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer8()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(8);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer9()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(9);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Seat 10 sits on index 4 of Btns and Texts.
    /// </summary>
    public void BuyComputer10()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(10);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer11()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(11);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer12()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(12);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer13()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(13);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer14()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(14);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Seat 15 sits on index 9 of Btns and Texts.
    /// </summary>
    public void BuyComputer15()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(15);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer16()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(16);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer17()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(17);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer18()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(18);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    public void BuyComputer19()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(19);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Seat 20 is the last index of computerGroup that the refresh reads, and sits on index 14 of
    /// Btns and Texts.
    /// </summary>
    public void BuyComputer20()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyComputer > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyComputer);
            computerManager.BuyComputer(20);
            BuyComputerPanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Wraps from 3 to 0, so the four sub-panels form a loop.
    /// </summary>
    public void MoveRightComputerPanel()
    {
        PanelNum++;

        if (PanelNum == 4)
        {
            PanelNum = 0;
        }

        BuyComputerPanelUiUpdate();
    }

    /// <summary>
    /// Wraps from -1 to 3, so moving left from the first sub-panel shows the last one.
    /// </summary>
    public void MoveLeftComputerPanel()
    {
        PanelNum--;

        if (PanelNum == -1)
        {
            PanelNum = 3;
        }

        BuyComputerPanelUiUpdate();
    }

    /// <summary>
    /// Shows only the sub-panel at PanelNum, then shows either the owned text or the buy button for
    /// each seat from 6 to 20. Example: if seat 9 is owned, Texts[3] is shown and Btns[3] is
    /// hidden.
    /// </summary>
    public void BuyComputerPanelUiUpdate()
    {
        for (int i = 0; i < 4; i++)
        {
            if (PanelNum == i)
            {
                BuyCompuerPanels[i].SetActive(true);
            }
            else
            {
                BuyCompuerPanels[i].SetActive(false);
            }
        }

        // Reads computerGroup up to index 20 and Btns and Texts up to index 14, so those arrays
        // need at least 21 and 15 entries.
        for (int i = 6; i < 21; i++)
        {
            if (computerManager.computerGroup[i].isExpand == true)
            {
                Texts[i - 6].gameObject.SetActive(true);
                Btns[i - 6].gameObject.SetActive(false);
            }
            else
            {
                Texts[i - 6].gameObject.SetActive(false);
                Btns[i - 6].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets the stored ownership flag and adds LOL to GameHelper's games before refreshing the game
    /// tab.
    /// </summary>
    public void BuyLolGame()
    {
        // The game purchases use the same money rule as stock, with Cost_BuyGame as the price.
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyGame > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyGame);
            GameInformation.isBuyGameLOL = true;
            GameHelper.AddGame(GAME.LOL);

            GamePanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same flow as BuyLolGame, for FIFA.
    /// </summary>
    public void BuyFIFAGame()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyGame > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyGame);
            GameInformation.isBuyGameFIFA = true;
            GameHelper.AddGame(GAME.FIFA);

            GamePanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same flow as BuyLolGame, for the game stored under the OVERWICH value.
    /// </summary>
    public void BuyOverWatchGame()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyGame > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyGame);
            GameInformation.isBuyGameOverWich = true;
            GameHelper.AddGame(GAME.OVERWICH);

            GamePanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Same flow as BuyLolGame, for UNIVERSAL.
    /// </summary>
    public void BuyUniversalGame()
    {
        if (!GameInformation.isMoneyMinus && int.Parse(GameInformation.Money) - GameInformation.Cost_BuyGame > 0)
        {
            GameInformation.AddOrMinusMoney(-GameInformation.Cost_BuyGame);
            GameInformation.isBuyGameUniversal = true;
            GameHelper.AddGame(GAME.UNIVERSAL);

            GamePanelUiUpdate();
        }
        else
        {
            message.NotEnoughMoney();
        }
    }

    /// <summary>
    /// Wraps from 4 to 0 across the five game sub-panels.
    /// </summary>
    public void MoveRightGamePanel()
    {
        GamePanelNum++;

        if (GamePanelNum == 5)
        {
            GamePanelNum = 0;
        }

        GamePanelUiUpdate();
    }

    /// <summary>
    /// Wraps from -1 to 4, so moving left from the first game sub-panel shows the last one.
    /// </summary>
    public void MoveLeftGamePanel()
    {
        GamePanelNum--;

        if (GamePanelNum == -1)
        {
            GamePanelNum = 4;
        }

        GamePanelUiUpdate();
    }

    /// <summary>
    /// Shows only the sub-panel at GamePanelNum, then hides the button and shows the text for each
    /// owned game.
    /// </summary>
    public void GamePanelUiUpdate()
    {
        for (int i = 0; i < 5; i++)
        {
            if (GamePanelNum == i)
            {
                BuyGamePanels[i].SetActive(true);
            }
            else
            {
                BuyGamePanels[i].SetActive(false);
            }
        }

        // Each branch only switches a button off; an unowned game's button and text keep whatever
        // state they already had.
        if (GameInformation.isBuyGameLOL == true)
        {
            GameBtns[0].gameObject.SetActive(false);
            GameTexts[0].gameObject.SetActive(true);
        }

        if (GameInformation.isBuyGameFIFA == true)
        {
            GameBtns[1].gameObject.SetActive(false);
            GameTexts[1].gameObject.SetActive(true);
        }

        if (GameInformation.isBuyGameOverWich == true)
        {
            GameBtns[2].gameObject.SetActive(false);
            GameTexts[2].gameObject.SetActive(true);
        }

        if (GameInformation.isBuyGameUniversal == true)
        {
            GameBtns[3].gameObject.SetActive(false);
            GameTexts[3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each Open method shows one tab and hides the other two; none of them refreshes that tab's
    /// contents.
    /// </summary>
    public void OpenBuyProductPanel()
    {
        BuyProductPanel.SetActive(true);
        BuyComputerPanel.SetActive(false);
        BuyGamePanel.SetActive(false);

    }

    public void OpenBuyComputerPanel()
    {
        BuyProductPanel.SetActive(false);
        BuyComputerPanel.SetActive(true);
        BuyGamePanel.SetActive(false);
    }

    public void OpenBuyGamePanel()
    {
        BuyProductPanel.SetActive(false);
        BuyComputerPanel.SetActive(false);
        BuyGamePanel.SetActive(true);
    }
}
