/*
 * Base panel component whose CancelPanel hides the assigned WholePanel.
 */
using UnityEngine;

public class MYGUI : MonoBehaviour
{
    public GameObject WholePanel;


    public void CancelPanel()
    {
        WholePanel.SetActive(false);
    }
}
