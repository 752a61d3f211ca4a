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
    static readonly Font TextFont = new Font { name = "1" };

    public static void Build(string dataPath)
    {
        EngineLoop.Reset();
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
        int[] firstOfColumn = { 0, 7, 12, 16, 21 };
        for (int i = 0; i < 21; i++)
        {
            int column = Array.FindLastIndex(firstOfColumn, first => first <= i);
            GameObject pc = Place("Computer" + i, columns[column], 64 + 3.5f * (i - firstOfColumn[column]));
            Computer computer = pc.AddComponent<Computer>();
            computer.PCNum = i;
            computer.ComputerScreen = Child(pc, "ComputerScreen", false).AddComponent<SpriteRenderer>();
            computer.Noodle_Mark = Child(pc, "Noodle_Mark", false);
            computer.Cola_Mark = Child(pc, "Cola_Mark", false);
            computer.Fanta_Mark = Child(pc, "Fanta_Mark", false);
            computer.Sida_Mark = Child(pc, "Sida_Mark", false);
            comManager.computerGroup[i] = computer;
            pc.SetActive(i < 6);
        }
        for (int i = 0; i < 10; i++)
            Place("WaitingLine" + i, -1, 86 - 2 * i).AddComponent<WaitingLine>().LineNum = i;
        interier.ControlMachine = Place("ControlMachine", 0, 70);
        interier.Plant1 = Place("Plant1", -2, 62);
        interier.Plant2 = Place("Plant2", 15, 62);
        interier.Plant3 = Place("Plant3", 25, 90);
        foreach (GameObject bought in new[] { interier.ControlMachine, interier.Plant1, interier.Plant2, interier.Plant3 })
            bought.SetActive(false);

        Person<Hero>("Hero", location.HeroWaiting.position);
        for (int i = 0; i < 4; i++)
        {
            PartJob partJob = Person<PartJob>("PartJob" + i, location.AlbaWaiting[i].position);
            partJob.AlbaNum = i;
            partJob.PerCost = GameInformation.PartJob_Start_PerTimeCost;
            partJob.gameObject.SetActive(false);
        }
        guestCreate.Prefabs_Guest_Normal = GuestPrefab("Guest_Normal", Guest.GuestType.NORMAL);
        guestCreate.Prefabs_Guest_Big = GuestPrefab("Guest_Big", Guest.GuestType.LIKE_EAT);
        guestCreate.Prefabs_Pain = GuestPrefab("Guest_Pain", Guest.GuestType.PAIN);

        // The screen: the money counter's digits start on Num0_Sprite.
        for (int i = 0; i < 10; i++)
            mainGui.NumSpriteGroup[i] = new Sprite { name = "Num" + i + "_Sprite" };
        for (int i = 0; i < 9; i++)
        {
            mainGui.NumImageGroup[i] = Child(manager, "Num" + i, true).AddComponent<Image>();
            mainGui.NumImageGroup[i].sprite = mainGui.NumSpriteGroup[0];
        }
        GameObject canvas = new GameObject("Canvas");
        GameObject panelGm = Child(canvas, "_PANELGM", true);
        panelGm.tag = "_PANELGM";
        panelGm.AddComponent<Opinion>().MarkImage = Child(panelGm, "MarkImage", false).AddComponent<Image>();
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
        mainPanel.ComputerInfoGroup = computerInfo.WholePanel = Child(mainPanel.gameObject, "ComputerInfoGroup", false);
        helper.WholePanel = Child(helper.gameObject, "WholePanel", false);
        gameManager.HelpWindow = helper.WholePanel;

        foreach (Component script in EngineLoop.FindAll(typeof(MonoBehaviour)))
        {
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

        EngineLoop.AwakeAll();
    }

    static GameObject Place(string name, float x, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0.5f, z);
        return go;
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static T Person<T>(string name, Vector3 position) where T : People, new()
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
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
        int[][] paths = { new[] { 1 }, new[] { 2, 1, 0, 0, 1 }, new[] { 2, 1, 1, 0, 1 }, new[] { 2, 2, 1 }, new[] { 2, 3, 1 } };
        foreach (int[] path in paths)
        {
            GameObject part = guest.gameObject;
            foreach (int index in path)
            {
                while (part.transform.childCount <= index)
                    Child(part, "Part" + part.transform.childCount, true);
                part = part.transform.GetChild(index).gameObject;
            }
            part.AddComponent<MeshRenderer>();
        }
        return guest.gameObject;
    }

    /// <summary>
    /// Fills what the inspector would: every empty public field gets the scene's component of its
    /// type, a blank asset, or a child of the panel made for it. A made panel object is closed,
    /// but for the first page of a set; texts, buttons and images are shown.
    /// </summary>
    static void Wire(MonoBehaviour script)
    {
        GameObject under = script.gameObject;
        if (script is MYGUI gui)
        {
            if (gui.WholePanel == null)
                gui.WholePanel = Child(under, "WholePanel", false);
            under = gui.WholePanel;
        }
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
                continue;
            if (!field.FieldType.IsArray)
            {
                if (field.GetValue(script) == null)
                    field.SetValue(script, Make(type, field.Name, under, false, 0));
                continue;
            }
            Array array = (Array)field.GetValue(script);
            if (array == null)
            {
                array = Array.CreateInstance(type, EngineLoop.FindAll(type).Count);
                field.SetValue(script, array);
            }
            for (int i = 0; i < array.Length; i++)
            {
                if (array.GetValue(i) == null)
                    array.SetValue(Make(type, field.Name + i, under, i == 0, i), i);
            }
        }
    }

    static UnityEngine.Object Make(Type type, string name, GameObject under, bool first, int index)
    {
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
        if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        List<Component> found = EngineLoop.FindAll(type);
        return index < found.Count ? found[index] : null;
    }
}
