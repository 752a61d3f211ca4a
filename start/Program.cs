// The game's start: builds the scene, runs the stand-in engine's loop on the game clock and takes
// a player's commands, one a line, until quit, the end of input or Application.Quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The setting that names the save file's folder.
    /// </summary>
    public const string SaveFolderSetting = "PCROOM_SAVE_DIR";

    public static void Main()
    {
        // The save folder comes from the setting or, when it is not set, from a folder named save
        // under the working directory; one engine step runs before the first prompt.
        SceneBuilder.Build(Environment.GetEnvironmentVariable(SaveFolderSetting) ?? "save");
        EngineLoop.Step();
        Console.WriteLine("PC room. Commands: Component.Method, key Escape, wait N, look, quit");
        string line;
        // QuitRequested is checked before each line is read, so a quit asked for inside a command
        // ends the loop once that command returns; only a line that trims to exactly quit stops
        // here, and quit now goes on to Run and gets the question-mark reply.
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Run(string line)
    {
        // Only spaces separate words, and a run of them counts as one, so wait  5 gives two words
        // while a tab stays inside a word.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        KeyCode key = KeyCode.None;
        // A blank or all-space line leaves no words and does nothing.
        if (words.Length == 0)
            return;
        // The branches are tried in order and each checks its word count, so wait -1, wait 2,5
        // (the invariant parse takes no comma) and key escape (enum names match case-sensitively)
        // all end in the question-mark reply; key also accepts a number as the enum value.
        if (words.Length == 1 && words[0] == "look")
            Look();
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
            EngineLoop.Run(seconds);
        else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key))
        {
            EngineLoop.PressKey(key);
            EngineLoop.Step();
        }
        else if (words.Length == 1 && words[0].Split('.').Length == 2)
            Press(words[0].Split('.')[0], words[0].Split('.')[1]);
        else
            Console.WriteLine("? " + line.Trim() + " (try Component.Method, key Escape, wait N, look, quit)");
    }

    /// <summary>
    /// A button: the public method of the scene's component of that type, of several panels the
    /// open one on top (the last made). It is pressed only while it is on the screen: a button of
    /// the start's table while it and what holds it are shown, a panel's method while the panel is
    /// open, and the main screen's buttons always.
    /// </summary>
    static void Press(string typeName, string methodName)
    {
        // GetType with a bare name finds only types outside any namespace, and the case must
        // match.
        Type type = typeof(MyGameManager).Assembly.GetType(typeName);
        // Only a public instance method that takes no arguments matches.
        MethodInfo method = type == null ? null : type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
        List<Component> found = type == null ? new List<Component>() : EngineLoop.FindAll(type);
        if (method == null || found.Count == 0)
        {
            Console.WriteLine("? no button " + typeName + "." + methodName);
            return;
        }
        // Of several components of the type, the last one with an open panel is taken; with none
        // open, the first found is taken, and the check below refuses it if it is a closed panel.
        Component target = found.FindLast(c => c is MYGUI gui && gui.WholePanel.activeInHierarchy) ?? found[0];
        GameObject button;
        // A name in SceneBuilder.Buttons follows that button's visibility, so
        // MainPanel.CancelCeoActionGroup works only while CeoActionGroup is shown; any other
        // method needs an open panel or MainPanel, CameraMove or UnityAd.
        bool shown = SceneBuilder.Buttons.TryGetValue(typeName + "." + methodName, out button) ? button.activeInHierarchy
            : target is MYGUI panel ? panel.WholePanel.activeInHierarchy : target is MainPanel || target is CameraMove || target is UnityAd;
        if (!shown)
        {
            Console.WriteLine("? " + typeName + "." + methodName + " is not on the screen");
            return;
        }
        try
        {
            method.Invoke(target, null);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + " in " + typeName + "." + methodName + ": " + e.InnerException.Message);
        }
    }

    /// <summary>
    /// What the screen shows.
    /// </summary>
    static void Look()
    {
        MainGuiUpdate gui = (MainGuiUpdate)EngineLoop.FindAll(typeof(MainGuiUpdate))[0];
        string money = "";
        foreach (Image digit in gui.NumImageGroup)
            money += digit.sprite.name.Substring(3, 1);
        Console.WriteLine("time " + gui.Time_Text.text + " | " + gui.Day_Text.text + " | reputation " + gui.Reputation_Text.text);
        // Only the first digit's color is checked: exactly Color.red prints red, and any other
        // color, the default white included, prints green.
        Console.WriteLine("money " + money + (gui.NumImageGroup[0].color.Equals(Color.red) ? " (red)" : " (green)"));
        List<string> open = new List<string>();
        List<GameObject> screens = new List<GameObject>();
        // open and screens grow together, so screens[i] is the object named by open[i].
        foreach (Component panel in EngineLoop.FindAll(typeof(MYGUI)))
        {
            if (((MYGUI)panel).WholePanel.activeInHierarchy)
            {
                open.Add(panel.GetType().Name);
                screens.Add(((MYGUI)panel).WholePanel);
            }
        }
        MainPanel mainPanel = (MainPanel)EngineLoop.FindAll(typeof(MainPanel))[0];
        if (mainPanel.CeoActionGroup.activeInHierarchy)
        {
            open.Add(mainPanel.CeoActionGroup.name);
            screens.Add(mainPanel.CeoActionGroup);
        }
        Console.WriteLine("open: " + (open.Count == 0 ? "-" : string.Join(", ", open)));
        for (int i = 0; i < screens.Count; i++)
        {
            List<string> shown = new List<string>();
            Shown(screens[i].transform, shown);
            if (shown.Count > 0)
                Console.WriteLine("  " + open[i] + " shows " + string.Join(", ", shown));
        }
        Opinion opinion = (Opinion)EngineLoop.FindAll(typeof(Opinion))[0];
        if (opinion.MarkImage.gameObject.activeInHierarchy)
            Console.WriteLine("  " + opinion.MarkImage.gameObject.name + " (unread opinions)");
        foreach (Component text in EngineLoop.FindAll(typeof(Text)))
        {
            // Shown names only empty texts, and this prints only filled ones, so each text appears
            // in at most one place; the three header texts are left out because the first line
            // already shows them.
            if (text.gameObject.activeInHierarchy && ((Text)text).text != "" && text.gameObject != gui.Time_Text.gameObject && text.gameObject != gui.Day_Text.gameObject && text.gameObject != gui.Reputation_Text.gameObject)
                Console.WriteLine("  " + text.gameObject.name + ": " + ((Text)text).text.Replace("\n", " "));
        }
        string room = "";
        foreach (Component pc in EngineLoop.FindAll(typeof(Computer)))
        {
            Computer computer = (Computer)pc;
            // activeSelf is checked, so computers 6 to 20, which start inactive, are left out
            // until they are activated.
            if (!computer.gameObject.activeSelf)
                continue;
            // Each computer adds its number, a * while in use, its screen sprite's name in
            // brackets while the screen shows, and each shown mark, e.g. 3*[…](Noodle_Mark).
            room += " " + computer.PCNum + (computer.IsUsing ? "*" : "");
            if (computer.ComputerScreen.gameObject.activeSelf)
                room += "[" + (computer.ComputerScreen.sprite == null ? "" : computer.ComputerScreen.sprite.name) + "]";
            foreach (GameObject mark in new[] { computer.Noodle_Mark, computer.Cola_Mark, computer.Fanta_Mark, computer.Sida_Mark })
                room += mark.activeSelf ? "(" + mark.name + ")" : "";
        }
        InterierController interier = (InterierController)EngineLoop.FindAll(typeof(InterierController))[0];
        foreach (GameObject bought in new[] { interier.ControlMachine, interier.Plant1, interier.Plant2, interier.Plant3 })
            room += bought.activeSelf ? " " + bought.name : "";
        Console.WriteLine("room: computers" + room);
        foreach (Component person in EngineLoop.FindAll(typeof(People)))
        {
            if (!person.gameObject.activeSelf)
                continue;
            // The CEO gives its state and a part-timer its state and wage, each followed by the
            // agent's speed; for a guest, its type, state and computer replace the whole line, so
            // no speed is shown.
            string state = person is Hero hero ? hero.Hero_State.ToString() : person is PartJob partJob ? partJob.PartJob_State + ", wage " + partJob.PerCost : "";
            state += ", speed " + person.GetComponent<UnityEngine.AI.NavMeshAgent>().speed;
            if (person is Guest guest)
                state = guest.GetGuestType() + ", " + guest.Guest_State + (guest.MyComputer == null ? "" : " at computer " + guest.MyComputer.PCNum);
            Console.WriteLine("  " + person.gameObject.name + " " + person.transform.position + ": " + state);
        }
    }

    /// <summary>
    /// The shown objects under a panel that hold no text of their own: sub-views, pages, buttons,
    /// labels and messages.
    /// </summary>
    static void Shown(Transform parent, List<string> names)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            // An inactive child hides its whole subtree; a child holding text is not named, but
            // its children are still searched.
            if (!child.activeSelf)
                continue;
            Text text = child.GetComponent<Text>();
            if (text == null || text.text == "")
                names.Add(child.name);
            Shown(child.transform, names);
        }
    }
}
