using UnityEngine;

/// <summary>
/// On the object "AudioEffect": shows the sound-on or sound-off texture by StaticVariables.soundOff
/// and sets the listener volume to match. ClickEventManager sends ChangeTexture after each toggle.
/// </summary>
public class AudioEffect : MonoBehaviour {
	public Texture soundOn;
	public Texture soundOff;
	
	void Start() {
		ChangeTexture();
	}
	void ChangeTexture() {
		guiTexture.texture =StaticVariables.soundOff ? soundOff : soundOn;
		AudioListener.volume =StaticVariables.soundOff ? 0 : 1;
	}
}
