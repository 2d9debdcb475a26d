/*
 * Grants purchased items by listening for the Google in-app billing success event and writing the
 * matching reward into PlayerPrefs. Start subscribes the handler and OnDestroy unsubscribes it, so
 * rewards are only granted while this component exists. Products are matched by their index in
 * allSkus, so the SKU order set on the component decides each reward.
 */
using UnityEngine;

/// <summary>
/// Handles the results of In App Purchases on android
/// </summary>
public class OBMENOInApps : MonoBehaviour
{
	/// <summary>
	/// Entries 0 to 10 map to fixed rewards; an unmatched product id reads all eleven entries.
	/// </summary>
	public string[] allSkus;
	public string key;
	private static OBMENOInApps _instance;
	public static OBMENOInApps Instance
	{
		get
		{
			if( _instance == null )
			{
				// Searched lazily and cached once found; while no instance exists it stays null
				// and is searched again.
				_instance = FindObjectOfType( typeof( OBMENOInApps ) ) as OBMENOInApps;
			}
			return _instance;
		}
	}
	void Start()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucessEvent;
	}
	void OnDestroy()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucessEvent;
	}
	public void purchaseSucessEvent( GooglePurchase purchase) {
		Debug.Log("Purchased successfully");
		
		// The first match wins; coin packs add to the stored balance, so 10000 plus the allSkus[3]
		// pack gives 40000.
		if(purchase.productId == allSkus[0])
			PlayerPrefs.SetString("NoAds", "true");
		else if(purchase.productId == allSkus[1])
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,10);
		else if(purchase.productId == allSkus[2])
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments,3);
		else if(purchase.productId == allSkus[3])
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 30000);
		else if(purchase.productId == allSkus[4]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 75000);
		else if(purchase.productId == allSkus[5]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 125000);
		else if(purchase.productId == allSkus[6]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 420000);
		else if(purchase.productId == allSkus[7]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 700000);
		else if(purchase.productId == allSkus[8])  
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 1500000);
		else if(purchase.productId == allSkus[9]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 50000);
		else if(purchase.productId == allSkus[10]) 
			PlayerPrefs.SetInt(GameEnums.moneyInTheBank,PlayerPrefs.GetInt(GameEnums.moneyInTheBank) + 100000);
		
		
	}
}
