/*
 * One popup with two layouts, chosen by isPurchase each time it is enabled: a yes/no confirmation,
 * or a not-enough-gold warning with a store button. Confirming with PurchasingType false asks the
 * scene's VehicleSelection to buy the active colour. No, Yes and Back only deactivate the popup,
 * so it can be shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour {

    public bool isPurchase;
    public bool PurchasingType;
    public Text msg;
    public Text title;
    public GameObject noBtn;
    public GameObject yesBtn;
    public GameObject backBtn;
    public GameObject storeBtn;
    public GameObject storePop;

    /// <summary>
    /// isPurchase must be set before the object is activated, because the layout is picked here.
    /// </summary>
    void OnEnable(){
        PopUpInit();

        print("isPurchasing " + isPurchase);
    }	
    
    void PopUpInit(){
        if(isPurchase){
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text="Are You Sure ?";
            title.text="Confirmation";
        }
        else{
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text="Not Enough Gold To Buy This \n Go To Store";
            title.text="Warning";
        }
    }

    public void NoBtnClicked(){
        BackBtnClicked();
    }

    public void YesBtnClicked(){
        if(PurchasingType){            
            
        }
        else{
            // The VehicleSelection is found at click time, not cached.
            FindObjectOfType<VehicleSelection>().PurchaseActiveColor();
        }
        BackBtnClicked();
    }

    public void BackBtnClicked(){
        this.gameObject.SetActive(false);
    }

    public void StoreBtnClicked(){
        storePop.SetActive(true);
    }
}
