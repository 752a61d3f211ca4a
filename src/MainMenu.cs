/*
 * Handles the main menu's buttons: switching to the options or help panel, showing the restart
 * confirmation, and quitting. Switching to another panel hides this menu and refreshes the target
 * panel.
 */
using UnityEngine;

public class MainMenu : MYGUI
{
    public OptionPanel Optionpanel;
    public SaveAndLoad Save;
    public GameObject ReStartMessage;
    public HelperWindow _HelpWindow;
    public void OpenOptionPanle()
    {
        Optionpanel.WholePanel.SetActive(true);
        WholePanel.SetActive(false);
        Optionpanel.UpdateUi();
    }
    public void OpenReStart()
    {
        ReStartMessage.SetActive(true);
    }
    public void CloseReStart()
    {
        ReStartMessage.SetActive(false);
    }
    public void OpenHelpPanel()
    {
        _HelpWindow.WholePanel.SetActive(true);
        WholePanel.SetActive(false);
        _HelpWindow.UpdateUI();
    }
    /// <summary>
    /// Deletes the saved data and quits without saving, unlike QuitGame, which saves first.
    /// </summary>
    public void OKReStart()
    {
        Save.DeleteData();
        Application.Quit();
    }
    public void QuitGame()
    {
        WholePanel.SetActive(false);
        Save.Save();
        Application.Quit();
    }
}
