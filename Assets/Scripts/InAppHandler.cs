/*
 * Forwards purchase and restore requests to JCBridge and handles its purchase callback by removing
 * ads or unlocking a bike in PlayerPrefs.
 */
using UnityEngine;


public class InAppHandler : MonoBehaviour
{
	


	/*	INSTANCE INITIALISATION */
	public static InAppHandler instance;
	

    /// <summary>
    /// Only the first handler becomes instance; later copies stay alive but don't replace it.
    /// </summary>
    void Awake()
    {
        /*	INSTANCE INITIALISATION	*/
    	if (instance == null) instance = this;
    }

    // Use this for initialization
    void Start () 
    {
    	// Paired with the unsubscribe in OnDestroy so a destroyed handler is no longer called.
    	JCBridge.OnInAppPurchased += OnInAppPurchasedCompleted;
    }
    
    public void BuyInAppNum (int num)
    {
    	JCBridge.InAppPurchase (num);
    }
    
    

    private void OnInAppPurchasedCompleted (bool result, int num)
    {
    	if (result)
    	{
    		if (num == 1) // remove ads...
    		{
    			JCBridge.RemoveAds ();
    		}
    		
    		else if (num == 2) // allow bike one...
    		{
    			print ("JCBridge.inAppResponse "+num);
    			// The key is offset by 3, so num 2 writes BikeStatus_5 and num 3 writes
    			// BikeStatus_6.
    			PlayerPrefs.SetInt ("BikeStatus_"+(num+3), 1);
    		}
    		
    		else if (num == 3) // allow bike two...
    		{
				print ("JCBridge.inAppResponse "+num);
				PlayerPrefs.SetInt ("BikeStatus_"+(num+3), 1);
    		}
    		
    		// Reset only on success; a failed result leaves it unchanged.
    		JCBridge.inAppResponse = 0;
    	}
    }
    
    private void OnDestroy ()
    {
    	JCBridge.OnInAppPurchased -= OnInAppPurchasedCompleted;
    }
    
    public void onRestorePurchses ()
    {
    	print ("Restore Request...");
    	JCBridge.RestorePurchases ();
    }
    
}
