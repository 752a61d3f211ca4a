/*
 * Opens the panel's WholePanel and puts the given message in InfoText; two methods pass fixed
 * messages through ShowInfoText.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoMessage : MYGUI
{
    public Text InfoText;

    public void ShowInfoText(string _text)
    {
        WholePanel.SetActive(true);
        InfoText.text = _text;
    }

    public void NotEnoughMoney()
    {
        ShowInfoText("돈이 부족합니다.");
    }

    public void NotExpand()
    {
        ShowInfoText("아직 기능이 확장 되지 않았습니다.");
    }
}
