/*
 * Scales three progress bars to each theme's completed level count out of 4. Start records each
 * bar's full width from pixelInset and draws them; OnEnable redraws them later.
 */
using UnityEngine;

public class MissionSelectionBars : MonoBehaviour {
	public GUITexture bar1;
	public GUITexture bar2;
	public GUITexture bar3;
	float width1;
	float width2;
	float width3;
	void Start () {

		width1 = bar1.pixelInset.width;
		width2 = bar2.pixelInset.width;
		width3 = bar3.pixelInset.width;
		SetWidths();
	
	}
	void OnEnable()
	{
		// The widths are zero until Start has run, so the first enable, which comes before Start,
		// is skipped.
		if(width1 != 0)
		SetWidths();
	}

	void SetWidths()
	{

		// Clamps the shared counters in StaticVariables itself, not just the displayed value.
		if(StaticVariables.theme1CompletedLevels > 4)
			StaticVariables.theme1CompletedLevels = 4;
		if(StaticVariables.theme2CompletedLevels > 4)
			StaticVariables.theme2CompletedLevels = 4;
		if(StaticVariables.theme3CompletedLevels > 4)
			StaticVariables.theme3CompletedLevels = 4;
			
		Rect temp = bar1.pixelInset;
		// A quarter of the full width per level: 2 levels on a 200-pixel bar give 100.
		temp.width = (width1/4) * StaticVariables.theme1CompletedLevels;
		bar1.pixelInset = temp;

		temp = bar2.pixelInset;
		temp.width = (width2/4) * StaticVariables.theme2CompletedLevels;
		bar2.pixelInset = temp;
		
		temp = bar3.pixelInset;
		temp.width = (width3/4) * StaticVariables.theme3CompletedLevels;
		bar3.pixelInset = temp;
	}

}
