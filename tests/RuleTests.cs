/*
 * Drives the game through the Game harness to check its rules: money arithmetic, refused
 * purchases, expansion order, part-timer hiring, upgrade caps, the clock's wage and midnight
 * rules, guest flow, panel paging, restart, and the save round trip. Most tests call Game.Start,
 * press named buttons with Game.Play, and read GameInformation statics or components found with
 * Game.Get. Game.Try is used where a button should be absent; it returns a report rather than
 * pressing anything. Game.Play also accepts "wait N" to advance time and "look" to get a screen
 * listing.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Splits the hour and minute into the tens and units digit fields the clock keeps. For
    /// example, 23:59 becomes back_hour 2, front_hour 3, back_minute 5, front_minute 9. It assumes
    /// values from 0 to 99.
    /// </summary>
    static void SetClock(int hour, int minute)
    {
        GameInformation.GameTime.back_hour = hour / 10;
        GameInformation.GameTime.front_hour = hour % 10;
        GameInformation.GameTime.back_minute = minute / 10;
        GameInformation.GameTime.front_minute = minute % 10;
    }

    [Fact]
    public void MoneyKeepsItsSignApartPadsToNineDigitsAndStopsPastThem()
    {
        GameInformation.Money = "000150000";
        GameInformation.isMoneyMinus = false;
        // Money stores the magnitude and isMoneyMinus stores the sign. 150000 - 200000 = -50000,
        // so the digits read 50000 and the flag turns on.
        GameInformation.AddOrMinusMoney(-200000);
        Assert.Equal("000050000", GameInformation.Money);
        Assert.True(GameInformation.isMoneyMinus);
        // -50000 + 60000 = 10000, which clears the sign flag and pads back to nine digits.
        GameInformation.AddOrMinusMoney(60000);
        Assert.Equal("000010000", GameInformation.Money);
        Assert.False(GameInformation.isMoneyMinus);
        // A ten-digit value is past the nine-digit range, so subtracting 5 leaves it unchanged.
        GameInformation.Money = "1000000000";
        GameInformation.AddOrMinusMoney(-5);
        Assert.Equal("1000000000", GameInformation.Money);
    }

    [Fact]
    public void ABuyNeedsMoreThanThePriceAndNoDebt()
    {
        GameInformation.Money = "000150000";
        GameInformation.isMoneyMinus = false;
        // The balance must be strictly greater than the price: 150000 does not cover 150000, but
        // it does cover 149999.
        Assert.False(GameInformation.isAbleMoney(150000));
        Assert.True(GameInformation.isAbleMoney(149999));
        GameInformation.isMoneyMinus = true;
        Assert.False(GameInformation.isAbleMoney(1));

        Game.Start();
        GameInformation.Money = "000000500";
        Game.Play("MainPanel.OpenPurchasePanel", "PurchasePanel.Buy1ColaProduct");
        // The cola stock stays at its starting count and Info shows the shortage message, so a
        // refused buy changes nothing.
        Assert.Equal(10, GameInformation.AmountOfCola);
        Assert.Equal("돈이 부족합니다.", Game.Info);
        GameInformation.Money = "000150000";
        // At 150000 the bulk-buy expansion is refused. Without that expansion, the next button in
        // the list is still pressed.
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandBuyManyProduct", "ExpandPanel.ExpandPartJobNum2");
        Assert.False(GameInformation.isExpandBuyManyProduct);
        GameInformation.Money = "000900000";
        // With the debt flag set, a large balance is still refused. The expansion, the promotion
        // and the speed upgrade all leave money and reputation unchanged.
        GameInformation.isMoneyMinus = true;
        Game.Play("ExpandPanel.ExpandBuyManyProduct", "MainPanel.OpenManagementPanel", "ManagementPanel.Promotion_Internet", "MainPanel.OpenPartJobPanel", "PartJobPanel.OpenUpgradePanel", "PartJobPanel.UpgradeSpeed");
        Assert.False(GameInformation.isExpandBuyManyProduct);
        Assert.Equal(50, GameInformation.Reputation);
        Assert.Equal("000900000", GameInformation.Money);
    }

    [Fact]
    public void PartTimerTiersAreBoughtInOrderAndEachCharges()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        // Tier 2 is refused before tier 1, and tier 4 is refused with a message naming tier 3.
        // Neither refusal charges anything.
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandPartJobNum2");
        Assert.Equal("알바 1명 고용 가능이 먼저 확장되어야 합니다.", Game.Info);
        Game.Play("ExpandPanel.ExpandPartJobNum4");
        Assert.Equal("알바 3명 고용 가능이 먼저 확장되어야 합니다.", Game.Info);
        Assert.Equal(1000000, Game.Money);
        // Tiers 1 and 2 together cost 250000, and tiers 3 and 4 cost 150000 each.
        Game.Play("ExpandPanel.ExpandPartJobNum1", "ExpandPanel.ExpandPartJobNum2");
        Assert.Equal(750000, Game.Money);
        Game.Play("ExpandPanel.ExpandPartJobNum3");
        Assert.Equal(600000, Game.Money);
        Game.Play("ExpandPanel.ExpandPartJobNum4");
        Assert.Equal(450000, Game.Money);
        Assert.True(GameInformation.isExpandPartJobNum4);
    }

    [Fact]
    public void NoMorePartTimersAreEmployedThanTheTiersAllow()
    {
        Game.Start();
        GameInformation.isExpandPartJobNum1 = true;
        GameInformation.isExpandPartJobNum2 = true;
        // With tiers 1 and 2, only two hires are allowed. Moving left from slot 0 wraps to slot 3,
        // then to slot 2, where the third hire is refused.
        Game.Play("MainPanel.OpenPartJobPanel", "PartJobPanel.EmployFunction", "PartJobPanel.MoveLeftPanel", "PartJobPanel.EmployFunction", "PartJobPanel.MoveLeftPanel", "PartJobPanel.EmployFunction");
        PartJob[] partJobs = Game.Get<PartJobController>().partjob;
        Assert.Equal("알바생 - 3", Game.Get<PartJobPanel>().AlbaName_Text.text);
        Assert.True(partJobs[0].isEmploy && partJobs[3].isEmploy);
        Assert.False(partJobs[2].isEmploy);
        Assert.Equal("아직 알바3명 고용 가능 기능이 확장되지 않았습니다.", Game.Info);
        // This is two employed part-timers at the base wage of 4000 each.
        Assert.Equal(8000, Game.Get<PartJobController>().GetPerCost());
        // Firing slot 3 frees a place, so the hire in slot 2 succeeds and that part-timer appears
        // after the wait.
        Game.Play("PartJobPanel.MoveRightPanel", "PartJobPanel.FireFunction", "PartJobPanel.MoveLeftPanel", "PartJobPanel.EmployFunction", "wait 1");
        Assert.True(partJobs[2].isEmploy && partJobs[2].gameObject.activeSelf);
        Assert.False(partJobs[3].gameObject.activeSelf);
    }

    [Fact]
    public void UpgradesStopAtTheirLastStep()
    {
        Game.Start();
        GameInformation.Money = "009000000";
        GameInformation.isExpandComputerPart = true;
        // After these presses the wage reads 2000. The upgrade button is hidden and the max text
        // is shown instead.
        Game.Play("MainPanel.OpenPartJobPanel", "PartJobPanel.OpenUpgradePanel", "PartJobPanel.UpgradePerCost", "PartJobPanel.UpgradePerCost", "PartJobPanel.UpgradePerCost");
        PartJobPanel panel = Game.Get<PartJobPanel>();
        Assert.Equal(2000, Game.Get<PartJobController>().partjob[0].PerCost);
        Assert.False(panel.PerCostUpgrade_Btn.gameObject.activeSelf);
        Assert.True(panel.MaxUpgrade_PerCost_Text.gameObject.activeSelf);
        int before = Game.Money;
        // Game.Try reports the hidden button instead of pressing it, so the money recorded just
        // before must not change.
        Assert.Contains("? PartJobPanel.UpgradePerCost is not on the screen", Game.Try("PartJobPanel.UpgradePerCost"));
        // The three RAM presses bring computer 20 to MB4096, and the last press reports top spec.
        // Together they cost 100000 in total.
        Game.Play("MainPanel.OpenManagementPanel", "ManagementPanel.OpenComUpgradePanel", "ManagementPanel.OpenCom20UpgradePanel", "ManagementPanel.UpgradeRAM", "ManagementPanel.UpgradeRAM", "ManagementPanel.UpgradeRAM");
        Assert.Equal(GameInformation.RAM.MB4096, Game.Get<ComputerManager>().computerGroup[20].com_RAM);
        Assert.Equal("RAM이 최고 사양 입니다.", Game.Info);
        Assert.Equal(before - 100000, Game.Money);
    }

    [Fact]
    public void WagesAreChargedEveryThirdHourAndTheDayEndsAtMidnightWithASave()
    {
        Game.Start();
        GameInformation.isExpandPartJobNum1 = true;
        Game.Play("MainPanel.OpenPartJobPanel", "PartJobPanel.EmployFunction");
        // Wages are charged when the clock turns to an hour divisible by 3. At 3:00, one
        // part-timer costs 4000, so 150000 becomes 146000.
        SetClock(2, 59);
        Game.Play("wait 0.5");
        Assert.Equal(146000, Game.Money);
        // The turn to hour 20 is not divisible by 3, so no wage is charged.
        SetClock(19, 59);
        Game.Play("wait 0.5");
        Assert.Equal(146000, Game.Money);
        GameInformation.isAbleViewVideoAd = false;
        // At midnight the wage is charged again, the day advances to 1, the hour returns to 0, and
        // video ads become available again.
        SetClock(23, 59);
        Game.Play("wait 0.5");
        Assert.Equal(142000, Game.Money);
        Assert.Equal(1, GameInformation.Day);
        Assert.Equal(0, GameInformation.GameTime.back_hour + GameInformation.GameTime.front_hour);
        Assert.True(GameInformation.isAbleViewVideoAd);
        string save = File.ReadAllText(Path.Combine(Game.Folder, "playerInfo.dat"));
        // The save holds hour 24 and day 0. This means the file is written at the moment the clock
        // reads 24, before the day rolls over.
        Assert.Contains("\"GAME_TIME_BACK_HOUR\":2,\"GAME_TIME_FRONT_HOUR\":4", save);
        Assert.Contains("\"DAY\":0", save);
    }

    [Fact]
    public void GuestsComeOnlyWhileAComputerIsFreeAndOtherwiseLeave()
    {
        Game.Start();
        GameInformation.Reputation = 1000;
        GuestCreate create = Game.Get<GuestCreate>();
        // Guests are admitted only while a computer is free. Marking every computer as in use
        // blocks admission.
        Assert.True(create.isCreateGuest());
        foreach (Computer computer in Game.Get<ComputerManager>().computerGroup)
            computer.SetUsing();
        Assert.False(create.isCreateGuest());
        // A guest forced in with no free computer is put into the DELETE state. Its object is
        // later destroyed, so Unity's overloaded == reports it as null.
        create.CreateGuest();
        Game.Play("wait 1");
        Guest guest = Game.Get<Guest>();
        Assert.Equal(Guest.GuestState.DELETE, guest.Guest_State);
        Game.Play("wait 2");
        Assert.True(guest == null);
    }

    [Fact]
    public void AGuestWhoComesLateStaysPastMidnight()
    {
        Game.Start();
        // A guest who arrives at 23:00 gets an end day of 1 and an end time starting with 0, so
        // the stay crosses midnight.
        SetClock(23, 0);
        Game.Get<GuestCreate>().CreateGuest();
        Game.Play("wait 0.1");
        Guest guest = Game.Get<Guest>();
        Assert.Equal(1, guest.GetEndDay());
        Assert.StartsWith("0", guest.GetEndTime());
        Game.Play("wait 29");
        Assert.Equal(Guest.GuestState.GAME, guest.Guest_State);
        // Game.WaitFor waits up to 200 for the guest to leave; by then the day counter has already
        // advanced.
        Assert.True(Game.WaitFor(() => guest.Guest_State != Guest.GuestState.GAME, 200));
        Assert.Equal(1, GameInformation.Day);
    }

    [Fact]
    public void PanelsPageRoundBothWays()
    {
        Game.Start();
        // Paging wraps at both ends. Left from the first computer page lands on page 3, left from
        // the first expand page lands on page 1, and the help pages go left then right back to
        // page 0.
        Game.Play("MainPanel.OpenPurchasePanel", "PurchasePanel.OpenBuyComputerPanel", "PurchasePanel.MoveLeftComputerPanel", "PurchasePanel.OpenBuyGamePanel", "PurchasePanel.MoveRightGamePanel", "MainPanel.OpenExpandPanel", "ExpandPanel.MoveExpandLeftPanel", "HelperWindow.MoveLeftHelpPanel", "HelperWindow.MoveRightHelpPanel");
        PurchasePanel purchase = Game.Get<PurchasePanel>();
        Assert.True(purchase.BuyCompuerPanels[3].activeSelf && !purchase.BuyCompuerPanels[0].activeSelf);
        Assert.True(purchase.BuyGamePanels[1].activeSelf && !purchase.BuyGamePanels[0].activeSelf);
        Assert.True(Game.Get<ExpandPanel>().BuyExpandPanels[1].activeSelf);
        Assert.True(Game.Get<HelperWindow>().HelpPanles[0].activeSelf);
        // The computer panel is reopened on page 3, and one step right wraps to page 0. The
        // interior panel goes left from page 0 to page 3.
        Game.Play("PurchasePanel.OpenBuyComputerPanel", "PurchasePanel.MoveRightComputerPanel", "MainPanel.OpenManagementPanel", "ManagementPanel.OpenInterierPanel", "ManagementPanel.MoveLeftInterierPanel");
        Assert.True(purchase.BuyCompuerPanels[0].activeSelf);
        Assert.True(Game.Get<ManagementPanel>().InterierPanles[3].activeSelf);
    }

    [Fact]
    public void ARestartDeletesTheSaveButKeepsABoughtCameraExpansion()
    {
        Game.Start();
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.QuitGame");
        Game.Start(goOn: true);
        // Confirming a restart requests a quit and deletes playerInfo.dat.
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.OpenReStart", "MainMenu.OKReStart");
        Assert.True(EngineLoop.QuitRequested);
        Assert.False(File.Exists(Path.Combine(Game.Folder, "playerInfo.dat")));

        // TempIndex is kept across a restart, while money and stock go back to their new-game
        // values.
        GameInformation.TempIndex = 487559;
        GameInformation.AmountOfCola = 30;
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.QuitGame");
        Game.Start(goOn: true);
        Assert.Equal(30, GameInformation.AmountOfCola);
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.OpenReStart", "MainMenu.OKReStart");
        Game.Start(goOn: true);
        Assert.Equal(487559, GameInformation.TempIndex);
        Assert.Equal("000500000", GameInformation.Money);
        Assert.Equal(0, GameInformation.AmountOfCola);
    }

    [Fact]
    public void ALoadedUpgradeStepGivesWhatTheUpgradeGave()
    {
        Game.Start();
        GameInformation.Money = "009000000";
        GameInformation.isExpandPartJobNum1 = true;
        GameInformation.isExpandPartJobNum2 = true;
        GameInformation.isExpandUpgradeCEO = true;
        // The per-cost upgrade and both speed upgrades go to slot 0 only, while the newly hired
        // slot 1 keeps the base wage. The three CEO upgrades follow.
        Game.Play("MainPanel.OpenPartJobPanel", "PartJobPanel.EmployFunction", "PartJobPanel.OpenUpgradePanel", "PartJobPanel.UpgradePerCost", "PartJobPanel.UpgradeSpeed", "PartJobPanel.UpgradeSpeed", "PartJobPanel.MoveRightPanel", "PartJobPanel.EmployFunction", "MainPanel.OpenHeroUpgradePanel", "HeroUpgradePanel.UpgradeCEO", "HeroUpgradePanel.UpgradeCEO", "HeroUpgradePanel.UpgradeCEO");
        float[] speeds = System.Array.ConvertAll(Game.All<People>().ToArray(), p => p.GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
        int[] wages = System.Array.ConvertAll(Game.Get<PartJobController>().partjob, p => p.PerCost);
        Assert.Equal(new[] { 5.6f, 5.2f, 3.5f, 3.5f, 3.5f }, speeds);
        Assert.Equal(new[] { 3000, 4000, 4000, 4000 }, wages);
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.QuitGame");
        Game.Start(goOn: true);
        // After a quit and reload, every agent speed and every wage matches what the upgrades set:
        // 3000 plus 4000 gives a total wage of 7000 for the two employees.
        Assert.Equal(speeds, System.Array.ConvertAll(Game.All<People>().ToArray(), p => p.GetComponent<UnityEngine.AI.NavMeshAgent>().speed));
        Assert.Equal(wages, System.Array.ConvertAll(Game.Get<PartJobController>().partjob, p => p.PerCost));
        Assert.Equal(7000, Game.Get<PartJobController>().GetPerCost());
    }

    [Fact]
    public void OutOfStockTheCeoSaysSoAndDropsTheOrderWithoutChangingReputation()
    {
        Game.Start();
        WaitingListController waiting = Game.Get<WaitingListController>();
        // Waits up to 900 for the first noodle order so that a computer with a pending order
        // exists.
        Assert.True(Game.WaitFor(() => waiting.NoodleWaitingList.Count > 0, 900));
        Computer computer = waiting.NoodleWaitingList[0].MyComputer;
        GameInformation.AmountOfNoodle = 0;
        Game.Play("MainPanel.OpenCeoActionGroup", "Hero.Hero_GiveNoodle", "wait 5");
        // No "(평판 ...)" after it: a staff remark changes no reputation.
        Assert.Contains(Game.Get<Opinion>().Opinion_Text, t => t.text.EndsWith(" - 사장 : 라면이 부족하네?"));
        // With no stock the order is dropped: the mark is cleared and the stock stays at 0.
        Assert.False(computer.Noodle_Mark.activeSelf);
        Assert.Equal(0, GameInformation.AmountOfNoodle);
    }

    [Fact]
    public void ABoughtComputersButtonIsGoneSoASecondPressChargesNothing()
    {
        Game.Start();
        GameInformation.Money = "005000000";
        // BuyComputer6 appears only on the computer page, so the first try reports it as off
        // screen.
        Assert.Contains("? PurchasePanel.BuyComputer6 is not on the screen", Game.Try("MainPanel.OpenPurchasePanel", "PurchasePanel.BuyComputer6"));
        Game.Play("PurchasePanel.OpenBuyComputerPanel", "PurchasePanel.BuyComputer6");
        Assert.Contains("? PurchasePanel.BuyComputer6 is not on the screen", Game.Try("PurchasePanel.BuyComputer6"));
        // The purchase costs 300000 once. Afterwards its button is gone, so a second press charges
        // nothing.
        Assert.Equal(4700000, Game.Money);
        string screen = Game.Play("look");
        Assert.Contains("PurchasePanel shows BuyComputerPanel, BuyComputer7,", screen);
        Assert.Contains("BuyComputer20, Texts0, BuyCompuerPanels0", screen);
        // The listing now shows BuyComputer7 as the next button, and the room includes computer 6.
        Assert.Contains("room: computers 0 1 2 3 4 5 6", screen);
    }

    [Fact]
    public void TheCeoSentBackFromTheCounterFreesItForHisNextTurn()
    {
        Game.Start();
        Hero hero = Game.Get<Hero>();
        // The CEO is sent to the counter, recalled to idle, then sent again. He must be
        // calculating after the second order.
        Game.Play("MainPanel.OpenCeoActionGroup", "Hero.Hero_Calculate", "wait 5", "Hero.Hero_IDlE", "wait 5", "Hero.Hero_Calculate", "wait 10");
        Assert.Equal(Hero.HeroState.CALCULATING, hero.Hero_State);
        int before = Game.Money;
        // Over a long wait, the CEO at the counter brings in money, so the balance rises.
        Game.Play("wait 600");
        Assert.True(Game.Money > before);
    }
}
