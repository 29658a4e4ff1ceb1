/*
 * Registers eleven consumable products with the Unity IAP store, starts purchases by product ID,
 * and grants rewards when the store reports a completed purchase. Start calls InitializePurchasing
 * only while the static store controller is null, and the store answers by calling OnInitialized,
 * which keeps the controller and extension provider that every buy and restore call checks first.
 * The public Buy methods feed BuyProductID, and the store later calls ProcessPurchase, which
 * writes coins and unlock flags to PlayerPrefs and hides menu objects on any MainMenu or
 * LevelSelect found in the scene.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a store connection made by one Purchaser instance is kept across scene loads and
    /// reused by later instances.
    /// </summary>
    private static IStoreController m_StoreController; 
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Product IDs passed to BuyProductID and matched in ProcessPurchase; they are public static
    /// and not readonly, so changing one at runtime changes both buying and reward handling.
    /// </summary>
    public static string kProductIDCar1Consumable = "01_constablepack";
    public static string kProductIDCar2Consumable = "02_inspectorpack";
    public static string kProductIDCar3Consumable = "03_assistantpack";
    public static string kProductIDCar4Consumable = "04_deputypack";
    public static string kProductIDCar5Consumable = "05_chiefpack";

    public static string kProductIDCar6Consumable = "06_unlockallpack";
    public static string kProductIDCar7Consumable = "specialoffer_offroadpolice";
    public static string kProductIDCar8Consumable = "08_unlock_alllevels";
    public static string kProductIDCar9Consumable = "09_remove_ads";
    public static string kProductIDCar10Consumable = "10_unlockfull";
    public static string kProductIDCar11Consumable = "06_sixpack";

    /// <summary>
    /// Store-specific IDs registered for Google Play; each holds the same text as its matching
    /// kProductID field.
    /// </summary>
    private static string kProductNameCar1Consumable = "01_constablepack";
    private static string kProductNameCar2Consumable = "02_inspectorpack";
    private static string kProductNameCar3Consumable = "03_assistantpack";
    private static string kProductNameCar4Consumable = "04_deputypack";
    private static string kProductNameCar5Consumable = "05_chiefpack";
    private static string kProductNameCar6Consumable = "06_unlockallpack";
    private static string kProductNameCar7Consumable = "specialoffer_offroadpolice";
    private static string kProductNameCar8Consumable = "08_unlock_alllevels";
    private static string kProductNameCar9Consumable = "09_remove_ads";
    private static string kProductNameCar10Consumable = "10_unlockfull";
    private static string kProductNameCar11Consumable = "06_sixpack";

    /// <summary>
    /// Holds the new coin total between reading and writing PlayerPrefs in ProcessPurchase.
    /// </summary>
    int totalCash;
    public GameObject restoreBtnObj;
    public GameObject toHideMenu;
    public LevelSelect levelselectObj; 
    public MainMenu mainmenuObj;

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    //call this function to initialize the purchasing system 
    public void InitializePurchasing()
    {
        // Returns early once OnInitialized has stored both store objects.
        if (IsInitialized())
        {
            return;
        }
        // Every product is added as Consumable, so the store allows buying it again; the unlock
        // packs keep their effect through PlayerPrefs flags written in ProcessPurchase.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductIDCar1Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar1Consumable, GooglePlay.Name }
        });

        builder.AddProduct(kProductIDCar2Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar2Consumable, GooglePlay.Name }
        });

        builder.AddProduct(kProductIDCar3Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar3Consumable, GooglePlay.Name }
        });

        builder.AddProduct(kProductIDCar4Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar4Consumable, GooglePlay.Name }
        });

        builder.AddProduct(kProductIDCar5Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar5Consumable, GooglePlay.Name }

        });

        builder.AddProduct(kProductIDCar6Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar6Consumable, GooglePlay.Name }

        });

        builder.AddProduct(kProductIDCar7Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar7Consumable, GooglePlay.Name }

        });
        builder.AddProduct(kProductIDCar8Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar8Consumable, GooglePlay.Name }

        });
        builder.AddProduct(kProductIDCar9Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar9Consumable, GooglePlay.Name }

        });
        builder.AddProduct(kProductIDCar10Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar10Consumable, GooglePlay.Name }

        });
        builder.AddProduct(kProductIDCar11Consumable, ProductType.Consumable, new IDs
        {
            { kProductNameCar11Consumable, GooglePlay.Name }

        });
        // Initialization is asynchronous: the store later calls OnInitialized or
        // OnInitializeFailed on this object, and BuyProductID only logs a failure until the former
        // has run.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {

        // Both objects are set together in OnInitialized, so this becomes true only after a
        // successful store initialization.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumable()
    {
    }
    public void BuyNonConsumable()
    {
    }
    public void BuySubscription()
    {
    }
    public void RemoveAds()
    {
    }

    public void BuyCarPack1()
    {
        BuyProductID(kProductIDCar1Consumable);
    }

    public void BuyCarPack2()
    {
        BuyProductID(kProductIDCar2Consumable);
    }

    public void BuyICarPack3()
    {
        BuyProductID(kProductIDCar3Consumable);
    }

    public void BuyICarPack4()
    {
        BuyProductID(kProductIDCar4Consumable);
    }

    public void BuyICarPack5()
    {
        BuyProductID(kProductIDCar5Consumable);
    }
    public void BuyICarPack6()
    {
        // This buys the kProductIDCar11Consumable product, while BuyICarPack6UnlockAllCars buys
        // kProductIDCar6Consumable; button wiring must follow the method, not the number in its
        // name.
        BuyProductID(kProductIDCar11Consumable);
    }

    public void BuyICarPack6UnlockAllCars()
    {
        BuyProductID(kProductIDCar6Consumable);
    }

    public void BuyICarPack7SpecialOffer()
    {
        BuyProductID(kProductIDCar7Consumable);
    }

    public void BuyICarPack8AllLevels()
    {
        BuyProductID(kProductIDCar8Consumable);
    }
    public void BuyICarPack9RemoveAds()
    {
        BuyProductID(kProductIDCar9Consumable);
    }
    public void BuyICarPack10UnlockFullGame()
    {
        BuyProductID(kProductIDCar10Consumable);
    }
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID returns null for an ID that was never registered, which falls through to the
            // failure log below.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // This only starts the purchase; rewards are granted later in ProcessPurchase, or
                // the store calls OnPurchaseFailed instead.
                m_StoreController.InitiatePurchase(product);
            }

            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }

       }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring is attempted only on iPhone and macOS players; other platforms just log.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback runs later with the store's result; on success the restore button is
            // hidden if it is assigned.
            apple.RestoreTransactions((result) =>
            {
                if (result)
                {
                    if (restoreBtnObj != null)
                        restoreBtnObj.SetActive(false);
                 }

                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }

        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //called when inilization complete
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Because these fields are static, storing them makes IsInitialized true for every
        // Purchaser instance.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
      
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only logs; the static fields stay null, so Start on a later instance tries to initialize
        // again.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Called by the store for each successful purchase; the product ID is compared ordinally and
    /// case-sensitively against the kProductID fields in a fixed order, and exactly one branch
    /// runs. Coin packs add to the saved Tcoins total, for example 2,500 saved coins plus pack 2
    /// gives 37,500.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        //player buy car pack 1
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar1Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            // GetInt returns 0 when Tcoins was never saved, so a first purchase of pack 1 leaves
            // exactly 10,000 coins.
            totalCash = PlayerPrefs.GetInt("Tcoins") + 10000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            // Every coin pack also sets isPurchased to 1; repeated purchases keep it at 1.
            PlayerPrefs.SetInt("isPurchased", 1);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar2Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            totalCash = PlayerPrefs.GetInt("Tcoins") + 35000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            PlayerPrefs.SetInt("isPurchased", 1);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar3Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            totalCash = PlayerPrefs.GetInt("Tcoins") + 60000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            PlayerPrefs.SetInt("isPurchased", 1);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar4Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            totalCash = PlayerPrefs.GetInt("Tcoins") + 95000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            PlayerPrefs.SetInt("isPurchased", 1);
        }
          else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar5Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            totalCash = PlayerPrefs.GetInt("Tcoins") + 150000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            PlayerPrefs.SetInt("isPurchased", 1);
        }
          else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar11Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            totalCash = PlayerPrefs.GetInt("Tcoins") + 500000;
            PlayerPrefs.SetInt("Tcoins", totalCash);

            PlayerPrefs.SetInt("isPurchased", 1);
        } 

         else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar6Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Sets all five car keys, Car0 to Car4, to 3; the full unlock branch below writes the
            // same value.
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("Car1", 3);
            PlayerPrefs.SetInt("Car2", 3);
            PlayerPrefs.SetInt("Car3", 3);
            PlayerPrefs.SetInt("Car4", 3);

            // The static MainMenu flag and UnlockAll are set whether or not a MainMenu exists in
            // the current scene; the menu object below is hidden only when one is found.
            MainMenu.isFirstGarageEntered = true;
            PlayerPrefs.SetInt("UnlockAll", 1);

            // FindObjectOfType returns null when no active MainMenu is in the scene, and the null
            // check keeps the purchase from throwing in that case.
            mainmenuObj = FindObjectOfType<MainMenu>();
            if (mainmenuObj != null)
            {
                mainmenuObj.unlockallvehicleonStart.SetActive(false);
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar7Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            // The special offer grants 1,000 coins, turns on RemoveAds and Spacial, and sets Car2
            // to 1 rather than the 3 used by the unlock-all branches.
            totalCash = PlayerPrefs.GetInt("Tcoins") + 1000;
            PlayerPrefs.SetInt("Tcoins", totalCash);
            PlayerPrefs.SetInt("RemoveAds", 1);
            PlayerPrefs.SetInt("Car2", 1);
            PlayerPrefs.SetInt("Spacial", 1);
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar8Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // ArrivalLevelNum is written before UnlockLevels is called on any LevelSelect in the
            // scene.
            PlayerPrefs.SetInt("ArrivalLevelNum", 20);

            levelselectObj = FindObjectOfType<LevelSelect>();
            if (levelselectObj != null)
            {
                levelselectObj.UnlockLevels();
            }
            PlayerPrefs.SetInt("UnlockAllLevels", 1);
            MainMenu.isFirstLevelsEntered = true;

            mainmenuObj = FindObjectOfType<MainMenu>();
            if (mainmenuObj != null)
            {
                mainmenuObj.UnlockAllLevels.SetActive(false);
                mainmenuObj.unlockalllevelsonStart.SetActive(false);
            }
        }



        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar9Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt("RemoveAds", 1);

            mainmenuObj = FindObjectOfType<MainMenu>();
            if (mainmenuObj != null)
            {
                mainmenuObj.removeadsbuyObj.SetActive(false);
            }
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCar10Consumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The full unlock combines the remove-ads, all-levels and all-cars branches above, and
            // also sets UnlockFullGame and all three MainMenu first-entry flags.
            PlayerPrefs.SetInt("RemoveAds", 1);
            PlayerPrefs.SetInt("Spacial", 1);
            PlayerPrefs.SetInt("UnlockFullGame", 1);
            /******Unlock Levels*******/
            PlayerPrefs.SetInt("ArrivalLevelNum", 20);
            PlayerPrefs.SetInt("UnlockAllLevels", 1);
            /****End Unlock Levels ******/

            /*****Unlock Cars*****/
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("Car1", 3);
            PlayerPrefs.SetInt("Car2", 3);
            PlayerPrefs.SetInt("Car3", 3);
            PlayerPrefs.SetInt("Car4", 3);
            /*****End Unlock Cars*****/
            MainMenu.isFirstHomeEntered = true;
            MainMenu.isFirstGarageEntered = true;
            MainMenu.isFirstLevelsEntered = true;

            PlayerPrefs.SetInt("UnlockAll", 1);

            levelselectObj = FindObjectOfType<LevelSelect>();
            if (levelselectObj != null)
            {
                levelselectObj.UnlockLevels();
            }
            mainmenuObj = FindObjectOfType<MainMenu>();
            if (mainmenuObj != null)
            {
                // These five menu objects are used without null checks, so each must be assigned
                // on the MainMenu found here.
                mainmenuObj.removeadsbuyObj.SetActive(false);

                mainmenuObj.fulladsbuyObj.SetActive(false);
                mainmenuObj.UnlockAllLevels.SetActive(false);
                mainmenuObj.unlockeverythingsonStart.SetActive(false);
                mainmenuObj.unlockallvehicleonStart.SetActive(false);
            }
        }
        // an unknown product has been purchased
        else
        {
            // An unrecognized ID grants nothing but is still reported as Complete below.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Complete tells the store the purchase is finished, so it is consumed and not delivered
        // again; rewards have already been saved to PlayerPrefs at this point.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID rather than the product ID, along with the store's failure
        // reason; no reward is granted.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
