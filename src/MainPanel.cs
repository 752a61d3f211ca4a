/*
 * Routes the main screen's buttons to their panels. Most open methods play a click sound, activate
 * the target panel's WholePanel and then call its refresh method, so the panel shows current game
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPanel : MonoBehaviour
{
    public Opinion GuestOpinionPanel;
    public GameObject CeoActionGroup;
    public PartJobPanel PartJobPanel;
    public PurchasePanel PurchasePanel;
    public ManagementPanel ManagementPanel;
    public ExpandPanel ExpandPanel;
    public MainMenu Mainmenu;
    public HeroUpgradePanel HeroUpgradePanel;
    public InfoMessage message;
    public AudioController AudioControl;
    public GameObject ComputerInfoGroup;
    /// <summary>
    /// Unlike the panel openers below, this method and the CEO action toggles play no sound and
    /// call no refresh.
    /// </summary>
    public void OpenComputerInfoGroupPanel()
    {
        ComputerInfoGroup.SetActive(true);
    }
    public void OpenHeroUpgradePanel()
    {
        AudioControl.Play_BtnAudio();
        // This is gated by the CEO upgrade bought in ExpandPanel; until it is bought, only an info
        // message is shown.
        if (GameInformation.isExpandUpgradeCEO)
        {
            HeroUpgradePanel.WholePanel.SetActive(true);
            HeroUpgradePanel.UpdateUi();
        }else
        {
            message.ShowInfoText("아직 기능이 확장 되지 않았습니다.");
        }
    }
    public void OpenOpinion()
    {
        AudioControl.Play_InfoMessageAudio();
        GuestOpinionPanel.WholePanel.SetActive(true);
        GuestOpinionPanel.UnActiveMarkImage();
    }
    public void OpenCeoActionGroup()
    {
        CeoActionGroup.SetActive(true);
    }
    public void CancelCeoActionGroup()
    {
        CeoActionGroup.SetActive(false);
    }
    public void OpenPartJobPanel()
    {
        AudioControl.Play_BtnAudio();
        PartJobPanel.WholePanel.SetActive(true);
        PartJobPanel.UpdateUi();
    }
    public void OpenPurchasePanel()
    {
        AudioControl.Play_BtnAudio();
        PurchasePanel.WholePanel.SetActive(true);
        // All three sections of the purchase panel are refreshed after it becomes active.
        PurchasePanel.BuyProductPanelUiUpdate();
        PurchasePanel.GamePanelUiUpdate();
        PurchasePanel.BuyComputerPanelUiUpdate();
    }
    public void OpenManagementPanel()
    {
        AudioControl.Play_BtnAudio();
        ManagementPanel.WholePanel.SetActive(true);
        ManagementPanel.UpdateUI();
    }
    public void OpenExpandPanel()
    {
        AudioControl.Play_BtnAudio();
        ExpandPanel.WholePanel.SetActive(true);
        ExpandPanel.UpdateUi();
    }
    /// <summary>
    /// MainGuiUpdate also reaches this on Escape, and the notice is shown every time the menu
    /// opens.
    /// </summary>
    public void OpenMainMenu()
    {
        AudioControl.Play_BtnAudio();
        message.ShowInfoText("종료시에 현재 있는 손님들은 저장되지 않습니다.");
        Mainmenu.WholePanel.SetActive(true);
    }
}
