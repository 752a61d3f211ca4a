/*
 * Keeps a rolling log of the five latest guest opinions and applies each opinion's reputation
 * change to GameInformation. Each new entry overwrites the oldest text slot. It also lights
 * MarkImage while the panel is closed, and UnActiveMarkImage clears that mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class Opinion : MYGUI
{
    public Text[] Opinion_Text = new Text[5];
    /// <summary>
    /// Next slot in Opinion_Text. It wraps from 4 back to 0, so the sixth opinion overwrites the
    /// first.
    /// </summary>
    int TurnNumber = 0;

    public Image MarkImage;

    public static class OpinionType
    {
        public const int HERO = 0;
    }

    public void UnActiveMarkImage()
    {
        MarkImage.gameObject.SetActive(false);
    }


    public void AddGuestOpinion(string _opinion, int _Result_Reputation = 0)
    {
        if(WholePanel.activeSelf == false)
        {
            MarkImage.gameObject.SetActive(true);
        }
        GameInformation.Reputation += _Result_Reputation;
        
        Opinion_Text[TurnNumber].text = AddSomePointGuestOpinion(_opinion,_Result_Reputation);
        TurnNumber++;
        if(TurnNumber == 5)
        {
            TurnNumber = 0;
        }
    }

    /// <summary>
    /// Prefixes the game time by joining the two hour fields and the two minute fields; for
    /// example, back_hour 1, front_hour 4, back_minute 0 and front_minute 5 give "14 : 05 - ". A
    /// nonzero change appends a reputation increased or decreased note, and negative amounts print
    /// with their minus sign.
    /// </summary>
    string AddSomePointGuestOpinion(string _opinion,int _Result_Reputation)
    {
        if(_Result_Reputation == 0)
        {
            return GameInformation.GameTime.back_hour.ToString() + GameInformation.GameTime.front_hour + " : "
                + GameInformation.GameTime.back_minute + GameInformation.GameTime.front_minute + " - " + _opinion;
        }
        else if (_Result_Reputation > 0)
        {
            return GameInformation.GameTime.back_hour.ToString() + GameInformation.GameTime.front_hour + " : "
                + GameInformation.GameTime.back_minute + GameInformation.GameTime.front_minute + " - " + _opinion
                + "(평판 "+ _Result_Reputation + " 증가)";
        }
        else 
        {
            return GameInformation.GameTime.back_hour.ToString() + GameInformation.GameTime.front_hour + " : "
                + GameInformation.GameTime.back_minute + GameInformation.GameTime.front_minute + " - " + _opinion
                + "(평판 " + _Result_Reputation + " 감소)";
        }
    }
}
