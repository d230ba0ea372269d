/*
 * Drives the main menu: it swaps the menu, settings, store and credits panels by playing or
 * reversing their ButtonAnims and MoveUIBase animations. Flags track which panel is open, so the
 * shared back handler, OnStoreBack, knows what to undo. On a timer it shows the saved money and
 * gold and fades a lights overlay in and out. SetAllValues writes an all-unlocked state to
 * PlayerPrefs and reloads the static totals.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
    public static MenuManager _manager;
    public MoveUIBase _title;
    public MoveUIBase _topbar;
    public MoveUIBase _info;
    public MoveUIBase _infoButton;
    public ButtonAnims _menu;
    public ButtonAnims _settings;
    public ButtonAnims store;
    public GUIText totalMoney;
    public GUIText totalGold;
    private bool settingsClicked;
    private bool storeClicked;
    private bool creditsClicked;
    public MoveUIBase backButton;
    public MoveUIBase withoutLightImage;
    private bool lightsOn;
    public GameObject credits;
    public GUITexture infoBackButton;
    void OnEnable()
    {
        if (_manager == null)
        {
            _manager = this;
        }
    }
    void OnDisable()
    {
        if (_manager != null)
        {
            _manager = null;
        }
    }
    void Awake(){
        NativeAlertExample.noadsshowtimes ++;
        // Every third menu load shows the alert and resets the counter.
        if(NativeAlertExample.noadsshowtimes >=3){
            NativeAlertExample.noadsShowAlert();
            NativeAlertExample.noadsshowtimes = 0;
        }
    }
    void Start()
    {
        Invoke("ShowTotals",1);
        // Starting after 2 s, the overlay fades every 3 s, alternating between alpha 0 and 0.25
        // over 0.5 s.
        InvokeRepeating("ForLights",2,3);
        credits.SetActive(false);
    }
    void ForLights(){
        
        if(!lightsOn){
            iTween.ColorTo(withoutLightImage.gameObject, iTween.Hash("a", 0, "time", 0.5f,"easeType", iTween.EaseType.linear));
            lightsOn = true;
        }else{
           iTween.ColorTo(withoutLightImage.gameObject, iTween.Hash("a", 0.25f, "time", 0.5f,"easeType", iTween.EaseType.linear));
            lightsOn = false;
        }
    }
    void ShowTotals(){
        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();
    }
    public void OnCreditClick(){
        _menu.ReverseAll();
        _info.CallStart();
        // Credits appear 1.1 s later, after the menu has had time to animate away.
        Invoke("AfterCredit",1.1f);
    }
    public void AfterCredit(){
        credits.SetActive(true);
        // Lets SwipeForCredits scroll the credits while they are shown.
        SwipeForCredits.moveCredits = true;
        _infoButton.Reverse();
        backButton.CallStart();
        creditsClicked = true;
    }
    public void OnCreditBackClick(){
        SwipeForCredits.moveCredits = false;
        _menu.CallAllAnims();
        _info.Reverse();
        credits.SetActive(false);
        _infoButton.CallStart();
        backButton.Reverse();
        creditsClicked = false;
    }
    public void OnPlayClick(){
        // Like OnSettingsClick, but settingsClicked stays false, so OnStoreBack takes its last
        // branch and reverses _settings.
        _title.effectType = iTween.EaseType.linear;
        _menu.ReverseAll();
        _infoButton.Reverse();
        backButton.CallStart();
        _settings.CallAllAnims();
        
    }
    public void OnSettingsClick(){
        settingsClicked = true;
        _menu.ReverseAll();
        _infoButton.Reverse();
        backButton.CallStart();
        _settings.CallAllAnims();
    }
    public void OnSettingsHomeClick(){
        settingsClicked = false;
        _settings.ReverseAll();
        _menu.CallAllAnims();
        _infoButton.CallStart();
        backButton.Reverse();
    }
    public void OnStoreClick(){
        // Closes open credits first, without bringing back the menu that the store then hides.
        if(creditsClicked){
            SwipeForCredits.moveCredits = false;
            _info.Reverse();
            credits.SetActive(false);
            _infoButton.CallStart();
            backButton.Reverse();
            creditsClicked = false;
            
        }
        storeClicked = true;
        _menu.ReverseAll();
        _infoButton.Reverse();
        backButton.CallStart();
        store.CallAllAnims();
        // Swipe control goes to the store until OnStoreBack takes it back.
        SwipeScript.canControl  = true;
    }
    public void OnStoreBack(){
         // Priority: credits, then store, then settings.
         if(creditsClicked){
            OnCreditBackClick();
        }else if(storeClicked){
            // A store opened from settings returns to settings, so the menu stays hidden.
            if(!settingsClicked){
                _menu.CallAllAnims();
                _infoButton.CallStart();
                backButton.Reverse();
            }
            storeClicked = false;
            store.ReverseAll();   
            SwipeScript.canControl = false;
        }else{
            settingsClicked = false;
            _settings.ReverseAll();
            _menu.CallAllAnims();
            _infoButton.CallStart();
            backButton.Reverse();
        }
    }
    public void SetAllValues(){
        // Uses the same "_"-separated format, with a trailing underscore, that the garage parses,
        // and marks all five cars as owned.
        PlayerPrefs.SetString("UnlockedCars", "1_1_1_1_1_");
        PlayerPrefs.SetString("UnlockedAllLevels", "true");
        StaticVariables.unlockedCarString = PlayerPrefs.GetString("UnlockedCars");
        StaticVariables.unlockedAllLevels = PlayerPrefs.GetString("UnlockedAllLevels");
        // Reloads the totals from the keys the garage purchases write.
        StaticVariables.totalGameGold = PlayerPrefs.GetInt("TotalGold");
        StaticVariables.totalGameScore = PlayerPrefs.GetInt("TotalMoney");
    }
    void Update(){
        
    }
}
