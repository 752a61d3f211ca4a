/*
 * Sets the size of every Text found in Awake from the screen width. fontSize is the width times
 * TextScale, or times TextScale + 0.008 when the font is not named "1". Example: a screen 1080
 * pixels wide gives 54, or 62 after truncating 62.64.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSeting : MonoBehaviour
{
    public Text[] text = new Text[400];
    public float TextScale = 0.05f;

    private void Awake()
    {
        // Replaces the 400-slot array with every loaded Text, inactive ones included.
        text = Resources.FindObjectsOfTypeAll<Text>();

        for (int i = 0; i < text.Length; i++)
        {
            try
            {
                if (text[i] == null)
                {
                    // Stops at the first null entry instead of skipping it, so later entries keep
                    // their size.
                    break;
                }

                // An exception from any entry, for example one with no font, is caught and
                // ignored, and the loop goes on.
                if (text[i].font.name.Equals("1"))
                {
                    text[i].fontSize = (int)(Screen.width * TextScale);
                }
                else
                {
                    text[i].fontSize = (int)(Screen.width * (TextScale + 0.008f));
                }
            }
            catch
            {

            }
        }
    }
}
