/*
 * Mission briefing pager for the selected theme. It shows one of five missions at a time: title
 * texture, reward, star scores, objective and stars earned. OnStartGo runs a second after Start,
 * shows the theme's title and opens on the first level not yet completed. NextPage and PrevPage
 * move the 0-based index number within 0 to 4, refresh the labels and stars, and animate either
 * the play button or the lock badge with iTween. Which one depends on totalUnlockedLevels and on
 * unlockedAllLevels being "false".
 */
using UnityEngine;

public class MissionInfoPage : MonoBehaviour {
	public GUITexture[] title;
	public GUITexture missionsTitle;
	public GUITexture locked;
	public GUITexture playButton;
	public GUIText missionReward;
	public GUIText objective;
	public GUIText star2Val;
	public GUIText star3Val;

	public Texture[] missions;
	/// <summary>
	/// 0-based page index; the level shown is number+1.
	/// </summary>
	public int number;
	/// <summary>
	/// The theme's completed level count, read from StaticVariables in OnStartGo; pages at or below
	/// it count as playable.
	/// </summary>
	int totalUnlockedLevels;
	int completedLevels;
	public string[] stuntLevelsObj;
	public string[] destructLevelsObj;
	public GameObject infoParent;


	public GUITexture star1;
	public GUITexture star2;
	public GUITexture star3;


	void Start () {

		// Delayed one second by Invoke; the theme and level counts in StaticVariables must be set
		// by then.
		Invoke("OnStartGo",1f);

	
	}
	public void OnStartGo()
	{
		// Enables only the title for the selected theme, mapping themes 1 to 3 onto title[0] to
		// title[2].
		for(int i = 0; i < 3;i++)
		{
			if(i == StaticVariables.selectedThemeNumber -1)
				title[i].enabled = true;
			else
				title[i].enabled = false;
		}
		if(StaticVariables.selectedThemeNumber == 1)
			totalUnlockedLevels = StaticVariables.theme1CompletedLevels;
		if(StaticVariables.selectedThemeNumber == 2)
			totalUnlockedLevels = StaticVariables.theme2CompletedLevels;
		if(StaticVariables.selectedThemeNumber == 3)
			totalUnlockedLevels = StaticVariables.theme3CompletedLevels;
		// Opens on the next level to play: with 2 levels completed the index is 2, the third
		// mission. It is capped at 4 because there are five pages.
		number = totalUnlockedLevels;
		if(number > 4)
			number = 4;
		locked.enabled = false;
		playButton.enabled = true;
		missionsTitle.texture = missions[number];
		// For index 2 this shows "Mission Reward 3000" and star scores of 4000 and 6000, the
		// thresholds MissionCompleteandFail uses for level 3.
		missionReward.text = "Mission Reward " + (number+1) * 1000;
		star2Val.text = ((number + 2)* 1000).ToString();
		star3Val.text = ((number + 4)* 1000).ToString();
		if(StaticVariables.selectedThemeNumber == 1)
		{
			objective.text = stuntLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme1[number]);
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{

			SetStars(StaticVariables.unlockedStarsTheme2[number]);
			// Theme 2 uses one fixed objective for every level rather than an array.
			objective.text = "Avoid Getting Busted";
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			SetStars(StaticVariables.unlockedStarsTheme3[number]);
			objective.text = destructLevelsObj[number];
		}
	}

	/// <summary>
	/// Lights that many stars in order; 0 hides all of them and anything above 3 shows all three.
	/// </summary>
	void SetStars(int numberOfStars)
	{
		if(numberOfStars >=1 )
			star1.enabled = true;
		else
			star1.enabled = false;
		if(numberOfStars >=2 )
			star2.enabled = true;
		else
			star2.enabled = false;
		if(numberOfStars >=3 )
			star3.enabled = true;
		else
			star3.enabled = false;
		
	}

	public void NextPage()
	{
		// Tests the page being moved to, number+1. With 2 levels completed, going from page 2 to
		// page 3 shows the lock unless all levels are unlocked.
		if(number+1 < 5)
		{
			if(number+1 > totalUnlockedLevels && StaticVariables.unlockedAllLevels == "false")
			{
				playButton.enabled = false;
				locked.enabled = true;
				iTween.MoveFrom(locked.gameObject,iTween.Hash("y",-1f,"easeType",iTween.EaseType.linear,"time",0.5f));

			}else{
				
				
				iTween.MoveFrom(playButton.gameObject,iTween.Hash("y",-1f,"easeType",iTween.EaseType.linear,"time",0.5f));
			}
			
		}
		// On the last page, index 4, the page stays put and only the objective and stars below are
		// refreshed.
		if(number < 4)
		{
			number++;
			missionsTitle.texture = missions[number];
			missionReward.text = "Mission Reward " + (number+1) * 1000;
			star2Val.text = ((number + 2)* 1000).ToString();
			star3Val.text = ((number + 4)* 1000).ToString();
			iTween.MoveFrom(infoParent,iTween.Hash("x",1.5f,"easeType",iTween.EaseType.easeOutBack,"time",0.5f));
		}
	
		if(StaticVariables.selectedThemeNumber == 1)
		{
			objective.text = stuntLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme1[number]);
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			objective.text = destructLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme3[number]);
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{

			SetStars(StaticVariables.unlockedStarsTheme2[number]);
		}
	}
	public void PrevPage()
	{
		// Tests the page being moved to, number-1; moving onto page 0 is handled in the block
		// below.
		if(number - 1 > 0)
		{
			if(number - 1 <= totalUnlockedLevels && StaticVariables.unlockedAllLevels == "false")
			{
				playButton.enabled = true;
				iTween.MoveFrom(playButton.gameObject,iTween.Hash("y",-1f,"easeType",iTween.EaseType.linear,"time",0.5f));
				locked.enabled = false;
			}
			else
			{
				iTween.MoveFrom(locked.gameObject,iTween.Hash("y",-1f,"easeType",iTween.EaseType.linear,"time",0.5f));
			}
			
		}
		if(number > 0)
		{
			number--;
			
			// The first mission is always shown as playable.
			if(number == 0)
			{
				playButton.enabled =true;
				iTween.MoveFrom(playButton.gameObject,iTween.Hash("y",-1f,"easeType",iTween.EaseType.linear,"time",0.5f));
				
				locked.enabled = false;
			}
			missionsTitle.texture = missions[number];
			missionReward.text = "Mission Reward " + (number+1) * 1000;
			star2Val.text = ((number + 2)* 1000).ToString();
			star3Val.text = ((number + 4)* 1000).ToString();
			// Slides in from the left, the reverse of NextPage's slide from the right.
			iTween.MoveFrom(infoParent,iTween.Hash("x",-1.5f,"easeType",iTween.EaseType.easeOutBack,"time",0.5f));
		}
		if(StaticVariables.selectedThemeNumber == 1)
		{
			objective.text = stuntLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme1[number]);
		}
		if(StaticVariables.selectedThemeNumber == 3)
		{
			objective.text = destructLevelsObj[number];
			SetStars(StaticVariables.unlockedStarsTheme3[number]);
		}
		if(StaticVariables.selectedThemeNumber == 2)
		{

			SetStars(StaticVariables.unlockedStarsTheme2[number]);
		}
	}
}
