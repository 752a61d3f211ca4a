/*
 * Lets the player buy CEO speed upgrades for 30000 each, up to three, and shows the current level
 * in CeoState_Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroUpgradePanel : MYGUI
{
    public Hero Ceo;
    public Text CeoState_Text;
    public InfoMessage message;
    public void UpgradeCEO()
    {
        if(int.Parse(GameInformation.Money) > 30000 && GameInformation.isMoneyMinus == false)
        {
            // Steps 0, 1 and 2 map to speeds 4.8, 5.2 and 5.6. Any higher step counts as maxed and
            // shows a message without charging. Money must be strictly above 30000 and not
            // negative.
            if(Ceo.SpeedUpgradeStep<=2)
            {
                GameInformation.AddOrMinusMoney(-30000);
                // This method reads SpeedUpgradeStep but does not change it, so the level UpdateUi
                // shows depends on Hero advancing the step.
                if (Ceo.SpeedUpgradeStep == 0)
                {
                    Ceo.SetSpeed(4.8f);
                }
                else if (Ceo.SpeedUpgradeStep == 1)
                {
                    Ceo.SetSpeed(5.2f);
                }
                else if (Ceo.SpeedUpgradeStep == 2)
                {
                    Ceo.SetSpeed(5.6f);
                }

                UpdateUi();
            }else
            {
                message.ShowInfoText("최대 업그레이드 입니다.");
            }
        }else
        {
            message.NotEnoughMoney();
        }
    }
    /// <summary>
    /// Only steps 0 to 3 have text. Any other value leaves the previous text in place.
    /// </summary>
    public void UpdateUi()
    {
        if(Ceo.SpeedUpgradeStep == 0)
        {
            CeoState_Text.text = "속도 레벨 : 0 ";
        }
        else if (Ceo.SpeedUpgradeStep == 1)
        {
            CeoState_Text.text = "속도 레벨 : 1";
        }
        else if (Ceo.SpeedUpgradeStep == 2)
        {
            CeoState_Text.text = "속도 레벨 : 2";
        }
        else if (Ceo.SpeedUpgradeStep == 3)
        {
            CeoState_Text.text = "속도 레벨 : 3";
        }
    }
}
