/*
 * Wraps Unity IAP in a singleton that lives across scenes. Instantiate creates the prefab object
 * once and starts initialization, which registers five consumable products with this object as the
 * store listener. Unity IAP later calls back OnInitialized or OnInitializeFailed, and purchases
 * and price lookups do nothing until OnInitialized has stored the controller. A purchase goes from
 * purchase through the store to ProcessPurchase, which validates the receipt outside debug builds,
 * grants the item through IAPItem and increments a saved purchase counter.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;
using Facebook.Unity;
using System.Security.Cryptography;

public class InAppPurchaseManager : MonoBehaviour, IStoreListener {

    /// <summary>
    /// Set only by OnInitialized; controller is null until then.
    /// </summary>
    private bool initialized = false;
    private IStoreController controller;
    private IExtensionProvider extensions;

	public static InAppPurchaseManager iapManager;

	public static void Instantiate() {
		if (iapManager == null) {
			GameObject iapObj = Instantiate (Prefabs.load (Prefabs.IAP_PREFAB)) as GameObject;
			iapManager = iapObj.GetComponent<InAppPurchaseManager> ();

			// Keeps the listener alive across scene loads, because Unity IAP calls back into it
			// later.
			DontDestroyOnLoad (iapObj);
		}

		// Runs on every call; initialize returns at once when already initialized, otherwise it
		// retries.
		iapManager.initialize ();
	}

    void initialize() {
		if (initialized) return;
		
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
        
		builder.AddProduct(IAPItem.NINE_NINE_CENTS.productID, ProductType.Consumable);
		builder.AddProduct(IAPItem.TWO_NINE_NINE_CENTS.productID, ProductType.Consumable);
		builder.AddProduct(IAPItem.FOUR_NINE_NINE_CENTS.productID, ProductType.Consumable);
		builder.AddProduct(IAPItem.NINE_NINE_NINE_CENTS.productID, ProductType.Consumable);
		builder.AddProduct(IAPItem.IN_GAME_EDITING.productID, ProductType.Consumable);

		// Asynchronous: initialized is still false when this returns.
		UnityPurchasing.Initialize (this, builder);
    }

    /// <summary>
    /// True only means the request reached the store; the outcome arrives in ProcessPurchase or
    /// OnPurchaseFailed.
    /// </summary>
    public bool purchase (string productID) {
		//If we are not initialised, do not continue
		if (!initialized) {
			T20Analytics.logIAPNotInitialized (productID);
			initialize ();
			// Returns false even though initialization was restarted; the caller has to try again
			// after OnInitialized.
			return false;
		}
		
		controller.InitiatePurchase (productID);
		return true;
    }

    public string getNullableLocalizedPriceString (string productID) {
		if (!initialized) {
			return null;
		}
		
		return controller.products.WithID (productID).metadata.localizedPriceString;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		this.initialized = true;
		this.controller = controller;
		this.extensions = extensions;

		//Let's set the flag so we know it is has initialized once before!!!
		AppState.getRandoShitDefinition ().getEntity ().wasInitEverSuccessful = true;
		AppState.getRandoShitDefinition ().saveEntity ();
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
		switch (error) {
			case InitializationFailureReason.AppNotKnown:
				T20Analytics.logIAPInitFailure ("AppNotKnown");
				break;
			
			case InitializationFailureReason.NoProductsAvailable:
				T20Analytics.logIAPInitFailure ("NoProductsAvailable");
				break;

			case InitializationFailureReason.PurchasingUnavailable:
				T20Analytics.logIAPInitFailure ("PurchasingUnavailable");
				break;
		}
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		string productID = e.purchasedProduct.definition.id;

		// Debug builds skip receipt validation and grant the item directly.
		if (!utils.isDebugBuild()) {
			var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), null, Application.identifier);
 
			try {
				validator.Validate(e.purchasedProduct.receipt);
			} catch (IAPSecurityException ex) {
				T20Analytics.logIAPVerificationException (ex.Message, productID);
				IAPItem.get (productID).processFailedPurchaseValidation ();
				// Complete finishes the transaction so the receipt is not redelivered; nothing is
				// granted or counted.
				return PurchaseProcessingResult.Complete;
			}
		}

        T20Analytics.logIAPPurchaseSuccess (e.purchasedProduct.metadata.isoCurrencyCode, e.purchasedProduct.metadata.localizedPrice);

		//Process the purchase
		IAPItem.get (productID).processPurchase ();

		//We have processed one more IAP
		AppState.getRandoShitDefinition ().getEntity ().purchasesMade++;
		AppState.getRandoShitDefinition ().saveEntity ();
		
		// Returning Complete rather than Pending stops the store from calling ProcessPurchase
		// again for this transaction.
		return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
		switch (p) {
			case PurchaseFailureReason.ExistingPurchasePending:
				T20Analytics.logIAPPurchasingFailure ("ExistingPurchasePending");	
				break;

			case PurchaseFailureReason.PaymentDeclined:
				T20Analytics.logIAPPurchasingFailure ("PaymentDeclined");
				break;

			case PurchaseFailureReason.ProductUnavailable:
				T20Analytics.logIAPPurchasingFailure ("ProductUnavailable");
				break;

			case PurchaseFailureReason.PurchasingUnavailable:
				T20Analytics.logIAPPurchasingFailure ("PurchasingUnavailable");
				break;

			case PurchaseFailureReason.SignatureInvalid:
				T20Analytics.logIAPPurchasingFailure ("SignatureInvalid");
				break;

			case PurchaseFailureReason.Unknown:
				T20Analytics.logIAPPurchasingFailure ("Unknown");
				break;

			case PurchaseFailureReason.UserCancelled:
				T20Analytics.logIAPPurchasingFailure ("UserCancelled");
				break;

			case PurchaseFailureReason.DuplicateTransaction:
				T20Analytics.logIAPPurchasingFailure ("DuplicateTransaction");
				break;

			default:
				T20Analytics.logIAPPurchasingFailure ("WHATTTT??!");
				break;
		}
    }
}
