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
    float roadVal;
    float tempVal;
    Rect _new;
    Rect _new1;
    bool moveCar;
    public static float screenWidtForCar;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
        screenWidtForCar = Screen.width;
        // The scene shows for at least 3 s. The car and skid-mark sizes are read after 0.1 s.
        Invoke("After",3);
        Invoke("After1",0.1f);
        StartCoroutine("SetText","Loading");
	}
    void After(){
        loadGame = true;
    }
    void After1(){
        _new1 = car.pixelInset;
        _new.width = 10;
        roadVal = roadSkidMark.pixelInset.width;
        _new = roadSkidMark.pixelInset;
        roadSkidMark.pixelInset = _new;
        moveCar = true;
        roadSkidMark.guiTexture.enabled = true;
    }
    // Update is called once per frame
    void Update () {
        
        if (levelname == null)
            levelname = "Menu";
        if(tempVal < 1){
            // tempVal goes from 0 to 1 over 2 s.
            tempVal += Time.deltaTime/2; 
        }else{
            tempVal = 1;
        }
        if (moveCar){   
            // The car travels up to two thirds of the screen width. For example, at width 900 x =
            // 600 * tempVal, clamped to the range 50 to 600.
            _new1.x = Mathf.Clamp((screenWidtForCar - screenWidtForCar / 3) * tempVal, 50, screenWidtForCar - screenWidtForCar / 3);
            car.pixelInset = _new1;
            // The skid mark grows with the car, to roadVal * tempVal.
            _new.width = roadVal * (tempVal/100)*100;
            roadSkidMark.pixelInset = _new;
        }
        if(loadGame){
            float temp = Application.GetStreamProgressForLevel(levelname);
            if(temp == 1){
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
