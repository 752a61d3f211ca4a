// The game's start, doing the engine's part: it builds in code the scene that Unity would load,
// with the names, tags and values the scripts look up. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class SceneBuilder
{
    /// <summary>
    /// One font shared by every Text that Make creates.
    /// </summary>
    static readonly Font TextFont = new Font { name = "1" };

    /// <summary>
    /// What the scripts open and close around their texts and buttons: "Component.Holder: fields
    /// made inside it".
    /// </summary>
    static readonly string[] Holders =
    {
        "ComputerInfo.InfoPanel: StartTime_Text EndTime_Text Type_Text EatQuantity_Text Title_Text",
        "PurchasePanel.BuyProductPanel: NoodleProductQuantity_Text ColaProductQuantity_Text FantaProductQuantity_Text SidaProductQuantity_Text",
        "PurchasePanel.BuyComputerPanel: BuyCompuerPanels Btns Texts",
        "PurchasePanel.BuyGamePanel: BuyGamePanels GameBtns GameTexts",
        "ManagementPanel.ComputerUpgradePanel: ComUpgradePanels UpgradePanel",
        "ManagementPanel.UpgradePanel: ComName_Text CPU_Text RAM_Text GRAPHIC_Text",
        "ManagementPanel.PromotionPanel: PromotionPanles",
        "ManagementPanel.InterierPanel: InterierPanles ControlMahcine_Btn Plant1_Btn Plant2_Btn Plant3_Btn ControlMahcine_Text Plant1_Text Plant2_Text Plant3_Text",
        "PartJobPanel.UpgradePanel: UpgradePartJobName_Text UpgradeState_Speed_Text UpgradeState_PerCost_Text MaxUpgrade_Speed_Text MaxUpgrade_PerCost_Text PerCostUpgrade_Btn SpeedUpgrade_Btn",
    };

    /// <summary>
    /// The buttons that are not always on the screen: "Component.Field: the methods they call". A
    /// Button field calls the method, the i-th of a Button array the i-th method, and inside a
    /// GameObject a button is made for each method. A method of another component names it. Each
    /// button is named after its method.
    /// </summary>
    static readonly string[] ButtonTable =
    {
        "MainPanel.CeoActionGroup: Hero.Hero_Calculate Hero.Hero_GiveNoodle Hero.Hero_GiveBeverage Hero.Hero_IDlE CancelCeoActionGroup",
        "ComputerInfo.WholePanel:" + Numbered("OpenComNum{0}", 0, 20),
        "ComputerInfo.InfoPanel: CloseInfoPanel",
        "PurchasePanel.BuyProductPanel: Buy1NoodleProduct Buy10NoodleProduct Buy1ColaProduct Buy10ColaProduct Buy1fantaProduct Buy10fantaProduct Buy1SidaProduct Buy10SidaProduct",
        "PurchasePanel.Btns:" + Numbered("BuyComputer{0}", 6, 20),
        "PurchasePanel.BuyComputerPanel: MoveRightComputerPanel MoveLeftComputerPanel",
        "PurchasePanel.GameBtns: BuyLolGame BuyFIFAGame BuyOverWatchGame BuyUniversalGame",
        "PurchasePanel.BuyGamePanel: MoveRightGamePanel MoveLeftGamePanel",
        "ManagementPanel.ComputerUpgradePanel:" + Numbered("OpenCom{0}UpgradePanel", 0, 20) + " MoveRightComUpgradePanel MoveLeftComUpgradePanel",
        "ManagementPanel.UpgradePanel: UpgradeCPU UpgradeGRAPHIC UpgradeRAM CloseUpgradePanel",
        "ManagementPanel.PromotionPanel: Promotion_Internet Promoion_Coupon MoveRightPromotionPanel MoveLeftPromotionPanel",
        "ManagementPanel.ControlMahcine_Btn: BuyControlMachine",
        "ManagementPanel.Plant1_Btn: BuyPlant1",
        "ManagementPanel.Plant2_Btn: BuyPlant2",
        "ManagementPanel.Plant3_Btn: BuyPlant3",
        "ManagementPanel.InterierPanel: MoveRightInterierPanel MoveLeftInterierPanel",
        "ExpandPanel.Btns: ExpandCamera ExpandBuyManyProduct ExpandUpgradeCEO ExpandPartJobNum1 ExpandPartJobNum2 ExpandPartJobNum3 ExpandComputerPart ExpandPartJobNum4",
        "ExpandPanel.HelpWindow: CloseHelpWindow",
        "PartJobPanel.PerCostUpgrade_Btn: UpgradePerCost",
        "PartJobPanel.SpeedUpgrade_Btn: UpgradeSpeed",
        "PartJobPanel.UpgradePanel: CloseUpgradePanel",
        "PartJobPanel.Employ_Btn: EmployFunction",
        "PartJobPanel.Fire_Btn: FireFunction",
        "MainMenu.ReStartMessage: OKReStart CloseReStart",
    };

    /// <summary>
    /// The scene's button for each "Component.Method" of the table.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();

    /// <summary>
    /// The steps run in a fixed order: reset, save folder, world objects with their set values,
    /// panels, then Wire fills the remaining public fields, the button table is read, and AwakeAll
    /// runs last.
    /// </summary>
    public static void Build(string dataPath)
    {
        EngineLoop.Reset();
        // CreateDirectory makes any missing parent folders and does nothing if the folder exists;
        // a relative path such as save resolves against the working directory and is handed to
        // persistentDataPath as it stands.
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(-2, 18, 67);
        mainCamera.transform.rotation = Quaternion.Euler(35, 45, 0);
        mainCamera.AddComponent<Camera>();

        GameObject gm = new GameObject("_GM") { tag = "_GM" };
        ComputerManager comManager = gm.AddComponent<ComputerManager>();
        LocationGroup location = gm.AddComponent<LocationGroup>();
        gm.AddComponent<WaitingListController>();
        gm.AddComponent<GameSelectHelper>();
        gm.AddComponent<GameSpriteGroup>();
        gm.AddComponent<InApp>();
        GameObject audio = new GameObject("Audio") { tag = "_AUDIO" };
        // The AudioController and the AudioSource it is given share the Audio object.
        audio.AddComponent<AudioController>().Audiosource = audio.AddComponent<AudioSource>();
        new GameObject("gm").AddComponent<UnityAd>();

        // Made before the CEO and the part-timers, so its Start runs before theirs.
        GameObject manager = new GameObject("GameManager");
        MyGameManager gameManager = manager.AddComponent<MyGameManager>();
        manager.AddComponent<TimeManager>();
        manager.AddComponent<SaveAndLoad>();
        manager.AddComponent<PartJobController>();
        GuestCreate guestCreate = manager.AddComponent<GuestCreate>();
        MainGuiUpdate mainGui = manager.AddComponent<MainGuiUpdate>();
        manager.AddComponent<TextSeting>();
        manager.AddComponent<CameraMove>();
        InterierController interier = manager.AddComponent<InterierController>();

        // The room: the guests come in at the door, at the top of the room.
        location.Door = Place("Door", 0, 93).transform;
        location.CalculateMachine = Place("CalculateMachine", 2, 86).AddComponent<CalculateMachine>().transform;
        location.NoodleMachine = Place("NoodleMachine", 4, 90).AddComponent<NoodleMachine>().transform;
        location.BevarageMachine = Place("BeverageMachine", 7, 90).AddComponent<BeverageMachine>().transform;
        location.HeroWaiting = Place("HeroWaiting", 6, 84).transform;
        location.AlbaWaiting = new Transform[4];
        for (int i = 0; i < 4; i++)
            location.AlbaWaiting[i] = Place("AlbaWaiting" + i, 2 + 1.5f * i, 80).transform;
        float[] columns = { 8, 12, 18, 22 };
        // firstOfColumn holds each column's first computer number, and 21 closes the last column,
        // so the columns hold 7, 5, 4 and 5 computers.
        int[] firstOfColumn = { 0, 7, 12, 16, 21 };
        for (int i = 0; i < 21; i++)
        {
            // The column is the last one whose first number is not past i: for i 9 that is column
            // 1 (first number 7), so x is 12 and z is 64 + 3.5 × 2 = 71.
            int column = Array.FindLastIndex(firstOfColumn, first => first <= i);
            GameObject pc = Place("Computer" + i, columns[column], 64 + 3.5f * (i - firstOfColumn[column]));
            Computer computer = pc.AddComponent<Computer>();
            computer.PCNum = i;
            // The screen and the four item marks are made closed under each computer.
            computer.ComputerScreen = Child(pc, "ComputerScreen", false).AddComponent<SpriteRenderer>();
            computer.Noodle_Mark = Child(pc, "Noodle_Mark", false);
            computer.Cola_Mark = Child(pc, "Cola_Mark", false);
            computer.Fanta_Mark = Child(pc, "Fanta_Mark", false);
            computer.Sida_Mark = Child(pc, "Sida_Mark", false);
            comManager.computerGroup[i] = computer;
            // Computers 0 to 5 start active and 6 to 20 inactive, matching the BuyComputer6 to
            // BuyComputer20 buttons of the table.
            pc.SetActive(i < 6);
        }
        for (int i = 0; i < 10; i++)
            Place("WaitingLine" + i, -1, 86 - 2 * i).AddComponent<WaitingLine>().LineNum = i;
        interier.ControlMachine = Place("ControlMachine", 0, 70);
        interier.Plant1 = Place("Plant1", -2, 62);
        interier.Plant2 = Place("Plant2", 15, 62);
        interier.Plant3 = Place("Plant3", 25, 90);
        // The four interior items start hidden, and so do their labels further down.
        foreach (GameObject bought in new[] { interier.ControlMachine, interier.Plant1, interier.Plant2, interier.Plant3 })
            bought.SetActive(false);

        Person<Hero>("Hero", location.HeroWaiting.position);
        for (int i = 0; i < 4; i++)
        {
            // Each part-timer gets its number and the starting wage from GameInformation at its
            // waiting spot, then is deactivated; the CEO stays active.
            PartJob partJob = Person<PartJob>("PartJob" + i, location.AlbaWaiting[i].position);
            partJob.AlbaNum = i;
            partJob.PerCost = GameInformation.PartJob_Start_PerTimeCost;
            partJob.gameObject.SetActive(false);
        }
        // The three guest kinds are built the same way and differ only in type; the Big one gets
        // LIKE_EAT.
        guestCreate.Prefabs_Guest_Normal = GuestPrefab("Guest_Normal", Guest.GuestType.NORMAL);
        guestCreate.Prefabs_Guest_Big = GuestPrefab("Guest_Big", Guest.GuestType.LIKE_EAT);
        guestCreate.Prefabs_Pain = GuestPrefab("Guest_Pain", Guest.GuestType.PAIN);

        // The screen: the money counter's digits start on Num0_Sprite.
        for (int i = 0; i < 10; i++)
            mainGui.NumSpriteGroup[i] = new Sprite { name = "Num" + i + "_Sprite" };
        for (int i = 0; i < 9; i++)
        {
            // Nine digit images are made under GameManager, all shown and set to the zero sprite.
            mainGui.NumImageGroup[i] = Child(manager, "Num" + i, true).AddComponent<Image>();
            mainGui.NumImageGroup[i].sprite = mainGui.NumSpriteGroup[0];
        }
        GameObject canvas = new GameObject("Canvas");
        GameObject panelGm = Child(canvas, "_PANELGM", true);
        panelGm.tag = "_PANELGM";
        // The unread-opinions mark starts hidden.
        panelGm.AddComponent<Opinion>().MarkImage = Child(panelGm, "MarkImage", false).AddComponent<Image>();
        // Each panel script sits on its own active child of the canvas; what shows is its
        // WholePanel, which Wire makes closed when unset.
        MainPanel mainPanel = Child(canvas, "MainPanel", true).AddComponent<MainPanel>();
        PurchasePanel purchase = Child(canvas, "PurchasePanel", true).AddComponent<PurchasePanel>();
        ManagementPanel management = Child(canvas, "ManagementPanel", true).AddComponent<ManagementPanel>();
        ExpandPanel expand = Child(canvas, "ExpandPanel", true).AddComponent<ExpandPanel>();
        Child(canvas, "PartJobPanel", true).AddComponent<PartJobPanel>();
        Child(canvas, "HeroUpgradePanel", true).AddComponent<HeroUpgradePanel>();
        ComputerInfo computerInfo = Child(canvas, "ComputerInfo", true).AddComponent<ComputerInfo>();
        Child(canvas, "MainMenu", true).AddComponent<MainMenu>();
        Child(canvas, "OptionPanel", true).AddComponent<OptionPanel>();
        HelperWindow helper = Child(canvas, "HelperWindow", true).AddComponent<HelperWindow>();
        Child(canvas, "InfoMessage", true).AddComponent<InfoMessage>();
        // ComputerInfo's WholePanel is the very object of MainPanel.ComputerInfoGroup, made closed
        // under MainPanel, so Wire finds it set and makes no second one.
        mainPanel.ComputerInfoGroup = computerInfo.WholePanel = Child(mainPanel.gameObject, "ComputerInfoGroup", false);
        // The helper's WholePanel is made here and also given to MyGameManager.HelpWindow, so both
        // refer to one window.
        helper.WholePanel = Child(helper.gameObject, "WholePanel", false);
        gameManager.HelpWindow = helper.WholePanel;

        foreach (Component script in EngineLoop.FindAll(typeof(MonoBehaviour)))
        {
            // People, Product and TextSeting scripts are not wired, so their empty fields stay
            // null.
            if (!(script is People || script is Product || script is TextSeting))
                Wire((MonoBehaviour)script);
        }
        // A bought item's label shows only once it is bought; the first sub-view is open.
        foreach (Text label in new[] { management.ControlMahcine_Text, management.Plant1_Text, management.Plant2_Text, management.Plant3_Text })
            label.gameObject.SetActive(false);
        foreach (Text label in expand.texts)
            label.gameObject.SetActive(false);
        foreach (Text label in purchase.GameTexts)
            label.gameObject.SetActive(false);
        purchase.BuyProductPanel.SetActive(true);
        management.PromotionPanel.SetActive(true);
        // The dictionary is static, so clearing it keeps entries of an earlier Build from pointing
        // at old objects.
        Buttons.Clear();
        foreach (string row in ButtonTable)
        {
            // A row such as PurchasePanel.Btns: BuyComputer6 … splits into the holder type
            // PurchasePanel, its field Btns and the list of methods.
            string[] holder = row.Split(':')[0].Split('.');
            string[] methods = row.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The first component of the holder type is used, and the field is read by its exact
            // name, so the table must use the script's spelling.
            Component script = EngineLoop.FindAll(typeof(MyGameManager).Assembly.GetType(holder[0]))[0];
            object field = script.GetType().GetField(holder[1]).GetValue(script);
            for (int i = 0; i < methods.Length; i++)
            {
                // A bare method takes the holder's type, so CancelCeoActionGroup becomes
                // MainPanel.CancelCeoActionGroup, while Hero.Hero_Calculate stays as written.
                string method = methods[i].Contains('.') ? methods[i] : holder[0] + "." + methods[i];
                // A GameObject holder gets a new shown button for each method, a Button array
                // gives its i-th element (which must exist), and a single Button serves its row's
                // one method.
                GameObject button = field is GameObject inside ? Child(inside, "", true).AddComponent<Button>().gameObject
                    : field is Button[] array ? array[i].gameObject : ((Button)field).gameObject;
                // The button takes the method part of the name, e.g. Hero_Calculate; a later row
                // with the same key replaces the earlier entry.
                button.name = method.Split('.')[1];
                Buttons[method] = button;
            }
        }

        // AwakeAll runs only after every field is filled and every button is named.
        EngineLoop.AwakeAll();
    }

    /// <summary>
    /// The names from first to last, inclusive, are each put after a space, so
    /// Numbered("OpenComNum{0}", 0, 20) gives 21 names, OpenComNum0 to OpenComNum20, and the table
    /// appends it straight after the colon.
    /// </summary>
    static string Numbered(string format, int first, int last)
    {
        string names = "";
        for (int i = first; i <= last; i++)
            names += " " + string.Format(format, i);
        return names;
    }

    static GameObject Place(string name, float x, float z)
    {
        GameObject go = new GameObject(name);
        // Every placed object stands at height 0.5.
        go.transform.position = new Vector3(x, 0.5f, z);
        return go;
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the active flag, so a closed parent hides even a child made
        // active.
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Person<T>(string name, Vector3 position) where T : People, new()
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        // Every person gets an Animator and a NavMeshAgent before its script is added.
        go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A guest kept out of the running scene, with the parts whose materials GuestCreate sets.
    /// </summary>
    static GameObject GuestPrefab(string name, Guest.GuestType type)
    {
        Guest guest = Person<Guest>(name, new Vector3(0, 0.5f, 92));
        EngineLoop.MakePrefab(guest.gameObject);
        guest.Guestype = type;
        guest.clip = new AnimationClip { name = "Game" };
        // Each path lists child indices from the guest down to a part that gets a MeshRenderer;
        // the five paths end on five different objects, and 2,1,0,0,1 and 2,1,1,0,1 share their
        // first two steps.
        int[][] paths = { new[] { 1 }, new[] { 2, 1, 0, 0, 1 }, new[] { 2, 1, 1, 0, 1 }, new[] { 2, 2, 1 }, new[] { 2, 3, 1 } };
        foreach (int[] path in paths)
        {
            GameObject part = guest.gameObject;
            foreach (int index in path)
            {
                // Missing children are made in order up to the index and named by position: after
                // path 1 the guest has Part0 and Part1, so the path starting with 2 adds only
                // Part2.
                while (part.transform.childCount <= index)
                    Child(part, "Part" + part.transform.childCount, true);
                part = part.transform.GetChild(index).gameObject;
            }
            part.AddComponent<MeshRenderer>();
        }
        return guest.gameObject;
    }

    /// <summary>
    /// Where a field's object is made: in its holder from the table, made first if need be, else
    /// in the panel.
    /// </summary>
    static GameObject Inside(MonoBehaviour script, string fieldName, GameObject panel)
    {
        // Padding with spaces matches the field list as whole words, so UpgradePanel does not
        // match inside ComUpgradePanels, and only rows of the script's own type count.
        string row = Array.Find(Holders, r => r.StartsWith(script.GetType().Name + ".") && (r + " ").Contains(" " + fieldName + " "));
        if (row == null)
            return panel;
        FieldInfo holder = script.GetType().GetField(row.Split(':')[0].Split('.')[1]);
        // A holder that is listed in another row is made inside that one first: ManagementPanel's
        // ComName_Text goes in UpgradePanel, which goes in ComputerUpgradePanel, which goes in
        // WholePanel, and each made holder starts closed.
        if (holder.GetValue(script) == null)
            holder.SetValue(script, Child(Inside(script, holder.Name, panel), holder.Name, false));
        // Once the holder is set, later lookups and Wire's own pass over that field reuse the same
        // object.
        return (GameObject)holder.GetValue(script);
    }

    /// <summary>
    /// Fills what the inspector would: every empty public field gets the scene's component of its
    /// type, a blank asset, or a child of the panel (or of its holder) made for it. A made panel
    /// object is closed, but for the first page of a set; texts, buttons and images are shown.
    /// </summary>
    static void Wire(MonoBehaviour script)
    {
        GameObject under = script.gameObject;
        // A panel's objects go under its WholePanel, made closed if unset; other scripts' objects
        // go under the script's own object.
        if (script is MYGUI gui)
        {
            if (gui.WholePanel == null)
                gui.WholePanel = Child(under, "WholePanel", false);
            under = gui.WholePanel;
        }
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Fields that are not engine objects, such as numbers and strings, are left alone.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
                continue;
            if (!field.FieldType.IsArray)
            {
                // Only null fields are filled, so values set earlier in Build, such as the
                // location transforms, stay.
                if (field.GetValue(script) == null)
                    field.SetValue(script, Make(type, field.Name, Inside(script, field.Name, under), false, 0));
                continue;
            }
            Array array = (Array)field.GetValue(script);
            if (array == null)
            {
                // An unset array is sized to the count FindAll returns for the element type at
                // this point; elements already set are kept.
                array = Array.CreateInstance(type, EngineLoop.FindAll(type).Count);
                field.SetValue(script, array);
            }
            for (int i = 0; i < array.Length; i++)
            {
                if (array.GetValue(i) == null)
                    array.SetValue(Make(type, field.Name + i, Inside(script, field.Name, under), i == 0, i), i);
            }
        }
    }

    static UnityEngine.Object Make(Type type, string name, GameObject under, bool first, int index)
    {
        // A single GameObject field comes with first false, so it starts closed.
        if (type == typeof(GameObject))
            return Child(under, name, first);
        if (type == typeof(Text))
        {
            Text text = Child(under, name, true).AddComponent<Text>();
            text.font = TextFont;
            return text;
        }
        if (type == typeof(Button))
            return Child(under, name, true).AddComponent<Button>();
        if (type == typeof(Image))
            return Child(under, name, true).AddComponent<Image>();
        // Assets are fresh blank objects named after their field.
        if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        List<Component> found = EngineLoop.FindAll(type);
        // Any other type takes the index-th scene component of that type, or null when fewer
        // exist.
        return index < found.Count ? found[index] : null;
    }
}
