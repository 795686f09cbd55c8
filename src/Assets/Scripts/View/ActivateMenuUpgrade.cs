using UnityEngine;

/// <summary>
/// Toggles this object's canvas, which starts hidden. Closing the object named "Menu" shows an
/// interstitial ad at most once per 60 seconds and clears View.ScreenShow, so View's focus handler
/// skips its own ad.
/// </summary>
public class ActivateMenuUpgrade : MonoBehaviour {

    public Canvas CanvasMenu;
    private float timeShowAdv;
    private float DifferentBetweenShow = 60;
    void Awake()
    {
        CanvasMenu = GetComponent<Canvas>();
        CanvasMenu.enabled = false;
        timeShowAdv = Time.time;
    }

    public void showBonus()
    {
        CanvasMenu.enabled = !CanvasMenu.enabled;
        if (!CanvasMenu.enabled && gameObject.name == "Menu" && Time.time - timeShowAdv >= DifferentBetweenShow)
        {
            MMADVT.Instance.showInterstitial();
            timeShowAdv = Time.time;
            View.ScreenShow = false;
        }
    }
}
