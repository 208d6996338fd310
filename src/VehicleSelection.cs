/*
 * Runs the vehicle selection screen. Counter is the shown vehicle and indexes vehicleList,
 * StatsList, vehicleBodyList and the PlayerPrefs keys "Vehicle_" plus the index, where 0 means
 * locked. Awake shows the current vehicle, Start seeds ownership on the first run and draws the
 * lock and color overlays, and Update redraws the locks every frame so purchase results appear
 * without extra calls. Vehicles are bought as store products through AdsManager, with SKU indexed
 * one below Counter, while colors cost in-game cash through PurchasingPopUp. Browsing a vehicle or
 * clicking a color saves it as the selection.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    #region VARIABLES
    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;
    public Material[] vehicleMatList;
    /// <summary>
    /// SKU[i] belongs to vehicle i + 1, because vehicle 0 is seeded as owned; these three entries
    /// cover vehicles 1 to 3.
    /// </summary>
    public string[] SKU = new string[] { "boat_1", "boat_2", "boat_3" };		//Products Identifier
    private int[] vehiclePriceList = { 1, 3, 5 };
    /// <summary>
    /// Cash price by color index; color 2 costs 2000.
    /// </summary>
    private int[] colorPriceList = { 1000, 1500, 2000, 2500, 3000 };
    [HideInInspector]
    public int Counter, ColorCounter;
    SoundController soundController;
    public GameObject loadingPanel;
    public GameObject vehicleSelection_UI;
    public GameObject MsgPopUp;
    public GameObject carsPanel, mainCam;
    public Text EnergyMsg;
    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;
    public GameObject[] ColorList;
    public GameObject vehicle_CenterLock;
    public GameObject buyBtn;
    public GameObject continueBtn;
    public Text vehicleBuy_txt;
    public GameObject[] StatsList;
    public GameObject VehicleCanvas;//for Canvases TIlt_Vehicle Selection
    public GameObject MenuCanvas;//for Canvases TIlt_Vehicle Selection
    public GameObject purchasingPopUp;
    #endregion

    #region Energy Msg Sender
    private void OnEnable()
    {

    }
    #endregion

    #region Initializations
    void Awake()
    {
        // Awake runs before InitVehicleLock in Start, so on a first run the lock drawn here reads
        // the missing keys as 0 (locked) until Start and Update redraw it.
        ShowVehicle();
        soundController = FindObjectOfType<SoundController>();
    }


    void Start()
    {
        InitVehicleLock();

        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
    }
    #endregion

    #region Helping Methods
    private void ShowVehicle()
    {
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        // Precondition: Counter must lie inside vehicleList, StatsList and vehicleBodyList.
        // ArrowBtnClicked keeps it in range by wrapping.
        vehicleList[Counter].SetActive(true);

        // The shown vehicle is saved as selected even when it is locked. In that case CenterLock
        // makes the continue button non-interactable.
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }


    #endregion

    #region Inapps

    public void Purchase()
    {
        // With Counter 1 this buys SKU[0]. The buy button appears only for a locked vehicle, and
        // vehicle 0 is seeded as owned, so Counter is at least 1 here.
        string _sku = SKU[Counter - 1];
        print(SKU[Counter - 1]);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct(_sku);
        }

        // Right after the request this still draws the old state. Update redraws it once the
        // handler writes the key.
        CenterLock();
    }

    private void Instance_OnItemPurchased(bool _result, string _productID)
    {
        // The product is compared with the SKU of whichever vehicle is shown when the result
        // arrives, and that vehicle's key is set to 1. The handler detaches after any result.
        if (_result && _productID == SKU[Counter - 1])
        {
            PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        }
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }


    private void InitVehicleLock()
    {
        // Seeding runs only while "Vehicle_0" is absent, so later purchases are not overwritten.
        // Vehicle 0 becomes owned and every other index up to the lock list's length starts
        // locked.
        if (!PlayerPrefs.HasKey("Vehicle_0"))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
                }

            }
        }
    }


    private void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
            {
                vehicle_LowerLockList[i].SetActive(true);
            }
            else
            {
                vehicle_LowerLockList[i].SetActive(false);
            }
        }
    }
    #endregion

    #region Color  Buying

    public void PurchaseActiveColor()
    {
        // No cash check happens here; ColorBuyBtnClicked compares cash with the price before
        // opening the popup. With ColorCounter 2 this saves "Color_2" and takes 2000.
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }


    private void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // A missing "Color_i" key reads as 0, so any color never bought shows its lock button
            // and cannot be clicked.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }
    #endregion

    #region Locks Enable
    private void CenterLock()
    {
        // Only the value 0 locks a vehicle; any other stored value hides the lock and buy button
        // and enables Continue.
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }
    }
    #endregion

    #region Stats Selection Show
    private void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);
    }
    #endregion

    #region Events
    public void ColorBuyBtnClicked(int index)
    {
        ColorCounter = index;

        // For example, 1200 cash with index 1 (price 1500) opens the popup with isPurchase false.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
        }

        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;

    }

    public void ArrowBtnClicked(string arrowName)
    {
        if (arrowName.Equals("Left"))
        {
            // Wraps around in both directions. With three vehicles, Left from 0 sets Counter to 3
            // and then 2, and Right from 2 sets it to -1 and then 0.
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }

            Counter--;
            ShowVehicle();
        }
        else
        {
            if (Counter == vehicleList.Length - 1)
            {
                Counter = -1;
            }
            Counter++;
            ShowVehicle();
        }

        // The click sound plays only when the new index is above 0, so landing on vehicle 0 makes
        // no sound.
        if (Counter > 0)
        {
            if (soundController != null)
            {
                soundController.ButtonSoundPlay();
            }
        }
    }
    #endregion

    #region Semi Controllers

    public void ColorClicked(int index)
    {
        // Swaps only the texture of the first material on the shown vehicle's body, taken from the
        // matching entry in vehicleMatList.
        vehicleBodyList[Counter].GetComponent<MeshRenderer>().materials[0].mainTexture = vehicleMatList[index].mainTexture;
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        SetSelectedVehicleColor(index);
    }

    public void DirectVehicleShow(int index)
    {
        Counter = index;
        ShowVehicle();

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }
    #endregion

    #region Control Btn Methods
    public void ContinueBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
    }

    public void BackBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        vehicleSelection_UI.SetActive(false);
        mainCam.SetActive(true);
        // Refreshes the menu's cash label because color purchases spend cash. This needs an active
        // UIController in the scene, or the call throws.
        FindObjectOfType<UIController>().UpdateTotalCashUI();
    }

    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }
    #endregion

    #region Frame Update
    void Update()
    {
        // Polled every frame so the lock overlays follow PlayerPrefs changes made by purchase
        // callbacks.
        CenterLock();
        VehicleLowerLocksEnable();

    }
    #endregion
}
