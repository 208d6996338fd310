/*
 * Store panel that starts a purchase of a product id through AdsManager and receives the result.
 * CurrencyPack subscribes to the purchase event just before asking for the purchase, and the
 * handler unsubscribes itself when it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

    public TweenPosition tweenPos;
    public Text[] prices;
    
    /// chnage Value base on initial store prices
    public int[] PriceVales={1,3,5};

    public string[] SKU = {"gp_1","gp_2","gp_3"}; 

    void Start () {
	
	}
	
	void Update () {
		
	}

    /// <summary>
    /// In the main menu the store is destroyed; in other scenes it is only hidden for reuse.
    /// </summary>
    public void BackBtnClicked()
    {
        if(SceneManager.GetActiveScene().name == "MainMenu"){
            Destroy(this.gameObject);
        }
        else{
            this.gameObject.SetActive(false);
        }
    }

    public void Back_BtnClicked()
    {       
        this.gameObject.SetActive(false);       
    }    

    public void CurrencyPack(string sku)
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct(sku);
        }       
    }

    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (_result && _productID == "cp_1")
        {

        }
        if (_result && _productID == "cp_2")
        {

        }
        if (_result && _productID == "cp_3")
        {

        } 
        // Unsubscribes whatever the result or product id.
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }
}
