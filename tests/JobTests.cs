/*
 * Plays each of the game's jobs from a fresh start and checks the outcome. Every test begins with
 * Game.Start, which restores GameInformation's statics, seeds the random generator with 1, builds
 * the scene in a new save folder and runs one frame. Commands then go through Game.Play, one line
 * each: a panel method, a wait in game seconds, a key, or look, which prints the screen. Results
 * are read from GameInformation, from components found in the scene and from the printed text.
 * Where a test needs funds or an expansion, it sets GameInformation.Money or a flag directly
 * instead of buying it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the start's scene.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartingAGameReadiesTheRoomAndOpensHelpOnDayZero()
    {
        Game.Start();
        Assert.Equal(1, Game.Get<GameSelectHelper>().GetGameQuantity());
        Assert.Equal(50, GameInformation.Reputation);
        Assert.Equal("000150000", GameInformation.Money);
        Assert.True(Game.Get<MyGameManager>().HelpWindow.activeSelf);
        // The stub's screen is 1280 wide, so the expected size is (int)(1280 * 0.05f), which is
        // 64.
        Assert.Equal((int)(Screen.width * 0.05f), Game.Get<MainGuiUpdate>().Time_Text.fontSize);
        // Each part-timer starts at 4000; the part-timer test later brings this down to 3000.
        Assert.All(Game.All<PartJob>(), p => Assert.Equal(4000, p.PerCost));
    }

    [Fact]
    public void TheClockRunsAMinuteEachHalfSecondAndTheCounterRollsToTheMoney()
    {
        Game.Start();
        string screen = Game.Play("wait 30", "look");
        // At one game minute per half second, 30 seconds make 60 minutes, shown as 01 : 00, still
        // on day 0.
        Assert.Contains("time 01 : 00 | Day 0", screen);
        Assert.Contains("money 000150000 (green)", screen);
        // Escape opens the main menu, which look then lists by name.
        Assert.Contains("MainMenu", Game.Play("key Escape", "look"));
    }

    [Fact]
    public void GuestsPlayAtAFreeComputerAndPayTheirHoursAtTheCounter()
    {
        Game.Start();
        // 300 seconds are 10 game hours; the Find below relies on at least one guest playing by
        // then.
        Game.Play("wait 300");
        Guest guest = Game.All<Guest>().Find(g => g.Guest_State == Guest.GuestState.GAME);
        Assert.True(guest.MyComputer.IsUsing);
        Assert.True(guest.MyComputer.ComputerScreen.gameObject.activeSelf);
        Assert.Equal(GameInformation.GameType.STAR, guest.MyComputer.MyGame);
        // The screen lists a busy computer by its number, a star, then its game's sprite.
        Assert.Contains(" " + guest.MyComputer.PCNum + "*[GAME_STAR_SPRITE", Game.Play("look"));
        int before = Game.Money;
        Game.Play("MainPanel.OpenCeoActionGroup", "Hero.Hero_Calculate", "wait 600");
        // The guest's object was destroyed when he left, so the reference compares equal to null
        // through Object's == operator.
        Assert.True(guest == null);
        Assert.True(Game.Money > before);
        // Guests pay whole hours only, so the gain is a multiple of the hourly cost.
        Assert.Equal(0, (Game.Money - before) % GameInformation.PerHour_GameCost);
        // A game's screen shows each of its sprites, the last one too.
        GameSpriteGroup sprites = Game.Get<GameSpriteGroup>();
        System.Collections.Generic.HashSet<Sprite> shown = new System.Collections.Generic.HashSet<Sprite>();
        // The seed is fixed, so the 50 draws are the same on each run, and they must include every
        // sprite of the array, the last one too.
        for (int i = 0; i < 50; i++)
            shown.Add(sprites.GetRandomSprite(GameInformation.GameType.UNIVERSAL));
        Assert.Equal(sprites.GAME_UNIVERSAL_SPRITE.Length, shown.Count);
    }

    [Fact]
    public void TheCeoServesNoodlesFromStockAndIsPaid()
    {
        Game.Start();
        WaitingListController waiting = Game.Get<WaitingListController>();
        // Waits one second at a time, for at most 900 seconds, until a noodle order is queued.
        Assert.True(Game.WaitFor(() => waiting.NoodleWaitingList.Count > 0, 900));
        int before = Game.Money;
        Game.Play("MainPanel.OpenCeoActionGroup", "Hero.Hero_GiveNoodle", "wait 20");
        // The gain counts the servings: for instance, a gain of 7000 gives 2, which must equal 2 *
        // 3500 exactly and leave 10 - 2 = 8 of the starting 10 noodles.
        int served = (Game.Money - before) / GameInformation.Sale_NoodleCost;
        Assert.True(served > 0);
        Assert.Equal(before + served * 3500, Game.Money);
        Assert.Equal(10 - served, GameInformation.AmountOfNoodle);
        Game.Play("Hero.Hero_IDlE", "wait 10");
        Hero hero = Game.Get<Hero>();
        Assert.Equal(Hero.HeroState.IDLE, hero.Hero_State);
        // Once at rest, the hero must stand within 3 units of his waiting spot.
        Assert.True(Vector3.Distance(hero.transform.position, Game.Get<LocationGroup>().HeroWaiting.position) <= 3);

        // A guest who leaves while his order is on its way: the order goes back to stock.
        int Stock() => GameInformation.AmountOfNoodle + GameInformation.AmountOfCola + GameInformation.AmountOfFanta + GameInformation.AmountOfSida;
        foreach (string order in new[] { "Noodle", "Beverage" })
        {
            Assert.True(Game.WaitFor(() => (order == "Noodle" ? waiting.NoodleWaitingList : waiting.BeverageWaitingList).Count > 0, 900));
            int stock = Stock();
            Game.Play("Hero.Hero_Give" + order);
            // Steps of 0.1 seconds catch the delivery state, DELIVERY_NOODLE or DELIVERY_BEVERAGE,
            // soon after it begins.
            Assert.True(Game.WaitFor(() => hero.Hero_State.ToString() == "DELIVERY_" + order.ToUpper(), 30, 0.1f));
            // Destroy takes effect at once in this engine, so one second later the hero must be
            // idle and the stock back at its count from before the order.
            Object.Destroy(hero.TarGetGuest.gameObject);
            Game.Play("wait 1");
            Assert.Equal(Hero.HeroState.IDLE, hero.Hero_State);
            Assert.Equal(stock, Stock());
        }
    }

    [Fact]
    public void PartTimersAreEmployedAsTiersAllowUpgradedAndFired()
    {
        Game.Start();
        // The flag is set directly instead of being bought; even so, the second part-timer, on the
        // right-hand panel, is refused.
        GameInformation.isExpandPartJobNum1 = true;
        Game.Play("MainPanel.OpenPartJobPanel", "PartJobPanel.EmployFunction", "PartJobPanel.MoveRightPanel", "PartJobPanel.EmployFunction");
        PartJob[] partJobs = Game.Get<PartJobController>().partjob;
        Assert.True(partJobs[0].isEmploy && partJobs[0].gameObject.activeSelf);
        Assert.False(partJobs[1].isEmploy);
        Assert.Equal("아직 알바2명 고용 가능 기능이 확장되지 않았습니다.", Game.Info);
        Game.Play("PartJobPanel.MoveLeftPanel", "PartJobPanel.OpenUpgradePanel", "PartJobPanel.UpgradePerCost", "PartJobPanel.UpgradeSpeed");
        // One upgrade of each kind lowers the cost from 4000 to 3000 and raises the speed to 4.8.
        Assert.Equal(3000, Game.Get<PartJobController>().GetPerCost());
        Assert.Equal(4.8f, partJobs[0].GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
        Assert.Equal("3시간 당 : 3000원", Game.Get<PartJobPanel>().UpgradeState_PerCost_Text.text);
        // From 150000, employing and the two upgrades cost 100000 together.
        Assert.Equal(50000, Game.Money);
        // 600 seconds, 20 game hours at the clock's rate, give the part-timer time to earn.
        Game.Play("wait 600");
        Assert.True(Game.Money > 50000);
        Game.Play("PartJobPanel.FireFunction", "wait 1");
        Assert.False(partJobs[0].gameObject.activeSelf);
        Assert.Equal(0, Game.Get<PartJobController>().GetPerCost());
        // Employed again, the same part-timer works again.
        int before = Game.Money;
        Game.Play("PartJobPanel.EmployFunction", "wait 600");
        Assert.True(Game.Money > before);
        // A guest who leaves while the noodles are on their way: they go back to stock.
        GameInformation.AmountOfNoodle = 50;
        Assert.True(Game.WaitFor(() => partJobs[0].PartJob_State == PartJob.PartJobState.DELIVERY_NOODLE, 900, 0.1f));
        Object.Destroy(partJobs[0].TarGetGuest.gameObject);
        Game.Play("wait 0.5");
        Assert.Equal(PartJob.PartJobState.IDLE, partJobs[0].PartJob_State);
        Assert.Equal(50, GameInformation.AmountOfNoodle);
    }

    [Fact]
    public void PurchasesBuyStockComputersAndGames()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        Game.Play("MainPanel.OpenPurchasePanel", "PurchasePanel.Buy1ColaProduct", "PurchasePanel.Buy1fantaProduct", "PurchasePanel.Buy1SidaProduct", "PurchasePanel.Buy10NoodleProduct");
        // Each of the three single drinks ends at 11; the ten-noodle pack is refused before its
        // expansion is bought, so noodles stay at 10.
        Assert.Equal(new[] { 11, 11, 11, 10 }, new[] { GameInformation.AmountOfCola, GameInformation.AmountOfFanta, GameInformation.AmountOfSida, GameInformation.AmountOfNoodle });
        Assert.Equal("아직 기능이 확장 되지 않았습니다.", Game.Info);
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandBuyManyProduct", "PurchasePanel.Buy10NoodleProduct", "PurchasePanel.OpenBuyComputerPanel", "PurchasePanel.BuyComputer6", "PurchasePanel.OpenBuyGamePanel", "PurchasePanel.BuyLolGame");
        PurchasePanel purchase = Game.Get<PurchasePanel>();
        // After the expansion the pack goes through, and 10 noodles become 20.
        Assert.Equal("20", purchase.NoodleProductQuantity_Text.text);
        Assert.True(Game.Get<ComputerManager>().computerGroup[6].gameObject.activeSelf);
        Assert.True(purchase.Texts[0].gameObject.activeSelf);
        Assert.Equal(2, Game.Get<GameSelectHelper>().GetGameQuantity());
        Assert.True(purchase.GameTexts[0].gameObject.activeSelf && purchase.BuyGamePanel.activeSelf && !purchase.BuyProductPanel.activeSelf);
        // The terms follow the purchases in order and leave 238500.
        Assert.Equal(1000000 - 1500 - 150000 - 10000 - 300000 - 300000, Game.Money);
    }

    [Fact]
    public void ManagementUpgradesPartsPromotesAndDecorates()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        Game.Play("MainPanel.OpenManagementPanel", "ManagementPanel.OpenComUpgradePanel");
        Assert.Equal("아직 컴퓨터 부품 업그레이드 기능이 확장되지 않았습니다.", Game.Info);
        Game.Play("ManagementPanel.Promotion_Internet", "ManagementPanel.Promoion_Coupon", "ManagementPanel.OpenInterierPanel", "ManagementPanel.BuyPlant1");
        // The two promotions and the plant add 70, 30 and 10 to the starting 50, giving 160.
        Assert.Equal(50 + 70 + 30 + 10, GameInformation.Reputation);
        Assert.True(Game.Get<InterierController>().Plant1.activeSelf);
        Assert.True(Game.Get<ManagementPanel>().Plant1_Text.gameObject.activeSelf);
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandComputerPart", "ManagementPanel.OpenComUpgradePanel", "ManagementPanel.OpenCom3UpgradePanel", "ManagementPanel.UpgradeCPU");
        Assert.Equal(GameInformation.CPU.I5_3000, Game.Get<ComputerManager>().computerGroup[3].com_CPU);
        Assert.Equal("CPU : I5-3000", Game.Get<ManagementPanel>().CPU_Text.text);
        // The five costs, in the order of purchase, leave 400000.
        Assert.Equal(1000000 - 200000 - 100000 - 100000 - 150000 - 50000, Game.Money);
    }

    [Fact]
    public void ExpansionsAreBoughtOnceAndTheCameraGoesThroughTheStore()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        // The camera expansion goes through the store, which answers unpaid, so TempIndex stays 0
        // and only the CEO expansion's 150000 is spent.
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandUpgradeCEO", "ExpandPanel.MoveExpandRightPanel", "ExpandPanel.ExpandCamera", "ExpandPanel.OpenHelpWindow");
        ExpandPanel expand = Game.Get<ExpandPanel>();
        Assert.True(GameInformation.isExpandUpgradeCEO);
        Assert.True(expand.texts[2].gameObject.activeSelf && !expand.Btns[2].gameObject.activeSelf);
        Assert.True(expand.BuyExpandPanels[1].activeSelf && !expand.BuyExpandPanels[0].activeSelf);
        Assert.Equal(0, GameInformation.TempIndex);
        Assert.True(expand.HelpWindow.activeSelf);
        Assert.Equal(850000, Game.Money);
    }

    [Fact]
    public void TheCeoUpgradeOpensOnceExpandedAndTakesThreeSteps()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        Game.Play("MainPanel.OpenHeroUpgradePanel");
        Assert.Equal("아직 기능이 확장 되지 않았습니다.", Game.Info);
        GameInformation.isExpandUpgradeCEO = true;
        // Of the four presses, three succeed, taking the level to 3 and the speed to 5.6, and the
        // fourth is refused as the maximum; the three cost 90000 together.
        Game.Play("MainPanel.OpenHeroUpgradePanel", "HeroUpgradePanel.UpgradeCEO", "HeroUpgradePanel.UpgradeCEO", "HeroUpgradePanel.UpgradeCEO", "HeroUpgradePanel.UpgradeCEO");
        Assert.Equal("속도 레벨 : 3", Game.Get<HeroUpgradePanel>().CeoState_Text.text);
        Assert.Equal(5.6f, Game.Get<Hero>().GetComponent<UnityEngine.AI.NavMeshAgent>().speed);
        Assert.Equal("최대 업그레이드 입니다.", Game.Info);
        Assert.Equal(910000, Game.Money);
    }

    [Fact]
    public void ComputerInfoShowsTheGuestOrThatTheComputerIsIdle()
    {
        Game.Start();
        Game.Play("wait 300");
        Guest guest = Game.All<Guest>().Find(g => g.Guest_State == Guest.GuestState.GAME);
        ComputerInfo info = Game.Get<ComputerInfo>();
        // The button's name ends in the number of the guest's computer.
        Game.Play("MainPanel.OpenComputerInfoGroupPanel", "ComputerInfo.OpenComNum" + guest.MyComputer.PCNum);
        Assert.True(info.InfoPanel.activeInHierarchy);
        Assert.Equal("시작한 시간 : " + guest.GetStartTime(), info.StartTime_Text.text);
        Assert.Equal("손님 유형 : " + guest.GetGuestType(), info.Type_Text.text);
        // Computer 20 has no guest, so its start time shows the idle text.
        Game.Play("ComputerInfo.OpenComNum20");
        Assert.Equal("Computer20", info.Title_Text.text);
        Assert.Equal("사용중 아님", info.StartTime_Text.text);
        Game.Play("ComputerInfo.CloseInfoPanel");
        Assert.False(info.InfoPanel.activeSelf);
        // Once the panel is closed, look no longer lists its texts.
        Assert.DoesNotContain("Title_Text", Game.Play("look"));
    }

    [Fact]
    public void OpinionsKeepTheLastFiveWithTimeAndAMarkUntilRead()
    {
        Game.Start();
        Game.Play("wait 300");
        Opinion opinion = Game.Get<Opinion>();
        int reputation = GameInformation.Reputation;
        // Six opinions alternate +2 and -1, a net +3 to reputation; only the last five are kept,
        // so remark 0 drops out.
        for (int i = 0; i < 6; i++)
            opinion.AddGuestOpinion("remark " + i, i % 2 == 0 ? 2 : -1);
        Assert.Equal(reputation + 3, GameInformation.Reputation);
        Assert.Contains("MarkImage (unread opinions)", Game.Play("look"));
        string[] shown = System.Array.ConvertAll(opinion.Opinion_Text, t => t.text);
        // After 300 seconds the clock reads 10 : 00, that is 600 game minutes, and each opinion
        // carries that time.
        Assert.Contains("10 : 00 - remark 5(평판 -1 감소)", shown);
        Assert.Contains("10 : 00 - remark 4(평판 2 증가)", shown);
        Assert.DoesNotContain(shown, t => t.Contains("remark 0"));
        Game.Play("MainPanel.OpenOpinion");
        Assert.False(opinion.MarkImage.gameObject.activeSelf);
        Assert.True(opinion.WholePanel.activeSelf);
    }

    [Fact]
    public void TheMainMenuOpensOptionsHelpRestartAndQuit()
    {
        Game.Start();
        // The help window of day 0 closes first; then the menu's message lies on top of the menu.
        Game.Play("MYGUI.CancelPanel", "MainPanel.OpenMainMenu", "MYGUI.CancelPanel");
        Assert.True(Game.Get<MainMenu>().WholePanel.activeSelf);
        Game.Play("MainMenu.OpenOptionPanle", "OptionPanel.increaseCameraDistance", "OptionPanel.OnClickSoundBtn");
        OptionPanel option = Game.Get<OptionPanel>();
        // One step of camera distance gives the text 1 and an orthographic size of 40.
        Assert.Equal("1", option.Camera_Distance_Text.text);
        Assert.Equal(40, Game.Get<CameraMove>().MainCamera.orthographicSize);
        Assert.Same(option.SoundOFFSprite, option.SoundImage.sprite);
        // Cancel closes the options and then the menu's message; moving left through the help
        // shows its third page.
        Game.Play("MYGUI.CancelPanel", "MainPanel.OpenMainMenu", "MYGUI.CancelPanel", "MainMenu.OpenHelpPanel", "HelperWindow.MoveLeftHelpPanel");
        Assert.False(option.WholePanel.activeSelf);
        Assert.True(Game.Get<HelperWindow>().HelpPanles[2].activeSelf);
        Game.Play("MYGUI.CancelPanel", "MainPanel.OpenMainMenu", "MainMenu.OpenReStart");
        Assert.Contains("MainMenu shows ReStartMessage, OKReStart, CloseReStart", Game.Play("look"));
        Assert.True(Game.Get<MainMenu>().ReStartMessage.activeSelf);
        Game.Play("MainMenu.QuitGame");
        // QuitGame reaches Application.Quit, which in this engine only sets QuitRequested, and it
        // also leaves playerInfo.dat in the save folder.
        Assert.True(EngineLoop.QuitRequested);
        Assert.True(File.Exists(Path.Combine(Game.Folder, "playerInfo.dat")));
    }

    [Fact]
    public void TheWholeStateIsSavedAndRestoredAtTheNextStart()
    {
        Game.Start();
        GameInformation.Money = "001000000";
        GameInformation.isExpandPartJobNum1 = true;
        Game.Play("MainPanel.OpenPurchasePanel", "PurchasePanel.OpenBuyComputerPanel", "PurchasePanel.BuyComputer7", "PurchasePanel.OpenBuyGamePanel", "PurchasePanel.BuyFIFAGame");
        Game.Play("MainPanel.OpenManagementPanel", "ManagementPanel.OpenInterierPanel", "ManagementPanel.BuyControlMachine", "MainPanel.OpenPartJobPanel", "PartJobPanel.EmployFunction", "wait 40");
        string money = GameInformation.Money;
        // These are read before quitting, so the restart must bring the same values back from the
        // save rather than from GameInformation's fresh statics.
        TimeManager.Time time = GameInformation.GameTime;
        int reputation = GameInformation.Reputation;
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.QuitGame");
        // goOn keeps the save folder, while Start still resets every static to its first value.
        Game.Start(goOn: true);
        Assert.Equal(money, GameInformation.Money);
        Assert.Equal(time, GameInformation.GameTime);
        Assert.Equal(reputation, GameInformation.Reputation);
        Assert.True(Game.Get<ComputerManager>().computerGroup[7].gameObject.activeSelf);
        Assert.Equal(2, Game.Get<GameSelectHelper>().GetGameQuantity());
        Assert.True(Game.Get<InterierController>().ControlMachine.activeSelf);
        Assert.True(Game.Get<PartJobController>().partjob[0].isEmploy);
    }

    [Fact]
    public void TheCameraTurnsThroughFourViewsOnceBought()
    {
        Game.Start();
        Game.Play("CameraMove.CamearMove");
        Assert.Equal("아직 카메라 기능이 확장 되지 않았습니다.", Game.Info);
        // This is the value a paid camera purchase sets, as the store test shows, and it marks the
        // camera as bought.
        GameInformation.TempIndex = 487559;
        Transform camera = Game.Get<CameraMove>().MainCamera.transform;
        Vector3[] views = new Vector3[5];
        for (int i = 0; i < 5; i++)
        {
            Game.Play("CameraMove.CamearMove");
            views[i] = camera.position;
        }
        Assert.Equal(new Vector3(24, 18, 67), views[0]);
        // Five turns give four distinct views, with the fifth back at the first.
        Assert.Equal(4, new System.Collections.Generic.HashSet<Vector3>(views).Count);
        Assert.Equal(views[0], views[4]);
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyAPaidPurchaseUnlocksTheCamera()
    {
        Game.Start();
        Game.Play("MainPanel.OpenExpandPanel", "ExpandPanel.ExpandCamera");
        Assert.Equal(0, GameInformation.TempIndex);
        // The store answers unpaid, so neither TempIndex nor the money changes.
        Assert.Equal(150000, Game.Money);
        // A paid purchase, made here by test code alone.
        InApp.Instance.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = new UnityEngine.Purchasing.Product { definition = new ProductDefinition { id = "add_camera_and_money" } } });
        Assert.Equal(487559, GameInformation.TempIndex);
        // The paid purchase adds 500000 to the 150000 and writes the new TempIndex into the save
        // at once.
        Assert.Equal(650000, Game.Money);
        Assert.Contains("487559", File.ReadAllText(Path.Combine(Game.Folder, "playerInfo.dat")));
    }

    [Fact]
    public void TheRewardedVideoPaysOnceADay()
    {
        Game.Start();
        Assert.True(UnityEngine.Advertisements.Advertisement.Banner.isShowing);
        Game.Play("UnityAd.ShowRewardedVideo", "UnityAd.ShowRewardedVideo");
        // The first video pays 40000; the second, on the same day, is refused.
        Assert.Equal(190000, Game.Money);
        Assert.Equal("하루가 지나야 합니다.!", Game.Info);
        Game.Play("UnityAd.ShowAd", "UnityAd.HideAd");
        Assert.False(UnityEngine.Advertisements.Advertisement.Banner.isShowing);
        // Showing and hiding the banner pays nothing.
        Assert.Equal(190000, Game.Money);
    }

    [Fact]
    public void EachActionPlaysItsSoundOnlyWhileSoundIsOn()
    {
        Game.Start();
        // A sound prints as a note sign followed by the clip's name.
        Assert.Contains("♪ BtnClip", Game.Play("MainPanel.OpenExpandPanel"));
        Assert.Contains("♪ infoMessageClip", Game.Play("MainPanel.OpenOpinion"));
        Game.Play("MainPanel.OpenMainMenu", "MainMenu.OpenOptionPanle", "OptionPanel.OnClickSoundBtn");
        // With sound off, no clip plays during the same actions or over 300 seconds of play.
        Assert.DoesNotContain("♪", Game.Play("MainPanel.OpenExpandPanel", "MainPanel.OpenOpinion", "wait 300"));
    }
}
