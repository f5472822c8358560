/*
 * Registers three consumable credit packs with Unity IAP and acts as the store listener that
 * grants the credits. The constructor starts asynchronous initialization, and Purchase returns
 * false until OnInitialized has stored the controller.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class MyIAPManager : IStoreListener {
	private IStoreController controller;
	private IExtensionProvider extensions;
	private CrossPlatformValidator validator;
	
	public MyIAPManager () {
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		builder.AddProduct("sbsf_100credits", ProductType.Consumable);
		builder.AddProduct("sbsf_500credits", ProductType.Consumable);
		builder.AddProduct("sbsf_1000credits", ProductType.Consumable);
		
		UnityPurchasing.Initialize(this, builder);
		validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
	}
	
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		this.controller = controller;
		this.extensions = extensions;
	}
	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.LogError("Failed to initialize IAP: " + error);
	}
	
	/// <summary>
	/// A receipt that fails validation is marked Complete without granting credits. When the store
	/// doesn't support validation, the purchase is granted anyway. An unrecognised product id is
	/// left Pending.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
		try {
			var result = validator.Validate(e.purchasedProduct.receipt);
			Debug.Log("Receipt is valid. Contents:");
			
			foreach (IPurchaseReceipt p in result) {
				Debug.Log(p.productID);
				Debug.Log(p.purchaseDate);
				Debug.Log(p.transactionID);
			}
		} catch (IAPSecurityException ex) {
			// The exception is identified by its type name as a string, not by a catch clause.
			if (ex.GetType().Name == "StoreNotSupportedException") Debug.Log("Receipt validation not supported for this app store, assuming valid, unlocking content.");
			else {
				Debug.Log(ex.GetType() + " Invalid receipt, not unlocking content");
				return PurchaseProcessingResult.Complete;
			}
		}
		switch(e.purchasedProduct.definition.id) {
			case "sbsf_100credits":
				Player.AddCredits(100);
				break;
			case "sbsf_500credits":
				Player.AddCredits(500);
				break;
			case "sbsf_1000credits":
				Player.AddCredits(1000);
				break;
			default:
				return PurchaseProcessingResult.Pending;
		}
		
		return PurchaseProcessingResult.Complete;
	}
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p) {
	}
	
	/// <summary>
	/// A return of true means only that the purchase was started. The outcome arrives later through
	/// ProcessPurchase or OnPurchaseFailed.
	/// </summary>
	public bool Purchase(string id) {
		if (controller == null) {
			return false;
		} else {
			controller.InitiatePurchase(id);
			return true;
		}
	}
}
