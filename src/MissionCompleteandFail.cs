/*
 * Runs the end-of-mission results screen and writes the earned money, gold and stars into
 * StaticVariables and PlayerPrefs. OnEnable clears the labels and, for a failed mission, runs
 * OnStart straight away. OnStart adds up the scores held by GameManager._manager and fills the
 * labels. On success it also counts the total up through SetTextTotal and awards stars through
 * CheckStar, which raises the level's entry in the theme's star array and, through SetStar, the
 * theme's star counter. SetString then saves the selected theme's star array.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleteandFail : MonoBehaviour {
	

	public GUIText total;
	public GUIText missionRewards;
	public GUIText speedBonus;
	public GUIText jumpBonus;
	public GUIText totalShadow;

	public GUITexture[] stars;
	/// <summary>
	/// Chooses the path OnStart takes: true adds the mission reward, stars, gold and an ad; false
	/// counts only the boost and jump scores.
	/// </summary>
	public bool missionComplete;

	void OnEnable()
	{


		total.text = string.Empty;
		totalShadow.text = string.Empty;
		speedBonus.text= string.Empty;
		jumpBonus.text = string.Empty;
		missionRewards.text = string.Empty;
		// The shadow label copies the total's font size so the two texts overlap exactly.
		totalShadow.fontSize = total.fontSize;
		// A completed mission is not scored here, so in that case OnStart runs only if another
		// caller invokes it.
		if(!missionComplete)
		OnStart();
	}
	
	void Start () {

	}
	void ShowAd()
	{

		DaldaLorAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		DaldaLorAdsManager.Instance.HideGplus();
	}
	public void OnStart()
	{
		float star2Score;
		float star3Score;
		// Star thresholds grow with the level, as MissionInfoPage shows them: level 2 needs 3000 for
		// the second star and 5000 for the third.
		star2Score = ((StaticVariables.selectedLevelNumber+1) * 1000);
		star3Score = star2Score + 2000 ;
		// Without a GameManager nothing is scored or saved, and the labels stay empty.
		if (GameManager._manager != null) 
		{
			if(missionComplete)
			{
				Invoke("ShowAd",1.5f);
				// Finishing the mission earns the first star by itself, so CheckStar(0) lifts a
				// level that has 0 stars to 1.
				CheckStar(0);
				GameManager._manager.totalScore = GameManager._manager.missionScore + GameManager._manager.boostScore +  GameManager._manager.jumpScore;
				// Started by name as a coroutine so the count-up runs over several frames.
				StartCoroutine("SetTextTotal",GameManager._manager.totalScore);
				missionRewards.text = GameManager._manager.missionScore.ToString();
				speedBonus.text = GameManager._manager.boostScore.ToString();
				jumpBonus.text = GameManager._manager.jumpScore.ToString();
				// The round's total is added to the saved money; for example, 3000 mission, 400
				// boost and 200 jump adds 3600.
				StaticVariables.totalGameScore += GameManager._manager.totalScore;
				PlayerPrefs.SetInt("TotalMoney",StaticVariables.totalGameScore);

				// Worked case for level 2 with a total of 3600: it reaches 3000, so the second
				// star is shown, but not 5000, so the third is hidden.
				if(GameManager._manager.totalScore >= star2Score)
				{
					stars[1].enabled = true;
					CheckStar(1);
				}
				else
				stars[1].enabled = false;
				if(GameManager._manager.totalScore >= star3Score)
				{
					stars[2].enabled = true;
					CheckStar(2);
					// This sits outside CheckStar's guard, so one gold is added on every
					// completion that reaches the third-star score, not only the first.
					StaticVariables.totalGameGold = StaticVariables.totalGameGold + 1;
					PlayerPrefs.SetInt("TotalGold",StaticVariables.totalGameGold);
				}
				else
				stars[2].enabled = false;
			}
			else
			{
				// On failure the mission reward is not counted, and the total is written at once
				// with no count-up.
				GameManager._manager.totalScore =  GameManager._manager.boostScore +  GameManager._manager.jumpScore;
				total.text = GameManager._manager.totalScore.ToString();
				totalShadow.text = GameManager._manager.totalScore.ToString();
				missionRewards.text = "0";
				speedBonus.text = "" + GameManager._manager.boostScore.ToString();
				jumpBonus.text = "" + GameManager._manager.jumpScore.ToString();
				StaticVariables.totalGameScore += GameManager._manager.totalScore; 
				PlayerPrefs.SetInt("TotalMoney",StaticVariables.totalGameScore);

			}
	
			// Runs on both paths and saves the selected theme's star array as it stands.
			SetString();

		}
	}
	/// <summary>
	/// Writes the five entries of the selected theme's array as "n_n_n_n_n_", the same format
	/// UnlockSetter seeds. For example, {3,1,0,0,0} becomes "3_1_0_0_0_". Any theme number other
	/// than 1 to 3 saves nothing.
	/// </summary>
	void SetString()
	{
		if (StaticVariables.selectedThemeNumber == 1)
		 {
			string temp = string.Empty;
			for(int i = 0;i<5;i++)
			{
				temp += StaticVariables.unlockedStarsTheme1[i].ToString() + "_";
			}
			PlayerPrefs.SetString("UnlockedTheme1Stars",temp);
		}
		if (StaticVariables.selectedThemeNumber == 2)
		 {
			string temp = string.Empty;
			for(int i = 0;i<5;i++)
			{
				temp += StaticVariables.unlockedStarsTheme2[i].ToString() + "_";
			}
			PlayerPrefs.SetString("UnlockedTheme2Stars",temp);
		}
		if (StaticVariables.selectedThemeNumber == 3)
		 {
			string temp = string.Empty;
			for(int i = 0;i<5;i++)
			{
				temp += StaticVariables.unlockedStarsTheme3[i].ToString() + "_";
			}
			PlayerPrefs.SetString("UnlockedTheme3Stars",temp);
		}
	}
	/// <summary>
	/// number is a 0-based star index, and selectedLevelNumber is 1-based, hence the -1. The entry
	/// is raised to number+1, and SetStar called, only if it is at most number. OnStart calls this
	/// with 0, 1, 2 in that order, so each newly earned star bumps the theme counter once, and
	/// replays that earn stars already held change nothing.
	/// </summary>
	public	void CheckStar(int number)
	{
		if(StaticVariables.selectedThemeNumber == 1 && StaticVariables.unlockedStarsTheme1[StaticVariables.selectedLevelNumber-1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme1[StaticVariables.selectedLevelNumber-1] = (1 + number);
		}
		else if(StaticVariables.selectedThemeNumber == 2 && StaticVariables.unlockedStarsTheme2[StaticVariables.selectedLevelNumber-1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme2[StaticVariables.selectedLevelNumber-1] = (1 + number);
		}
		else if(StaticVariables.selectedThemeNumber == 3 && StaticVariables.unlockedStarsTheme3[StaticVariables.selectedLevelNumber-1] <= number)
		{
			SetStar();
			StaticVariables.unlockedStarsTheme3[StaticVariables.selectedLevelNumber-1] =  (1 + number);
		}
	}
	/// <summary>
	/// Adds one to the selected theme's star counter, then saves all three counters.
	/// </summary>
	public	void  SetStar()
	{
		if (StaticVariables.selectedThemeNumber == 1) {
			StaticVariables.stuntLevelStars=StaticVariables.stuntLevelStars+1;
		} 
		if (StaticVariables.selectedThemeNumber == 2) {
			StaticVariables.getAwayStars=StaticVariables.getAwayStars+1;
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			StaticVariables.destroyLevelStars=StaticVariables.destroyLevelStars+1;
		}
		PlayerPrefs.SetInt("StuntLevelStars",StaticVariables.stuntLevelStars);
		PlayerPrefs.SetInt("DestroyLevelStars",StaticVariables.destroyLevelStars);
		PlayerPrefs.SetInt("GetAwayLevelStars",StaticVariables.getAwayStars);

	}
	/// <summary>
	/// Counts up in steps of 50. The tiny wait gives about one step per frame. For 3620 the loop
	/// stops at 3600 and the last lines write 3620; a score below 50 skips the loop.
	/// </summary>
	IEnumerator SetTextTotal(int score)
	{
		int i = 0;
		while(i+50 <= score)
		{
			yield return new WaitForSeconds(0.001f);
			i = i+50;
			total.text = i.ToString();
			totalShadow.text = i.ToString();
		}
		total.text = score.ToString();
		totalShadow.text = score.ToString();
	}

}
