// Stand-in for the ads, in-app billing and analytics services: a persistent component that logs
// what it is asked. The store answers a purchase unpaid unless a test's own call sets Paid.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public event Action<bool, string> OnItemPurchased;
    public bool Paid;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Log(string what) { print("AdsManager: " + what); }

    public void SetEvent(string eventName) { Log("event " + eventName); }
    public void SetCanvas(GameObject canvas) { Log("canvas " + canvas.name); }
    public void ShowBanner() { Log("banner"); }
    public void ShowRemoveAdsPopUp() { Log("remove-ads popup"); }
    public void ShowRateUsPopUp() { Log("rate-us popup"); }
    public void OnReplayButton() { Log("replay"); }
    public void OnHomeButton() { Log("home"); }
    public void OnNextButton() { Log("next"); }
    public void OnExitScreen() { Log("exit screen"); }
    public void OnSettingsScreen() { Log("settings screen"); }
    public void OnMoreGames() { Log("more games"); }
    public void OnLoading() { Log("loading"); }
    public void OnGameFail() { Log("game fail"); }
    public void OnGameComplete() { Log("game complete"); }
    public void OnGamePause() { Log("game pause"); }

    public void PurchaseProduct(string productId)
    {
        Log("purchase " + productId + (Paid ? ": paid" : ": not paid"));
        if (OnItemPurchased != null) OnItemPurchased(Paid, productId);
    }
}
