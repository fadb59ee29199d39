// Stand-in for the ad plug-in: takes the banner messages that the game sends and says what it did.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
    void RequestBanner() { print("banner requested"); }
    void ShowBanner() { print("banner shown"); }
    void HideBanner() { print("banner hidden"); }
}
