/*
 * Moves the main camera through four fixed viewpoints, one step per call. It does so only after
 * GameInformation.TempIndex holds the same value that InApp.ProcessPurchase writes; otherwise it
 * shows an info message. CameraType remembers which view comes next and wraps from 3 back to 0.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Starts at 1, so the first call jumps to the view at (24, 18, 67) rather than the one under
    /// CameraType 0.
    /// </summary>
    private int CameraType = 1;
    public Camera MainCamera;
    public InfoMessage message;

    public void CamearMove()
    {
        if (GameInformation.TempIndex == 487559)
        {
            if (CameraType == 0)
            {
                CameraType++;
                MainCamera.transform.position = new Vector3(-2, 18, 67);
                MainCamera.transform.rotation = Quaternion.Euler(35, 45, 0);
                MainCamera.orthographicSize = 39;
                return;
            }
            if (CameraType == 1)
            {
                CameraType++;
                MainCamera.transform.position = new Vector3(24, 18, 67);
                MainCamera.transform.rotation = Quaternion.Euler(35, -45, 0);
                MainCamera.orthographicSize = 39;
                return;
            }
            if (CameraType == 2)
            {
                CameraType++;
                MainCamera.transform.position = new Vector3(24.5f, 20, 90);
                MainCamera.transform.rotation = Quaternion.Euler(40, -130, 0);
                MainCamera.orthographicSize = 39;
                return;
            }
            // Last step of the loop: CameraType returns to 0, and this view uses orthographic size
            // 20 where the others use 39.
            if (CameraType == 3)
            {
                CameraType = 0;
                MainCamera.transform.position = new Vector3(11.7f, 10, 61.4f);
                MainCamera.transform.rotation = Quaternion.Euler(30, 20, 0);
                MainCamera.orthographicSize = 20;
                return;
            }
        }
        else
        {
            // Reached whenever TempIndex has not been set by the purchase, no matter what
            // CameraType is.
            message.ShowInfoText("아직 카메라 기능이 확장 되지 않았습니다.");
        }


    }
}
