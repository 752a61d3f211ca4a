/*
 * Drives the main screen's display. A coroutine started in Start runs every 0.1 seconds,
 * refreshing the time, day and reputation texts and animating a nine-digit money counter built
 * from sprite images. Each digit image flips around its Y axis toward the matching character of
 * GameInformation.Money and swaps its sprite at the midpoint of the flip. Update separately opens
 * the main menu whenever Escape is pressed.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class MainGuiUpdate : MonoBehaviour
{
    public StringBuilder builder = new StringBuilder();
    public Text Time_Text;
    public Text Day_Text;
    public Text Reputation_Text;
    /// <summary>
    /// This holds each digit's Y rotation in degrees during the flip. The three digit arrays are
    /// indexed in the same order as the characters of the Money string.
    /// </summary>
    public float[] NumRorationGroup = new float[9];
    public int[] intNumGroup = new int[9];
    public Image[] NumImageGroup = new Image[9];
    public Sprite[] NumSpriteGroup = new Sprite[10];
    public MainPanel mainPanel;

    void Start()
    {
        StartCoroutine(ChangeMoneySprite());
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            mainPanel.OpenMainMenu();
        }
    }
    IEnumerator ChangeMoneySprite()
    {
        while(true)
        {
            UpdateMainUi();
            for (int i = 0; i < NumImageGroup.Length; i++)
            {
                if (!GameInformation.isMoneyMinus) {
                    NumImageGroup[i].color = Color.green;
                } else {
                    NumImageGroup[i].color = Color.red;
                }
                // Recovers which digit an image currently shows from its sprite's name. If no name
                // matches, intNumGroup keeps its previous value.
                if (NumImageGroup[i].sprite.name.Equals("Num0_Sprite"))
                {
                    intNumGroup[i] = 0;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num1_Sprite"))
                {
                    intNumGroup[i] = 1;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num2_Sprite"))
                {
                    intNumGroup[i] = 2;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num3_Sprite"))
                {
                    intNumGroup[i] = 3;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num4_Sprite"))
                {
                    intNumGroup[i] = 4;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num5_Sprite"))
                {
                    intNumGroup[i] = 5;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num6_Sprite"))
                {
                    intNumGroup[i] = 6;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num7_Sprite"))
                {
                    intNumGroup[i] = 7;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num8_Sprite"))
                {
                    intNumGroup[i] = 8;
                }
                else if (NumImageGroup[i].sprite.name.Equals("Num9_Sprite"))
                {
                    intNumGroup[i] = 9;
                }
            }
            // The loop below reads charNum[0..8], so Money must be at least nine characters long
            // and each of those characters must be a digit.
            char[] charNum = GameInformation.Money.ToCharArray();
            for (int i = 0; i < intNumGroup.Length; i++)
            {
                if (!intNumGroup[i].Equals(int.Parse(charNum[i].ToString())))
                {
                    // Worked example: an image showing 3 while Money has 7 there turns 10 degrees
                    // per tick. On the ninth tick, about 0.9 s, it reaches 90, takes
                    // NumSpriteGroup[7] and resets to 0; the next tick finds a match and holds at
                    // 0. This settles only if NumSpriteGroup[k] is named "Numk_Sprite".
                    NumRorationGroup[i] = NumRorationGroup[i] + 10;
                    if (NumRorationGroup[i] >= 90)
                    {
                        NumImageGroup[i].sprite = NumSpriteGroup[int.Parse(charNum[i].ToString())];
                        NumRorationGroup[i] = 0;
                    }
                    NumImageGroup[i].transform.rotation = Quaternion.Euler(0, NumRorationGroup[i], 0);
                }
                else
                {
                    NumImageGroup[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                }

            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    private void UpdateMainUi()
    {
        // The builder is cleared and reused on each tick instead of building a new one for the
        // clock text.
        builder.Remove(0, builder.Length);
        // The clock places each back_ field before its front_ field, for hours and then minutes.
        builder.Append(GameInformation.GameTime.back_hour);
        builder.Append(GameInformation.GameTime.front_hour);
        builder.Append(" : ");
        builder.Append(GameInformation.GameTime.back_minute);
        builder.Append(GameInformation.GameTime.front_minute);
        Time_Text.text = builder.ToString();

        Day_Text.text = "Day " + GameInformation.Day;
        
        Reputation_Text.text = GameInformation.Reputation.ToString();
    }
}
