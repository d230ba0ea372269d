using UnityEngine;
using System.Collections;

/// <summary>
/// Loading scene. It animates a car across the screen and loads the scene named in levelname once
/// at least 3 s have passed and that level is streamed.
/// </summary>
public class Loading : MonoBehaviour {
    public static string levelname;
    public GUIText _loadingText;
    private bool loadGame;
    public GUITexture car;
    public GUITexture roadSkidMark;
    float skidMarkWidth;
    float progress;
    Rect skidMarkInset;
    Rect carInset;
    bool moveCar;
    public static float screenWidthForCar;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        screenWidthForCar = Screen.width;
        // The scene shows for at least 3 s. The car and skid-mark sizes are read after 0.1 s.
        Invoke("AllowLoad",3);
        Invoke("StartCar",0.1f);
        StartCoroutine("SetText","Loading");
	}
    void AllowLoad(){
        loadGame = true;
    }
    void StartCar(){
        carInset = car.pixelInset;
        skidMarkInset.width = 10;
        skidMarkWidth = roadSkidMark.pixelInset.width;
        skidMarkInset = roadSkidMark.pixelInset;
        roadSkidMark.pixelInset = skidMarkInset;
        moveCar = true;
        roadSkidMark.guiTexture.enabled = true;
    }
    // Update is called once per frame
    void Update () {
        
        if (levelname == null)
            levelname = "Menu";
        if(progress < 1){
            // progress goes from 0 to 1 over 2 s.
            progress += Time.deltaTime/2; 
        }else{
            progress = 1;
        }
        if (moveCar){   
            // The car travels up to two thirds of the screen width. For example, at width 900 x =
            // 600 * progress, clamped to the range 50 to 600.
            carInset.x = Mathf.Clamp((screenWidthForCar - screenWidthForCar / 3) * progress, 50, screenWidthForCar - screenWidthForCar / 3);
            car.pixelInset = carInset;
            // The skid mark grows with the car, to skidMarkWidth * progress.
            skidMarkInset.width = skidMarkWidth * (progress/100)*100;
            roadSkidMark.pixelInset = skidMarkInset;
        }
        if(loadGame){
            if(Application.GetStreamProgressForLevel(levelname) == 1){
                Application.LoadLevel(levelname);
            }
            
        }
	}
    /// <summary>
    /// Types the text one character every 0.2 s, then starts again with "..." and repeats forever.
    /// </summary>
    IEnumerator SetText(string _text){
        string temp = string.Empty;
        for(int i = 0; i < _text.Length; i++){
            temp = temp.Insert(i,_text[i].ToString());
            _loadingText.text = temp;
            yield return new WaitForSeconds(0.2f);
        }
        StartCoroutine("SetText","...");
    }
    
}
