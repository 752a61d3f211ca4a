/*
 * Shows an info panel for one computer seat, picked by index from the shared ComputerManager list.
 * Each OpenComNumN method stores its index and then calls updateui. updateui reads that stored
 * index, so the index must be set first. updateui opens the panel and fills it from the seat's
 * guest, or with placeholder text if the seat has no guest.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComputerInfo : MYGUI
{
    /// <summary>
    /// Index into comManager.computerGroup, set only by the OpenComNumN methods (0 to 20);
    /// computerGroup must have at least that many entries.
    /// </summary>
    int ComNum;
    public ComputerManager comManager;
    public GameObject InfoPanel;
    public Text StartTime_Text;
    public Text EndTime_Text;
    public Text Type_Text;
    public Text EatQuantity_Text;
    public Text Title_Text;
    /// <summary>
    /// Each of the 21 handlers works the same way; for example, OpenComNum3 shows entry 3 under the
    /// title "Computer3".
    /// </summary>
    public void OpenComNum0()
    {
        ComNum = 0;
        updateui();
    }
    public void OpenComNum1()
    {
        ComNum = 1;
        updateui();
    }
    public void OpenComNum2()
    {
        ComNum = 2;
        updateui();
    }
    public void OpenComNum3()
    {
        ComNum = 3;
        updateui();
    }
    public void OpenComNum4()
    {
        ComNum = 4;
        updateui();
    }
    public void OpenComNum5()
    {
        ComNum = 5;
        updateui();
    }
    public void OpenComNum6()
    {
        ComNum = 6;
        updateui();
    }
    public void OpenComNum7()
    {
        ComNum = 7;
        updateui();
    }
    public void OpenComNum8()
    {
        ComNum = 8;
        updateui();
    }
    public void OpenComNum9()
    {
        ComNum = 9;
        updateui();
    }
    public void OpenComNum10()
    {
        ComNum = 10;
        updateui();
    }
    public void OpenComNum11()
    {
        ComNum = 11;
        updateui();
    }
    public void OpenComNum12()
    {
        ComNum = 12;
        updateui();
    }
    public void OpenComNum13()
    {
        ComNum = 13;
        updateui();
    }
    public void OpenComNum14()
    {
        ComNum = 14;
        updateui();
    }
    public void OpenComNum15()
    {
        ComNum = 15;
        updateui();
    }
    public void OpenComNum16()
    {
        ComNum = 16;
        updateui();
    }
    public void OpenComNum17()
    {
        ComNum = 17;
        updateui();
    }
    public void OpenComNum18()
    {
        ComNum = 18;
        updateui();
    }
    public void OpenComNum19()
    {
        ComNum = 19;
        updateui();
    }
    public void OpenComNum20()
    {
        ComNum = 20;
        updateui();
    }
    /// <summary>
    /// Only hides the panel; the text fields keep their values until the next open rewrites them.
    /// </summary>
    public void CloseInfoPanel()
    {
        InfoPanel.SetActive(false);
    }
    void updateui()
    {
        InfoPanel.SetActive(true);
        Title_Text.text = ("Computer" + ComNum);
        // A null guest means the seat is unused, so all four fields get the same placeholder
        // string.
        if (comManager.computerGroup[ComNum].guest != null)
        {
            StartTime_Text.text = ("시작한 시간 : " + comManager.computerGroup[ComNum].guest.GetStartTime());
            // Joins the guest's end day and end time into one label.
            EndTime_Text.text = ("종료 시간 : Day - " + comManager.computerGroup[ComNum].guest.GetEndDay() + " " + comManager.computerGroup[ComNum].guest.GetEndTime());
            Type_Text.text = ("손님 유형 : " + comManager.computerGroup[ComNum].guest.GetGuestType());
            // The order count is read from the seat entry, not from the guest.
            EatQuantity_Text.text = ("사먹은 횟수 : " + comManager.computerGroup[ComNum].OrderQuantity);

        }
        else
        {
            StartTime_Text.text = ("사용중 아님");
            EndTime_Text.text = ("사용중 아님");
            Type_Text.text = ("사용중 아님");
            EatQuantity_Text.text = ("사용중 아님");
        }
    }
}
