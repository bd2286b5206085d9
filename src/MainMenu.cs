/*
 * Runs the main menu scene as a set of panels: main menu, control selection, car selection, level
 * selection, credits, quit and loading. Each public method is a UI button handler that plays the
 * attached AudioSource, switches panels, and often tells AdsManager.Instance to remove one ad
 * placement and request another. Choices are kept in static fields (carselect, LevelSelected, sss)
 * and in RCC_Settings.instance flags, because a level button loads build index 2 and replaces this
 * scene. A typical path is Play, then the car page handlers, then a select method, then a level
 * method; ControlSelection followed by Drive reaches level selection too.
 */
using UnityEngine;


/// <summary>
/// Needs an AudioSource on the same GameObject, since every public handler calls
/// GetComponent&lt;AudioSource&gt;().Play() before anything else.
/// </summary>
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Handlers move between these by hiding the panel being left and showing the target one.
    /// </summary>
    public GameObject _main_menu_panel;
    public GameObject _Control_Selection_Panel;
    public GameObject _level_selection_panel;
    public GameObject _quit_panel;
    public GameObject _loading;

    /// <summary>
    /// Two toggle buttons; after either sound handler runs exactly one of them is active.
    /// </summary>
    public GameObject SOundOn;
    public GameObject SOundOff;
    public GameObject CreditPanel;


    /// <summary>
    /// Car carousel pages; slct1 to slct4 go with the car models c1 to c4, and the Select*nxt and
    /// Select*back handlers move one page at a time.
    /// </summary>
    public GameObject slct1;
    public GameObject carselection_panel;
    public GameObject slct2;
    public GameObject slct3;
    public GameObject slct4;

    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;

    /// <summary>
    /// Lock overlays for the cars on pages two to four; each is hidden only when its PlayerPrefs
    /// key holds one exact value, and nothing in this class shows them again.
    /// </summary>
    public GameObject lockButton;
    public GameObject lockbutton1;
    public GameObject lockbutton2;

    /// <summary>
    /// Steering mode indicators; each of the three control handlers leaves exactly one of them
    /// active.
    /// </summary>
    public GameObject steering;
    public GameObject button;
    public GameObject tilt;

    /// <summary>
    /// Static, so it outlives the scene load; __Level_Comp_Fail and _Complete_Manager compare it
    /// with 10 to pick the end panel over the complete panel.
    /// </summary>
    public static int LevelSelected;
    /// <summary>
    /// Car chosen on the car selection panel, 1 to 4, written by select1 through select4; it stays
    /// 0 until one of them runs.
    /// </summary>
    public static int carselect;

    /// <summary>
    /// Set to 1, 2 or 3 by Select1nxt, Select2nxt and Select3nxt; the back handlers leave it
    /// unchanged, so it holds the last forward step taken, not the page now shown.
    /// </summary>
    public static int sss;

    void Start()
    {
        // Replaces any large native ad with the top-right one the main menu uses, then asks for an
        // interstitial as the menu opens.
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.nativeaddLargetopright();

        AdsManager.Instance.ShowInterstitial();
    }
    void Update()
    {
        // The Android back key maps to Escape; it closes whatever panel is showing and opens the
        // quit panel.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            _quit_panel.SetActive(true);
            _main_menu_panel.SetActive(false);
            carselection_panel.SetActive(false);
            _level_selection_panel.SetActive(false);
            _Control_Selection_Panel.SetActive(false);
            CreditPanel.SetActive(false);

            // The quit panel uses the top-left native ad; No swaps it back to top-right when the
            // main menu returns.
            AdsManager.Instance.Nativealargedestroy();
            AdsManager.Instance.nativeaddLargetopleft();

        }
        
    }

    /// <summary>
    /// Steering-wheel mode turns the wheel flag on and the accelerometer flag off; the two flags
    /// are written as a pair so none of the three modes leaves both true.
    /// </summary>
    public void SteeringControl()
    {
        GetComponent<AudioSource>().Play();
        button.SetActive(false);
        tilt.SetActive(false);
        steering.SetActive(true);

        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;

    }
    public void TiltControl()
    {
        GetComponent<AudioSource>().Play();
        button.SetActive(false);
        steering.SetActive(false);
        tilt.SetActive(true);
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = true;

    }
    /// <summary>
    /// Button mode is the case where both RCC_Settings flags are false.
    /// </summary>
    public void ButtonControl()
    {
        GetComponent<AudioSource>().Play();
        steering.SetActive(false);
        tilt.SetActive(false);
        button.SetActive(true);
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;

    }
    
    /// <summary>
    /// Opens car selection and shows the top smart banner; select1 to select4 and _SelectionBack
    /// hide it again on the way out.
    /// </summary>
    public void Play()
    {
        GetComponent<AudioSource>().Play();
        _main_menu_panel.SetActive(false);
        carselection_panel.SetActive(true);


        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowSmartBannerAtTop();

    }
    /// <summary>
    /// Leads to BackControl, which returns to the main menu, or to Drive, which goes on to level
    /// selection.
    /// </summary>
    public void ControlSelection()
    {
        GetComponent<AudioSource>().Play();
        _main_menu_panel.SetActive(false);
        _Control_Selection_Panel.SetActive(true);

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.nativeaddLargetopleft();


    }
    /// <summary>
    /// Level selection back to car selection; shows the top banner again, since leaving car
    /// selection hid it.
    /// </summary>
    public void Back()
    {
        GetComponent<AudioSource>().Play();
         _level_selection_panel.SetActive(false);
         carselection_panel.SetActive(true);

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowSmartBannerAtTop();

    }
    public void BackControl()
    {
        GetComponent<AudioSource>().Play();
        _Control_Selection_Panel.SetActive(false);
        _main_menu_panel.SetActive(true);

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.nativeaddLargetopright();


    }
    /// <summary>
    /// Makes no ad calls, so the top-left native ad that ControlSelection requested stays in place
    /// for level selection.
    /// </summary>
    public void Drive()
    {
        GetComponent<AudioSource>().Play();
        _Control_Selection_Panel.SetActive(false);
        _level_selection_panel.SetActive(true);

    }
    /// <summary>
    /// Starts the click sound, then sets AudioListener.pause to true, which pauses audio globally,
    /// and swaps the toggle to SOundOff; SoundOff clears the pause and swaps it back.
    /// </summary>
    public void SoundOn()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = true;
        SOundOn.SetActive(false);
        SOundOff.SetActive(true);
        
    }
    public  void SoundOff()
    {
        GetComponent<AudioSource>().Play();
        AudioListener.pause = false;
        SOundOff.SetActive(false);
        SOundOn.SetActive(true);
    }
    //--------------------------MoreGames----------------------
    public void More()
    {
        GetComponent<AudioSource>().Play();
        // Hands the link to the platform's URL handler; panels and ads stay as they are.
        Application.OpenURL (  "https://play.google.com/store/apps/dev?id=0000000000000000000");

    }
    public void RateUs()
    {
        GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenderix.cardrive.on.impossible.tracks");
    }
    //---------------------------Credit------------------------
    public void Credit()
    {
        GetComponent<AudioSource>().Play();
        _main_menu_panel.SetActive(false);
        CreditPanel.SetActive(true);


        // Credits use the small native ad, so Creditbck must remove it with NativeaSmalldestroy
        // instead of Nativealargedestroy before the large top-right one returns.
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.nativeaddsmalltopright();


    }
    public void Creditbck()
    {
        GetComponent<AudioSource>().Play();
        _main_menu_panel.SetActive(true);
        CreditPanel.SetActive(false);

        AdsManager.Instance.NativeaSmalldestroy();
        AdsManager.Instance.nativeaddLargetopright();

    }
    //----------------------QUIT GAME------------------
    public void Exit()
    {
        // Unlike the Escape path in Update, this path makes no ad calls.
        GetComponent<AudioSource>().Play();
        _main_menu_panel.SetActive(false);
        _quit_panel.SetActive(true);


    }
    public void Yes()
    {
        GetComponent<AudioSource>().Play();
        // Application.Quit has no effect when run inside the Unity editor.
        Application.Quit();

    }
    public void No()
    {
        // Reached from Exit or from the Escape key; only the main menu is reopened, so a panel
        // that Escape closed is not restored.
        GetComponent<AudioSource>().Play();
        _quit_panel.SetActive(false);
        _main_menu_panel.SetActive(true);

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.nativeaddLargetopright();


    }
    //----------------Car Selection-------------------------
    public void Select1nxt()
    {
        // Page 1 to page 2: hides slct1 and slct3, shows slct2 with car c2, and leaves slct4 as it
        // is.
        GetComponent<AudioSource>().Play();
        slct1.SetActive(false);
        slct2.SetActive(true);
        slct3.SetActive(false);
        c1.SetActive(false);
        c2.SetActive(true);
        c3.SetActive(false);
        c4.SetActive(false);
        sss = 1;
        // A missing key reads as the default 0 and keeps the overlay; only a stored 1 hides
        // lockButton.
        if (PlayerPrefs.GetInt("_lock", 0) == 1)
        {
            lockButton.SetActive(false);
        }
    }

    

    /// <summary>
    /// Page 2 back to page 1, showing c1 only.
    /// </summary>
    public void Select2back()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(true);
        slct2.SetActive(false);
        slct3.SetActive(false);

        c1.SetActive(true);
        c2.SetActive(false);
        c3.SetActive(false);
        c4.SetActive(false);

    }
    public void Select2nxt()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(false);
        slct2.SetActive(false);
        slct3.SetActive(true);

        c1.SetActive(false);
        c2.SetActive(false);
        c3.SetActive(true);
        c4.SetActive(false);
        sss = 2;
        // The key must hold exactly 2 to hide lockbutton1; for example a stored 1 or 3 leaves car
        // 3 locked.
        if (PlayerPrefs.GetInt("_1lock", 0) == 2)
        {

            lockbutton1.SetActive(false);
        }
    }

    /// <summary>
    /// Page 3 back to page 2; slct4 is not touched.
    /// </summary>
    public void Select3back()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(false);
        slct2.SetActive(true);
        slct3.SetActive(false);

        c1.SetActive(false);
        c2.SetActive(true);
        c3.SetActive(false);
        c4.SetActive(false);
    }
    /// <summary>
    /// Page 3 to page 4; this is the only forward step that turns slct4 on.
    /// </summary>
    public void Select3nxt()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(false);
        slct2.SetActive(false);
        slct3.SetActive(false);
        slct4.SetActive(true);

        c1.SetActive(false);
        c2.SetActive(false);
        c3.SetActive(false);
        c4.SetActive(true);
        sss = 3;
        // Same rule with key "_2lock", which must hold exactly 3.
        if (PlayerPrefs.GetInt("_2lock", 0) == 3)
        {

            lockbutton2.SetActive(false);
        }
    }

    /// <summary>
    /// Page 4 back to page 3, showing c3 only.
    /// </summary>
    public void Select4back()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(false);
        slct2.SetActive(false);
        slct3.SetActive(true);
        slct4.SetActive(false);

        c1.SetActive(false);
        c2.SetActive(false);
        c3.SetActive(true);
        c4.SetActive(false);

    }

    /// <summary>
    /// Swaps only slct1 and slct2; unlike Select2back it leaves the c models as they are.
    /// </summary>
    public void Car2Bck()
    {
        GetComponent<AudioSource>().Play();
        slct1.SetActive(true);
        slct2.SetActive(false);
    }
    /// <summary>
    /// Confirms car 1: stores carselect, moves on to level selection, hides the banner Play showed
    /// and requests the top-left native ad. select2 to select4 differ only in the stored number.
    /// </summary>
    public void select1()
    {
        GetComponent<AudioSource>().Play();
        carselection_panel.SetActive(false);
        _level_selection_panel.SetActive(true);
        carselect = 1;

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLargetopleft();

    }

    public void select2()
    {
        GetComponent<AudioSource>().Play();
        carselection_panel.SetActive(false);
        _level_selection_panel.SetActive(true);
        carselect = 2;

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLargetopleft();


    }

    public void select3()
    {
        GetComponent<AudioSource>().Play();
        carselection_panel.SetActive(false);
        _level_selection_panel.SetActive(true);
        carselect = 3;

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLargetopleft(); 

    }

    public void select4()
    {
        GetComponent<AudioSource>().Play();
        carselection_panel.SetActive(false);
        _level_selection_panel.SetActive(true);
        carselect = 4;

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLargetopleft();


    }
    /// <summary>
    /// Car selection back to the main menu; hides the banner and restores the top-right native ad
    /// the main menu uses.
    /// </summary>
    public void _SelectionBack()
    {
        GetComponent<AudioSource>().Play();
        carselection_panel.SetActive(false);
        _main_menu_panel.SetActive(true);


        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLargetopright();


    }
    //-------------------Level Selection----------------------
    public void LevelOne()
    {
        // Shows the loading panel, then loads build index 2. Every level button loads the same
        // scene, so the static LevelSelected is the only value here that tells the levels apart.
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);

        _loading.SetActive(true);
        Application.LoadLevel(2);
        LevelSelected = 1;

        AdsManager.Instance.Nativealargedestroy();
        // Replaces the menu's native ad with a top-left banner and requests an interstitial during
        // the load.
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Same steps as LevelOne with LevelSelected = 2.
    /// </summary>
    public void LevelTwo()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        
        Application.LoadLevel(2);
        LevelSelected = 2;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelThree()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 3;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelFour()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 4;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelFive()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 5;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelSix()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 6;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelSeven()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 7;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelEight()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 8;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelNine()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 9;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// 10 is the value that __Level_Comp_Fail and _Complete_Manager treat as the last level, so
    /// they show the end panel instead of the complete panel.
    /// </summary>
    public void LevelTen()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 10;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelEleven()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 6;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelTwelve()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 7;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelThirteen()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 8;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelFourteen()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 9;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }
    public void LevelFifteen()
    {
        GetComponent<AudioSource>().Play();
        _level_selection_panel.SetActive(false);
        _loading.SetActive(true);

        Application.LoadLevel(2);
        LevelSelected = 10;

        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.ShowInterstitial();
    }

}
