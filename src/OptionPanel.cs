/*
 * Option handlers that adjust camera zoom and toggle sound, storing both in GameInformation and
 * redrawing their controls.
 */
using UnityEngine;
using UnityEngine.UI;
public class OptionPanel : MYGUI {
    public Sprite SoundOnSprite, SoundOFFSprite;
    public Image SoundImage;
    public Text Camera_Distance_Text;
    public Camera MainCamera;

    /// <summary>
    /// CameraDistance stays within -5..5, and orthographicSize is 39 plus it, so it ranges from 34
    /// to 44 (distance 5 gives 44). At a limit the step is skipped, but the size and label are
    /// still reapplied.
    /// </summary>
    public void increaseCameraDistance()
    {
        if(GameInformation.CameraDistance < 5)
        {
            GameInformation.CameraDistance++;
        }
        MainCamera.orthographicSize = 39 + GameInformation.CameraDistance;
        UpdateUi();
    }
    public void DecreaseCameraDistance()
    {
        if (GameInformation.CameraDistance > -5)
        {
            GameInformation.CameraDistance--;
        }
        MainCamera.orthographicSize = 39 + GameInformation.CameraDistance;
        UpdateUi();
    }

    /// <summary>
    /// Flips isSound and swaps the icon to match.
    /// </summary>
    public void OnClickSoundBtn()
    {
        if (GameInformation.isSound)
        {
            SoundImage.sprite = SoundOFFSprite;
            GameInformation.isSound = false;
        }
        else
        {
            SoundImage.sprite = SoundOnSprite;
            GameInformation.isSound = true;
        }
    }

    public void UpdateUi()
    {
        Camera_Distance_Text.text = GameInformation.CameraDistance.ToString();
        if (GameInformation.isSound)
        {
            SoundImage.sprite = SoundOnSprite;
        }
        else
        {
            SoundImage.sprite = SoundOFFSprite;
        }
    }
}
