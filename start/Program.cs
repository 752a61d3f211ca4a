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
        SceneBuilder.Build(Environment.GetEnvironmentVariable(SaveFolderSetting) ?? "save");
        EngineLoop.Step();
        Console.WriteLine("PC room. Commands: Component.Method, key Escape, wait N, look, quit");
        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        KeyCode key = KeyCode.None;
        if (words.Length == 0)
            return;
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
    /// A button: the public method of the scene's component of that type. Of several panels, the
    /// one that is open.
    /// </summary>
    static void Press(string typeName, string methodName)
    {
        Type type = typeof(MyGameManager).Assembly.GetType(typeName);
        MethodInfo method = type == null ? null : type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
        List<Component> found = type == null ? new List<Component>() : EngineLoop.FindAll(type);
        if (method == null || found.Count == 0)
        {
            Console.WriteLine("? no button " + typeName + "." + methodName);
            return;
        }
        Component target = found.Find(c => c is MYGUI gui && gui.WholePanel.activeSelf) ?? found[0];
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
        Console.WriteLine("money " + money + (gui.NumImageGroup[0].color.Equals(Color.red) ? " (red)" : " (green)"));
        List<string> open = new List<string>();
        foreach (Component panel in EngineLoop.FindAll(typeof(MYGUI)))
        {
            if (((MYGUI)panel).WholePanel.activeInHierarchy)
                open.Add(panel.GetType().Name);
        }
        Console.WriteLine("open: " + (open.Count == 0 ? "-" : string.Join(", ", open)));
        foreach (Component text in EngineLoop.FindAll(typeof(Text)))
        {
            if (text.gameObject.activeInHierarchy && ((Text)text).text != "" && text.gameObject != gui.Time_Text.gameObject && text.gameObject != gui.Day_Text.gameObject && text.gameObject != gui.Reputation_Text.gameObject)
                Console.WriteLine("  " + text.gameObject.name + ": " + ((Text)text).text.Replace("\n", " "));
        }
        string room = "";
        foreach (Component pc in EngineLoop.FindAll(typeof(Computer)))
        {
            Computer computer = (Computer)pc;
            if (computer.gameObject.activeSelf)
                room += " " + computer.PCNum + (computer.IsUsing ? "*" : "") + (computer.WantProduct == GameInformation.SaleProduct.NONE ? "" : "(" + computer.WantProduct + ")");
        }
        InterierController interier = (InterierController)EngineLoop.FindAll(typeof(InterierController))[0];
        foreach (GameObject bought in new[] { interier.ControlMachine, interier.Plant1, interier.Plant2, interier.Plant3 })
            room += bought.activeSelf ? " " + bought.name : "";
        Console.WriteLine("room: computers" + room);
        foreach (Component person in EngineLoop.FindAll(typeof(People)))
        {
            if (!person.gameObject.activeSelf)
                continue;
            string state = person is Hero hero ? hero.Hero_State.ToString() : person is PartJob partJob ? partJob.PartJob_State + ", wage " + partJob.PerCost : "";
            state += ", speed " + person.GetComponent<UnityEngine.AI.NavMeshAgent>().speed;
            if (person is Guest guest)
                state = guest.GetGuestType() + ", " + guest.Guest_State + (guest.MyComputer == null ? "" : " at computer " + guest.MyComputer.PCNum);
            Console.WriteLine("  " + person.gameObject.name + " " + person.transform.position + ": " + state);
        }
    }
}
