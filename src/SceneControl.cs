/*
 * Shows a full-screen splash image whose texture follows the device orientation, then after four
 * seconds replaces the splash object with an instruction prefab. Start picks the texture from the
 * current screen orientation and sets D4. FixedUpdate turns the screen to match the device and
 * reloads the texture. OnGUI paints that texture, and Update runs the timer that calls
 * LoadIntruction.
 */
using UnityEngine;

public class SceneControl : MonoBehaviour {
	
	Texture2D flashScreen;
	public	GUIStyle myStyle;
	bool D4 = false;
	bool NoRotate = false;
	Touch touch;
	float Timer = 0;
	int Intruction = 1;
	
	void	Start()
	{
		if(iPhoneSettings.screenOrientation == iPhoneScreenOrientation.LandscapeLeft 
		|| iPhoneSettings.screenOrientation == iPhoneScreenOrientation.LandscapeRight)
		{
			flashScreen = Resources.Load("Textture/FlashScreen_Nam", typeof(Texture2D)) as Texture2D;
		}
		else
		{
			flashScreen = Resources.Load("Textture/FlashScreen_Dung", typeof(Texture2D)) as Texture2D;
		}
		// FixedUpdate only switches to portrait once this flag is set, so portrait switching stays
		// off until Start has run.
		D4 = true;
	}
	
	void	FixedUpdate ()
	{
		if(iPhoneInput.orientation == iPhoneOrientation.LandscapeLeft && iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeLeft)
		{
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
			// NoRotate only controls the texture reload here; the screen orientation changes
			// either way.
			if(!NoRotate)
			{
			 	flashScreen = Resources.Load("Textture/FlashScreen_Nam", typeof(Texture2D)) as Texture2D;
			}
		}
		if(iPhoneInput.orientation == iPhoneOrientation.LandscapeRight && iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeRight)
		{
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeRight;
			if(!NoRotate)
			{
			 	flashScreen = Resources.Load("Textture/FlashScreen_Nam", typeof(Texture2D)) as Texture2D;
			}
		}
		if(D4)
		{
			if(iPhoneInput.orientation == iPhoneOrientation.Portrait && iPhoneSettings.screenOrientation != iPhoneScreenOrientation.Portrait)
			{
				iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
				flashScreen = Resources.Load("Textture/FlashScreen_Dung", typeof(Texture2D)) as Texture2D;
			}
			if(iPhoneInput.orientation == iPhoneOrientation.PortraitUpsideDown && iPhoneSettings.screenOrientation != iPhoneScreenOrientation.PortraitUpsideDown)
			{
				iPhoneSettings.screenOrientation = iPhoneScreenOrientation.PortraitUpsideDown;
				flashScreen = Resources.Load("Textture/FlashScreen_Dung", typeof(Texture2D)) as Texture2D;
			}
		}
	}
	
	void Update ()
	{
		Timer += Time.deltaTime;
		// Timer is never reset, so once past four seconds this branch runs on every later frame;
		// the Find checks in LoadIntruction keep it from making duplicates.
		if(Timer > 4)
		{
			PlayerPrefs.SetInt("GamePlay", 1);
			LoadIntruction();
		}
	}
	
	void OnGUI()
	{
		myStyle.normal.background = flashScreen;
		GUI.Box(new Rect(0 ,0, Screen.width, Screen.height), string.Empty, myStyle);
	}
	
	void LoadIntruction()
	{
		if(GameObject.Find("FlashScreen"))
		{
			Destroy(GameObject.Find("FlashScreen").gameObject);
			Resources.UnloadUnusedAssets();
		}
		if(!GameObject.Find("Intruction"))
		{
			GameObject Intru = Instantiate(Resources.Load("Prefabs/Intruction", typeof(GameObject))) as GameObject;
			// Renaming the clone drops Unity's "(Clone)" suffix, so the Find check above matches
			// it on later calls.
			Intru.name = "Intruction";
		}
	}
}
