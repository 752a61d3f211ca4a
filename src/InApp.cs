/*
 * Connects the game to Unity IAP with one non-consumable product, registered under the same id for
 * Google Play. Start builds the configuration and initializes purchasing, and OnInitialized stores
 * the controller that OnPurchaseClicked needs. When that product is processed, it shows a message,
 * sets GameInformation.TempIndex to the value CameraMove checks, adds 500000 money and saves.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InApp : MonoBehaviour, IStoreListener
{
    private static InApp instance;
    private IStoreController controller;
    private IExtensionProvider extensions;
    /// <summary>
    /// Finds the InApp component on the object named _GM the first time it is read, then keeps it.
    /// </summary>
    public static InApp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.Find("_GM").GetComponent<InApp>();
            }
            return instance;
        }
    }
    public InfoMessage message;

    public SaveAndLoad save;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("add_camera_and_money", ProductType.NonConsumable, new IDs(){
            {"add_camera_and_money", GooglePlay.Name}
        });

        UnityPurchasing.Initialize(this, builder);
    }

    public void RemoveAdandMoney()
    {
        OnPurchaseClicked("add_camera_and_money");
    }

    public void AddDogandMoney()
    {
       
    }

    /// <summary>
    /// controller is assigned only in OnInitialized, so a purchase can start only after
    /// initialization has succeeded.
    /// </summary>
    public void OnPurchaseClicked(string productId)
    {
        controller.InitiatePurchase(productId);
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    /// <summary>
    /// Returning Complete tells Unity IAP the purchase is fully handled, so it is not delivered
    /// again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (string.Equals(e.purchasedProduct.definition.id, "add_camera_and_money"))
        {
            message.ShowInfoText("구매성공");
            GameInformation.TempIndex = 487559;
            GameInformation.AddOrMinusMoney(500000);
            // Saves at once so the unlock and the added money are stored together.
            save.Save();
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product i, PurchaseFailureReason p)
    {
    }
}
