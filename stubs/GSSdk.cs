// Stand-in for GSSdk, the ads and analytics service: it shows no ad and sends nothing, it prints
// each call. supportEmail and bundleIdentifier are its settings.
using UnityEngine;

public class GSSdk
{
    static GSSdk instance;
    public static GSSdk Instance { get { return instance ?? (instance = new GSSdk()); } }

    public string supportEmail = "support@example.com";
    public string bundleIdentifier = "com.example.trucks";

    public void ShowBanner() { Debug.Log("GSSdk.ShowBanner"); }
    public void HideBanner() { Debug.Log("GSSdk.HideBanner"); }
    public void ShowSequence(int sequence) { Debug.Log("GSSdk.ShowSequence " + sequence); }
    public void LogScreen(string screen) { Debug.Log("GSSdk.LogScreen " + screen); }
    public void LogEvent(string category, string action, string label, int value)
    {
        Debug.Log("GSSdk.LogEvent " + category + " / " + action + " / " + label + " / " + value);
    }
}
