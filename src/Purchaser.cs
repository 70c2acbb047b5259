using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Persistent purchase handler. The store controller is static, so one initialization serves every
/// scene.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{


    /// <summary>
    /// The four IDs map in order to product to product3, price1 to price4, and P1Coins[0] to
    /// P1Coins[3].
    /// </summary>
    public static string kProductIDConsumable = "com.zombie.200";
    public static string kProductIDConsumable1 = "com.zombie.500";
    public static string kProductIDConsumable2 = "com.zombie.1000";
    public static string kProductIDConsumable3 = "com.zombie.2000";

    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    public static Product product;
    public static Product product1;
    public static Product product2;
    public static Product product3;
    public static Product product4;
 
    public static Product removeAds;
    public static Product unloackAll;
    public int[] P1Coins;




	public static Purchaser instance
	{
		get;
		set;
	}

	public void Awake()
	{
		// A second copy is destroyed, so only the first instance keeps handling store callbacks.
		if (instance != null)
			Destroy(gameObject);
	}

	void Start()
	{
		// A duplicate queued for destruction in Awake leaves the kept instance in place.
		if (instance != null)
			return;
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		if (m_StoreController == null)
		{
			InitializePurchasing();
			// Initialization finishes asynchronously, so this call usually logs "not initialized".
			// OnInitialized runs it again once the controller is set.
			BuyProductID();


		}
	}

	public void InitializePurchasing()
	{
		// Skips a second Initialize once both references are set.
		if (IsInitialized())
		{
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		//Add products that will be purchasable and indicate its type.
		builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable1, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable2, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable3, ProductType.Consumable);

		UnityPurchasing.Initialize(this, builder);
	}


	private bool IsInitialized()
	{

		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	/// <summary>
	/// product stays null until BuyProductID runs after initialization, and a null product starts
	/// no purchase.
	/// </summary>
	public void BuyConsumable()
	{
		print("dmfjvdmkkm------------" + product);
		StartCoroutine(CheckConnection(product));
		// Buy the consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.
    }

	public void BuyConsumable1()
	{
		StartCoroutine(CheckConnection(product1));
		// Buy the consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.
	}
	public void BuyConsumable2()
	{
		StartCoroutine(CheckConnection(product2));
		// Buy the consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.
	}
	public void BuyConsumable3()
	{
		StartCoroutine(CheckConnection(product3));
		// Buy the consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.
	}

	/// <summary>
	/// Despite the name, this buys nothing. It caches the four Product references and saves their
	/// localized prices to PlayerPrefs for display.
	/// </summary>
	void BuyProductID()
    {
        
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{

			// ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
			product = m_StoreController.products.WithID(kProductIDConsumable);
			product1 = m_StoreController.products.WithID(kProductIDConsumable1);
			product2 = m_StoreController.products.WithID(kProductIDConsumable2);
			product3 = m_StoreController.products.WithID(kProductIDConsumable3);

			if (product != null && product.availableToPurchase)
			{
                PlayerPrefs.SetString("price1", product.metadata.localizedPriceString);
                print("product.metadata.localizedPriceString--> " + product.metadata.localizedPriceString);
            }

            if (product1 != null && product1.availableToPurchase)
            {
                PlayerPrefs.SetString("price2", product1.metadata.localizedPriceString);
                print("product1.metadata.localizedPriceString--> " + product1.metadata.localizedPriceString);
            }
            if (product2 != null && product2.availableToPurchase)
            {
                PlayerPrefs.SetString("price3", product2.metadata.localizedPriceString);
                print("product2.metadata.localizedPriceString--> " + product2.metadata.localizedPriceString);
            }
            // The else below belongs only to this product3 check, so it logs for product3 alone.
            if (product3 != null && product3.availableToPurchase)
            {
                PlayerPrefs.SetString("price4", product3.metadata.localizedPriceString);
                print("product3.metadata.localizedPriceString--> " + product3.metadata.localizedPriceString);
            }
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiailization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	/// <summary>
	/// Fetches a web page as a connectivity probe before starting a purchase. Any error skips the
	/// purchase.
	/// </summary>
	IEnumerator CheckConnection(Product product)

	{
		WWW www = new WWW("https://www.google.com");
		yield return www;
		if (www.error == null)
		{
			if (product != null)
			{
				m_StoreController.InitiatePurchase(product);
            }
			else
			{
				print("product == 0  ---------null---");
				// Time is resumed here because no purchase callback will follow. After a started
				// purchase, ProcessPurchase resumes it.
				Time.timeScale = 1;
			}
		}
		else
		{
			Time.timeScale = 1;
		}
		// Releases the request once its result has been read.
		www.Dispose();



	}



	//  
	// --- IStoreListener
	//

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
        // Now that the controller exists, the products and their prices can be read.
        BuyProductID();

    }


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	/// <summary>
	/// Credits the purchased pack to TotalDaimond. P1Coins needs at least four entries, in product
	/// order.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
            {
			print("nbjhvsdhvb---->");
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + P1Coins[0]);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
        {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + P1Coins[1]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal))
        {
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + P1Coins[2]);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal))
        {

			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt("TotalDaimond", PlayerPrefs.GetInt("TotalDaimond") + P1Coins[3]);


        }

        

		// Outside Home, PurchaseScript.instance must exist for the diamond display to refresh.
		if(SceneManager.GetActiveScene().name=="Home")
        { HomeManager.instance.set_coin_n_daimond_value(); }
        else
        {
            PurchaseScript.instance.daimond.text =PlayerPrefs.GetInt("TotalDaimond", 0).ToString();

        }


        Time.timeScale = 1;
		// Complete tells the store this consumable is finished, so it is credited once, here. An
		// unmatched ID credits nothing but is still completed.
		return PurchaseProcessingResult.Complete;
	}

	

	/// <summary>
	/// Only logs. The ID written is the store-specific one, not the general product ID.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

	}
}
