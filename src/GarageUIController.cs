/*
 * Runs the garage screen: it loads the unlocked cars and star counts from underscore-separated
 * strings in StaticVariables, then lets the player step through five cars, buy locked ones with
 * money or gold, and move on to mission selection, mission info and play. Boolean flags record
 * which overlay page (store, mission selection, mission info) is open, so OnMissionBack can undo
 * the most recent one. The static _garageUi reference and cameraEffectCanPlay let MenuCamera turn
 * camera dragging off while an overlay page covers the car. Car numbers run from 1 to 5, while
 * every per-car array is indexed from 0.
 */
using UnityEngine;

public class GarageUIController : MonoBehaviour
{
    /// <summary>
    /// Set by OnEnable so other scripts, such as MenuCamera, can read cameraEffectCanPlay without
    /// holding a direct reference.
    /// </summary>
    public static GarageUIController _garageUi;
    public Texture[] buyCoins;
    public Texture[] buyGold;
    public Texture[] carDetails;
    public Texture[] carNames;
    public GUIText carPowerVal;
    public GUITexture carName;
    public GUITexture carDetailMain;
    public GUITexture buyDetailMain;
    public GUITexture goldDetailMain;
    public GUITexture playButton;
    public GUITexture unlckallcarz;
    public GUITexture unlckallmissions;
    /// <summary>
    /// All five car models. Only the one at index carNumber - 1 is kept active, so this needs at
    /// least five entries.
    /// </summary>
    public GameObject[] cars;
    public MoveUIBase[] _animationParents;
    public bool cameraCameToStart;
    /// <summary>
    /// While false, MenuCamera ignores drags. Opening the store, mission selection or mission info
    /// clears it, and returning to the car page sets it again.
    /// </summary>
    public bool cameraEffectCanPlay;
    public GameObject carSelectionPage;
    private MissionInfoPage _missionInfo;
    /// <summary>
    /// Price of each car, indexed by car number minus 1. An entry is only read when that car is
    /// selected and locked.
    /// </summary>
    public int[] carCostMoney;
    public int[] carCostGold;
    public GUIText totalGold;
    public GUIText totalMoney;
    public GUIText stunRunStars;
    public GUIText destructionStars;
    public GUIText getAwayStars;
    public GUIText totalStars;
    GarageTuto _garageTuto;
    public GameObject[] carImagesDown;
    public Texture[] carNormalDown;
    public GameObject glowEffect;
    /// <summary>
    /// Car shown in the garage, from 1 to 5. It mirrors StaticVariables.selectedCartoShow after
    /// Start.
    /// </summary>
    private int carNumber;
    /// <summary>
    /// Cooldown flag set on each car step and cleared by AllowCarChange one second later.
    /// </summary>
    private bool carSet;
    
    #region TopBarButtonsObjects
    public ButtonAnims storePage;
    public ButtonAnims missionSelctionPage;
    public ButtonAnims missionInfoPage;
    private bool storeClicked;
    private bool missionSelectionClicked;
    private bool missionInfoClicked;
    #endregion

    void OnEnable()
    {
        // Only the first enabled instance registers itself.
        if (_garageUi == null){
            _garageUi = this;
        }
    }
    void OnDisable(){
        // Clears the shared reference when any instance is disabled, so it does not keep pointing
        // at a disabled controller.
        if(_garageUi != null){
            _garageUi = null;
        }
    }
    void Start ()
    {

        _garageTuto = GetComponent<GarageTuto>();
        _missionInfo = missionInfoPage.GetComponent<MissionInfoPage>();
        StaticVariables.selectedCartoShow = StaticVariables.currentlyUsingCar;
        // The first car is shown until SetCarDetails below picks the real one. Indexes 0 to 4 must
        // exist in cars.
        for (int i = 0; i < 5; i++)
        {
            if(i != 0)
                cars[i].SetActive(false);
            else
                cars[i].SetActive(true);
        }
        // Plays the intro animations. cameraCameToStart turns true one second later.
        ShowUi();
        cameraEffectCanPlay = true;
        storePage.ReverseAll();
        
        #region unlockedCars
        StaticVariables.unlockedCars = new int[5];
        // The saved string looks like "1_0_0_0_0_", as written by SetString. Its trailing
        // underscore gives an empty sixth field, which is never read. int.Parse throws if any of
        // the first five fields is not an integer or if there are fewer than five.
        string[] tempArray = StaticVariables.unlockedCarString.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedCars[i] = int.Parse(tempArray[i]);
        }
        #endregion
        carDetailMain.texture = null;
        buyDetailMain.texture = null;
        goldDetailMain.texture = null;
        
        // Car 1 decides the start state. If it is owned, the remembered car is shown and the
        // thumbnail strip is shifted to it. If not, the play button is disabled and car 1 is shown
        // with its purchase panels.
        if(StaticVariables.unlockedCars[0] == 1){
            playButton.enabled = true;
            SetCarDetails(StaticVariables.selectedCartoShow);
            SetDownCars();
        }else{
            playButton.enabled = false;
            SetCarDetails(1);
        }
        
        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();
        // Each mode has a maximum of 15 stars. The total is the plain sum; for example, 12 + 9 +
        // 15 shows "36".
        stunRunStars.text = StaticVariables.stuntLevelStars.ToString() + "/" + "15";
        destructionStars.text = StaticVariables.destroyLevelStars.ToString() + "/" + "15";
        getAwayStars.text = StaticVariables.getAwayStars.ToString() + "/" + "15";
        totalStars.text = (StaticVariables.stuntLevelStars + StaticVariables.destroyLevelStars + StaticVariables.getAwayStars).ToString();
        
        carNumber = StaticVariables.selectedCartoShow;
        
        StaticVariables.unlockedStarsTheme1 = new int[5];
        StaticVariables.unlockedStarsTheme2 = new int[5];
        StaticVariables.unlockedStarsTheme3 = new int[5];

        // Same "_"-separated format as the car string: each theme holds five integer entries.
        tempArray = StaticVariables.unlockedStarsTheme1String.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme1[i] = int.Parse(tempArray[i]);
        }
        tempArray = StaticVariables.unlockedStarsTheme2String.Split('_');

        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme2[i] = int.Parse(tempArray[i]);
        }

        tempArray = StaticVariables.unlockedStarsTheme3String.Split('_');
        for (int i = 0; i < 5; i++)
        {
            StaticVariables.unlockedStarsTheme3[i] = int.Parse(tempArray[i]);
        }
            
    }
    void Update(){
    }
    #region CarSelectionObjects
    public void OnCarSelectionPlay(){
        NativeAlertExample.gunsshowtimes ++;                  
        // Every third call shows the alert and resets the counter.
        if(NativeAlertExample.gunsshowtimes >=3){
            NativeAlertExample.ShowAlert();                  
            NativeAlertExample.gunsshowtimes = 0;
        }
        unlckallcarz.gameObject.SetActive(false);
        // During the tutorial, this click moves it to step 4 and highlights the next target with
        // the glow.
        if (_garageTuto.tutoShowing)
        {
            _garageTuto.SetTuto(4);
            glowEffect.SetActive(true);
        }
        else
            glowEffect.SetActive(false);
        carSelectionPage.SetActive(false);
        missionSelctionPage.CallAllAnims();

        missionSelectionClicked = true;
        // Locks camera dragging while the mission pages cover the car.
        cameraEffectCanPlay = false;
    }
    
    public void HideUi(){
        // Reverses every animated parent and clears the detail panels. cameraCameToStart goes
        // false until ShowUi runs again.
        for(int i = 0; i < _animationParents.Length; i++){
            _animationParents[i].Reverse();
        }
        carDetailMain.texture = null;
        buyDetailMain.texture = null;
        goldDetailMain.texture = null;
        cameraCameToStart = false;
        
    }
    public void ShowUi(){
        for(int i = 0; i < _animationParents.Length; i++){
            _animationParents[i].CallStart();
        }
        // cameraCameToStart turns true one second after the intro animations start.
        Invoke("CameraAtStart",1);
    }
    void CameraAtStart(){
        cameraCameToStart = true;
    }

    public void OnMissionBack(){
        // Runs before the tutorial check, so the unlock-all-cars button returns even while the
        // tutorial blocks back navigation.
        unlckallcarz.gameObject.SetActive(true);
        if(_garageTuto.tutoShowing)
            return;
        // Closes only the top page, checked as store, then mission selection, then mission info.
        // With none open, the garage itself is left.
        if(storeClicked){
            storePage.ReverseAll();
            storeClicked = false;
            cameraEffectCanPlay = true;
            // Gives swipe control back after OnStoreClick enabled it for the store.
            SwipeScript.canControl = false;
        }else if(missionSelectionClicked){
            missionSelctionPage.ReverseAll();
            missionSelectionClicked = false;
            carSelectionPage.SetActive(true);
            cameraEffectCanPlay = true;
        }else if(missionInfoClicked){
            missionInfoPage.ReverseAll();
            missionInfoClicked = false;
            missionSelctionPage.CallAllAnims();
            missionSelectionClicked = true;
            // Restores the two animated parents that ThemeSelection reversed when it opened
            // mission info.
            _animationParents[1].CallStart();
            _animationParents[2].CallStart();
        }else{
            // The Loading scene reads this static name and loads it once streaming finishes.
            Loading.levelname = "Menu";
            Application.LoadLevel("Loading");
        }
    }
    
    public void SetCarForward(){
        if (_garageTuto.tutoShowing)
            return;
        // carSet blocks further steps until AllowCarChange runs one second later. This covers the 0.8 s
        // thumbnail slide, so taps cannot overlap it.
        if(carSet)
            return;
        // Stops at car 5. Moving forward slides the thumbnail strip left by calling
        // SetDownCar(true).
        if(carNumber < 5){
            carNumber += 1;
            StaticVariables.selectedCartoShow = carNumber;
            SetCarDetails(carNumber);
            SetDownCar(true);
            carSet = true;
            Invoke("AllowCarChange",1);
        }
    }
    public void SetCarBackward(){
        if (_garageTuto.tutoShowing)
            return;
        if(carSet)
            return;
        // Stops at car 1. Moving backward slides the strip right by calling SetDownCar(false).
        if(carNumber > 1){
            carNumber -= 1;
            StaticVariables.selectedCartoShow = carNumber;
            SetCarDetails(carNumber);
            SetDownCar(false);
            carSet = true;
            Invoke("AllowCarChange",1);
        }
    }
    void AllowCarChange(){
        carSet = false;
    }
    void SetDownCars(){
        for(int i = 0; i < 5;i++){
            // Shifts each thumbnail left by 0.3 per car before the selected one. For example, with
            // car 3 selected, each moves -0.6 over 0.4 s. All get the unselected scale, and the
            // selected one is then enlarged.
            iTween.MoveAdd(carImagesDown[i].gameObject,iTween.Hash("x",-(0.3f*(StaticVariables.selectedCartoShow - 1)),"time",0.4f));
            carImagesDown[i].transform.localScale = new Vector3(-0.1f, -0.02f, 1);
        }
        carImagesDown[StaticVariables.selectedCartoShow - 1].transform.localScale = new Vector3(0.02f, 0.02f, 1);
    }
    /// <summary>
    /// left is true for a forward step. The strip moves 0.3 in the matching direction over 0.8 s,
    /// and the detail panels slide in from the opposite side.
    /// </summary>
    public void SetDownCar(bool left){
        for(int i = 0; i < 5;i++){
            if(left){
                iTween.MoveAdd(carImagesDown[i].gameObject,iTween.Hash("x",-0.3f,"time",0.8f));
                
            }else{
                iTween.MoveAdd(carImagesDown[i].gameObject,iTween.Hash("x",0.3f,"time",0.8f));
            }
        }	
        // The new car's thumbnail gets the selected scale.
        carImagesDown[StaticVariables.selectedCartoShow - 1].transform.localScale = new Vector3(0.02f, 0.02f, 1);
        if(left){
            // Forward step: the previous car, one number lower, sits at index selected - 2 and
            // goes back to the unselected scale.
            carImagesDown[StaticVariables.selectedCartoShow - 2].transform.localScale = new Vector3(-0.1f, -0.02f, 1);
            iTween.MoveFrom(carDetailMain.gameObject,iTween.Hash("x",1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
            iTween.MoveFrom(buyDetailMain.gameObject,iTween.Hash("x",1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
			iTween.MoveFrom(goldDetailMain.gameObject,iTween.Hash("x",1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
        }else{
            // Backward step: the previous car, one number higher, sits at index selected (its
            // number minus 1) and goes back to the unselected scale.
            carImagesDown[StaticVariables.selectedCartoShow].guiTexture.transform.localScale = new Vector3(-0.1f, -0.02f, 1);
            iTween.MoveFrom(carDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
            iTween.MoveFrom(buyDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
			iTween.MoveFrom(goldDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
			
        }
    }
    public void SetCarDetails(int carNumber){
        // During the tutorial only car 1 can be shown. While the store is open, nothing changes.
        if(_garageTuto.tutoShowing && carNumber != 1)
            return;
        if(storeClicked)
            return;
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(iTween.Hash("amount",0.5f,"time",0.5f));
        
        // SendMessage calls MoveTheCamera on components of this GameObject. MenuCamera's version
        // subtracts 180 from its orbit offset, which swings the view.
        SendMessage("MoveTheCamera");
        carName.texture = carNames[carNumber -1];
        totalGold.text = StaticVariables.totalGameGold.ToString();
        totalMoney.text = StaticVariables.totalGameScore.ToString();
        // Power grows by 10 per car, starting at 205. For example, car 3 shows "(225)".
        carPowerVal.text = "(" + (205 + ((carNumber-1)*10)) + ")";
        
        for(int i = 0; i < 5; i++){
            if(i == carNumber - 1){
                cars[i].SetActive(true);
            }else{
                cars[i].SetActive(false);
            }
        }
        if(carNumber > 1){
            // A locked car shows its detail, coin-price and gold-price textures and disables play.
            // An owned car clears the panels and enables play.
            if(StaticVariables.unlockedCars[carNumber - 1] == 0){
                carDetailMain.texture = carDetails[carNumber - 1];
                buyDetailMain.texture = buyCoins[carNumber - 1];
                goldDetailMain.texture = buyGold[carNumber - 1];
                playButton.enabled = false;
            }else{
                playButton.enabled = true;
                carDetailMain.texture = null;
                buyDetailMain.texture = null;
                goldDetailMain.texture = null;
            }
        }else{
            if(StaticVariables.unlockedCars[carNumber - 1] == 0){
                carDetailMain.texture = carDetails[0];
                buyDetailMain.texture = buyCoins[0];
                goldDetailMain.texture = buyGold[0];
                playButton.enabled = false;
                // Only car 1 slides its panels in here. For other cars, SetDownCar does the slide.
                iTween.MoveFrom(carDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
    			iTween.MoveFrom(buyDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
				iTween.MoveFrom(goldDetailMain.gameObject,iTween.Hash("x",-1.5f,"easetype",iTween.EaseType.linear,"Time",0.5f));
            }else{
                playButton.enabled = true;
                carDetailMain.texture = null;
                buyDetailMain.texture = null;
                goldDetailMain.texture = null;
            }
        }
    }
    #endregion


    #region Mission Info Page
    public void NextMission(){
        if(_garageTuto.tutoShowing)
            return;
        _missionInfo.NextPage();
    }
    public void PrevMission(){
        if(_garageTuto.tutoShowing)
            return;
        _missionInfo.PrevPage();
    }
    public void ThemeSelection(){
        NativeAlertExample.levelshowtimes ++;                  
        if(NativeAlertExample.levelshowtimes >=3){
            NativeAlertExample.ShowAlert1();                  
            NativeAlertExample.levelshowtimes = 0;
        }
        iTween.MoveTo(unlckallmissions.gameObject,iTween.Hash("y",0.83f,"time",0.5f,"easeType",iTween.EaseType.linear));
        
        // During the tutorial, only theme 1 opens mission info, and it advances the tutorial to
        // step 5.
        if(_garageTuto.tutoShowing){
            if (StaticVariables.selectedThemeNumber != 1)
                return;
            _garageTuto.SetTuto(5);
        }
            
        cameraEffectCanPlay = false;
        missionInfoPage.CallAllAnims();
        _missionInfo.OnStartGo();
        missionInfoClicked = true;
        missionSelctionPage.ReverseAll();
        missionSelectionClicked = false;
        // Hides the two animated parents, which OnMissionBack restarts on return.
        _animationParents[1].Reverse();
        _animationParents[2].Reverse();
    }
    public void OnMissionPlayButton(){
        // The page index starts at 0, while level numbers start at 1. For example, page 0 plays
        // level 1.
        StaticVariables.selectedLevelNumber = _missionInfo.number + 1;
        // Stores the chosen car so it is remembered for later sessions.
        PlayerPrefs.SetInt("CurrentlyUsingCar",StaticVariables.selectedCartoShow);
        Loading.levelname = "GameScene1";
        Application.LoadLevel("Loading");
    }
    #endregion
    
    #region Buying Cars (Buying Page Control
    public void BuyCarWithMoney(){
        // Buys the selected car if the money is enough. Otherwise nothing happens.
        if(StaticVariables.totalGameScore >= carCostMoney[StaticVariables.selectedCartoShow-1]){
            StaticVariables.totalGameScore = StaticVariables.totalGameScore - carCostMoney[StaticVariables.selectedCartoShow-1];
            PlayerPrefs.SetInt("TotalMoney",StaticVariables.totalGameScore);
            // Marks the car owned and saves the string through SetString. SetCarDetails then shows
            // the car as owned and enables play.
            StaticVariables.unlockedCars[StaticVariables.selectedCartoShow-1] = 1;
            SetString();
            SetCarDetails(StaticVariables.selectedCartoShow);
        }
    }
    public void BuyCarWithGold(){
        // The tutorial advances to step 3 whether or not the purchase succeeds.
        if(_garageTuto.tutoShowing)
        {
            _garageTuto.SetTuto(3);
        }
            if (StaticVariables.totalGameGold >= carCostGold[StaticVariables.selectedCartoShow - 1])
            {
                StaticVariables.totalGameGold = StaticVariables.totalGameGold - carCostGold[StaticVariables.selectedCartoShow - 1];
                PlayerPrefs.SetInt("TotalGold", StaticVariables.totalGameGold);
                StaticVariables.unlockedCars[StaticVariables.selectedCartoShow - 1] = 1;
                SetString();
                SetCarDetails(StaticVariables.selectedCartoShow); 
            }
            else {
                // Not enough gold opens the store, though OnStoreClick does nothing while the
                // tutorial is showing.
                OnStoreClick();
        }    
    }
    public void SetString(){
        string tempString = string.Empty;
        // Produces the same format Start parses, for example "1_1_0_0_0_", including the trailing
        // underscore.
        for (int i = 0; i < 5; i++)
        {
            tempString = tempString + StaticVariables.unlockedCars[i].ToString() + "_";
        }
        PlayerPrefs.SetString("UnlockedCars", tempString);
        // The first purchase also records that the garage tutorial has been seen.
        if (StaticVariables.garageTutoshown == "false")
        {
            StaticVariables.garageTutoshown = "true";
            PlayerPrefs.SetString("GarageTutorialShown", "true");
        }
    }
    #endregion
    public void OnStoreClick(){
        if(_garageTuto.tutoShowing)
            return;
        cameraEffectCanPlay = false;    
        storePage.CallAllAnims();
        storeClicked = true;
        // Gives swipe control to the store page until OnMissionBack takes it back.
        SwipeScript.canControl  = true;
    }
    public void SetThemBack(){
    }
}
