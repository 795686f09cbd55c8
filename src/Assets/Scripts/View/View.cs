using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Soomla.Store;

/// <summary>
/// Main scene driver. Update advances the model by deltaTime, reports collisions and speeds up on a
/// click. Focus loss and quit save the game; regaining focus reloads the save and may show an
/// interstitial gated by ScreenShow, which is reset to true every 30 seconds.
/// </summary>
public class View : MonoBehaviour
{
    private bool enableSound;
    public Button ButtonSound;
    private Image _image;
    public GameObject MusicManagerOb;
    public Text message;
    private SaveContainer _savingAndLoading;
    public GameObject CanvasMenu;
    private float _time;

    public static bool ScreenShow = true;
    void Awake()
    {
        // Runs in Awake so parameters and upgrade presentations are ready before any Start,
        // including UpgradeBuilderView's, reads them.
        GameModel.Model.UpdateGameParametrs();
        ContentManager.Content.InitializePresentationUpgrade();
    }


    void Start()
    {
        new EventStore();
        SoomlaStore.Initialize(new Store());
        _image = ButtonSound.GetComponent<Image>();
        // A saved game with a positive no-ads balance removes the banner and the interstitial.
        if (SaveContainer.ExitsFile() && Soomla.Store.Store.NO_ADS_LTVG.GetBalance() > 0)
        {
            MMADVT.Instance.destroyBanner();
            MMADVT.Instance.destroyInterStitial();
        }
        
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
        _time = Time.time;
    }

    
    // Update is called once per frame
    void Update()
    {
        BigNumber countAsteroid = GameModel.Model.Fly(Time.deltaTime);
        if (countAsteroid > BigNumber.Zero)
        {
            Controller.ControllerModel.Collision(countAsteroid);
            MusicManagerOb.BroadcastMessage("PlayCollision");
        }
        if (Input.GetMouseButtonDown(0))
        {
            GameModel.Model.SpeedUp();
            MusicManagerOb.BroadcastMessage("PlayMove");
        }
        // Re-allows the focus-regain interstitial every 30 seconds. ActivateMenuUpgrade and the
        // focus handler clear it after showing one.
        if (Time.time - _time > 30)
        {
            ScreenShow = true;
            _time = Time.time;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    void OnApplicationQuit()
    {
        _savingAndLoading = new SaveContainer();
        _savingAndLoading.save();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            _savingAndLoading = new SaveContainer();
            _savingAndLoading.save();
        }
        else if (focusStatus)
        {
            _image = ButtonSound.GetComponent<Image>();
            if (SaveContainer.ExitsFile())
            {
                _load();
                if (ScreenShow)
                {
                    ScreenShow = false;
                    MMADVT.Instance.showInterstitial();
                }
            }
            MusicManagerOb.BroadcastMessage("PlayBackground");
        }
    }
    public void SoundStateChange()
    {
        // enableSound is copied straight into MusicManager.Mute, so true means muted and shows the
        // "Sound" sprite, while false shows "Sound on".
        enableSound = !enableSound;
        if (!enableSound)
        {
            _image.sprite = Resources.Load<Sprite>("Sound on");
            MusicManager.Mute = enableSound;
            MusicManagerOb.BroadcastMessage("MusicMute");
        }
        else
        {
            _image.sprite = Resources.Load<Sprite>("Sound");
            MusicManager.Mute = enableSound;
            MusicManagerOb.BroadcastMessage("MusicMute");
        }
    }

    private void _load()
    {
        _savingAndLoading = SaveContainer.Load();
        _savingAndLoading.ReturnParametrInGame();
        enableSound = !MusicManager.Mute;
        // enableSound was set to the inverse of the loaded Mute, so this toggle restores it. A
        // saved Mute of true gives false, which toggles to true, so Mute stays true and the sprite
        // matches.
        SoundStateChange();
        // Earnings while inactive are shown by putting the value, rounded to 3 places, in place of
        // "__" in the info text. Broadcasting showBonus then toggles the menu canvas open.
        if(GameModel.Model.ScoreDontActiveState != BigNumber.Zero)
        {
            message.text = ContentManager.InfoBackgroundWork.Replace("__", BigNumber.Round(GameModel.Model.ScoreDontActiveState, 3).ToString());
            CanvasMenu.BroadcastMessage("showBonus");
        }
        
    }

    public void RestartGame()
    {
        GameModel.Model.RestartGame();
    }
}
