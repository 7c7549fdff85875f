using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener that registers the coin, gem and upgrade products, starts purchases and hands
/// each completed purchase to GameManager or PlayerSelection.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static so the store connection outlives this component. A new instance in a reloaded scene
    /// finds it set and Start skips initialising again.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// These identifiers must match the product ids set up in the app stores. ProcessPurchase
    /// compares against them with ordinal, case-sensitive matching.
    /// </summary>
    public static string PRODUCT_6500_COINS = "coins6500";
    public static string PRODUCT_80000_COINS = "coins80000";
    public static string PRODUCT_260000_COINS = "coins260000";
    public static string PRODUCT_750000_COINS = "coins750000";
    public static string PRODUCT_5_GEMS = "gems5dc";
    public static string PRODUCT_30_GEMS = "gems30";
    public static string PRODUCT_80_GEMS = "gems80";
    public static string PRODUCT_160_GEMS = "gems160";
    public static string PRODUCT_750_GEMS = "gems750";

    public static string PRODUCT_Upgrade_1 = "upgrade1";
    public static string PRODUCT_Upgrade_2 = "upgrade2";
    public static string PRODUCT_Upgrade_3 = "upgrade3";
    public static string PRODUCT_Upgrade_4 = "upgrade4";
    public static string PRODUCT_Upgrade_5 = "upgrade5c";

    /// <summary>
    /// Set by Buy35GemsRelive so that a completed 30-gem purchase also starts the relive countdown.
    /// </summary>
    public static bool isRelive = false;

    /// <summary>
    /// Each flag marks which special player the next Upgrade_5 purchase unlocks. ProcessPurchase
    /// reads them, and only Awake clears them.
    /// </summary>
    public static bool BoughtPlayer1;
    public static bool BoughtPlayer2;
    public static bool BoughtPlayer3;
    public static bool BoughtPlayer4;
    public static bool BoughtPlayer5;
    public static bool BoughtPlayer6;
    public static bool BoughtPlayer7;
    public static bool BoughtPlayer8;
    public static bool BoughtPlayer9;
    public static bool BoughtPlayer10;
    public static bool BoughtPlayer11;

    PlayerSelection PS;

    public static IAPManager Instance { get; set; }
    private void Awake()
    {
        Instance = this;
      // FindObjectOfType returns null when no PlayerSelection is in the scene. Only
      // TestUnlockButton uses this reference; ProcessPurchase goes through
      // PlayerSelection.Instance.
      PS = FindObjectOfType<PlayerSelection>();
        BoughtPlayer1 = false;
        BoughtPlayer2 = false;
        BoughtPlayer3 = false;
        BoughtPlayer4 = false;
        BoughtPlayer5 = false;
        BoughtPlayer6 = false;
        BoughtPlayer7 = false;
        BoughtPlayer8 = false;
        BoughtPlayer9 = false;
        BoughtPlayer10 = false;
        BoughtPlayer11 = false;

    }


    // Use this for initialization
    void Start()
    {
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // Guards against a second Initialize call while a store connection already exists.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.

        builder.AddProduct(PRODUCT_6500_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_80000_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_260000_COINS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_750000_COINS, ProductType.Consumable);


        builder.AddProduct(PRODUCT_5_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_30_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_80_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_160_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_750_GEMS, ProductType.Consumable);

        builder.AddProduct(PRODUCT_Upgrade_1, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_Upgrade_2, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_Upgrade_3, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_Upgrade_4, ProductType.NonConsumable);
        // Unlike the other upgrades, the player-unlock product is consumable, so the same id can
        // be bought again for each special player.
        builder.AddProduct(PRODUCT_Upgrade_5, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// All BuyPlayer methods share one store product. The flag set first is what tells
    /// ProcessPurchase which player was paid for, and it is set before the store responds.
    /// </summary>
    public void BuyPlayer1()
    {
        BoughtPlayer1 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer2()
    {
        BoughtPlayer2 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer3()
    {
        BoughtPlayer3 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer4()
    {
        BoughtPlayer4 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer5()
    {
        BoughtPlayer5 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer6()
    {
        BoughtPlayer6 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer7()
    {
        BoughtPlayer7 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer8()
    {
        BoughtPlayer8 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer9()
    {
        BoughtPlayer9 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer10()
    {
        BoughtPlayer10 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void BuyPlayer11()
    {
        BoughtPlayer11 = true;
        BuyProductID(PRODUCT_Upgrade_5);
    }

    public void Buy6500Coins()
    {
        BuyProductID(PRODUCT_6500_COINS);
    }

    public void Buy80000Coins()
    {
        BuyProductID(PRODUCT_80000_COINS);
    }

    public void Buy260000Coins()
    {
        BuyProductID(PRODUCT_260000_COINS);
    }

    public void Buy750000Coins()
    {
        BuyProductID(PRODUCT_750000_COINS);
    }

    public void Buy5Gems()
    {
        BuyProductID(PRODUCT_5_GEMS);
    }

    /// <summary>
    /// Uses the 30-gem product. The isRelive flag is the only difference from Buy30Gems.
    /// </summary>
    public void Buy35GemsRelive()
    {
        isRelive = true;
        BuyProductID(PRODUCT_30_GEMS);
    }

    public void Buy30Gems()
    {
        BuyProductID(PRODUCT_30_GEMS);
    }

    public void Buy80Gems()
    {
        BuyProductID(PRODUCT_80_GEMS);
    }

    public void Buy160Gems()
    {
        BuyProductID(PRODUCT_160_GEMS);
    }

    public void Buy750Gems()
    {
        BuyProductID(PRODUCT_750_GEMS);
    }

    public void BuyUpgrade1()
    {
        BuyProductID(PRODUCT_Upgrade_1);
    }

    public void BuyUpgrade2()
    {
        BuyProductID(PRODUCT_Upgrade_2);
    }

    public void BuyUpgrade3()
    {
        BuyProductID(PRODUCT_Upgrade_3);
    }

    public void BuyUpgrade4()
    {
        BuyProductID(PRODUCT_Upgrade_4);
    }


    /// <summary>
    /// Only logs when the store isn't initialised or the product isn't available, so callers get no
    /// failure signal.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Unity IAP calls this for each completed or restored purchase, possibly on a later launch, so
    /// rewards must be granted here before returning.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_6500_COINS, StringComparison.Ordinal))
        {
            Debug.Log("You Just bought 50 Gold!");
            GameManager.Instance.buyBigHeapCoins();
        }
        // Or ... a consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_80000_COINS, StringComparison.Ordinal))
        {
            GameManager.Instance.buyBagOfCoins();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_260000_COINS, StringComparison.Ordinal))
        {
           GameManager.Instance.buyChestOfCoins();
        }
        // Or ... a consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_750000_COINS, StringComparison.Ordinal))
        {
           GameManager.Instance.buyVaultOfCoins();
        }

        // Or ... a consumable product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5_GEMS, StringComparison.Ordinal))
        {
            GameManager.Instance.buySmallPackOfGems();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_30_GEMS, StringComparison.Ordinal))
        {
            GameManager.Instance.buyHandfullOfGems();
            if (isRelive == true)
            {
                GameManager.Instance.ReliveCountDown();
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_80_GEMS, StringComparison.Ordinal))
        {
           GameManager.Instance.buyManyGems();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_160_GEMS, StringComparison.Ordinal))
        {
            GameManager.Instance.buyLotManyGems();
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_750_GEMS, StringComparison.Ordinal))
        {
           GameManager.Instance.buymanyManyGems();
        }

        //Upgrades from here on

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Upgrade_1, StringComparison.Ordinal))
        {
            GameManager.Instance.UpGrade1();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Upgrade_2, StringComparison.Ordinal))
        {
            GameManager.Instance.UpGrade2();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Upgrade_3, StringComparison.Ordinal))
        {
            GameManager.Instance.UpGrade3();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Upgrade_4, StringComparison.Ordinal))
        {
            GameManager.Instance.UpGrade4();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Upgrade_5, StringComparison.Ordinal))
        {
            // Every flag that is set unlocks its player, so one purchase can grant several. Each
            // call passes a fixed number, for example BoughtPlayer3 passes 6. These numbers must
            // stay in step with what PlayerSelection expects.
            if(BoughtPlayer1 == true)
            {
                Debug.Log("Purchased me");
                PlayerSelection.Instance.specialPlayer(0);
            }

            if(BoughtPlayer2==true)
            {
                PlayerSelection.Instance.specialPlayer1(2);
            }

            if (BoughtPlayer3 == true)
            {
                PlayerSelection.Instance.specialPlayer2(6);
            }

            if (BoughtPlayer4 == true)
            {
                PlayerSelection.Instance.specialPlayer3(7);
            }

            if (BoughtPlayer5 == true)
            {
                PlayerSelection.Instance.specialPlayer4(8);
            }

            if (BoughtPlayer6 == true)
            {
                PlayerSelection.Instance.specialPlayer5(9);
            }

            if (BoughtPlayer7 == true)
            {
                PlayerSelection.Instance.specialPlayer6(11);
            }

            if (BoughtPlayer8 == true)
            {
                PlayerSelection.Instance.specialPlayer7(12);
            }

            if (BoughtPlayer9 == true)
            {
                PlayerSelection.Instance.specialPlayer8(13);
            }

            if (BoughtPlayer10 == true)
            {
                PlayerSelection.Instance.specialPlayer9(14);
            }
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete tells Unity IAP the purchase is fully handled, so it is not delivered again on
        // the next launch. This also applies to unrecognised ids.
        return PurchaseProcessingResult.Complete;
    }




    /// <summary>
    /// The store-specific id is logged here, and it can differ from the general id used in
    /// BuyProductID.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void TestUnlockButton()
    {
        // Unlocks without any store purchase, through the reference found in Awake.
        PS.specialPlayer2(2);
        Debug.Log("Button Pressed");
    }

}
