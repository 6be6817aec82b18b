/*
 * Keeps the screen in landscape using the legacy iPhone input and settings API, following the
 * device when it turns between the two landscape sides.
 */
using UnityEngine;

public class RotateIpad2 : MonoBehaviour {
	void Start ()
	{
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
	}
    void Awake()
    {
        // Unused assets are released once when this object wakes.
        Resources.UnloadUnusedAssets();
    }
	void FixedUpdate ()
	{
        // Portrait and face-up or face-down readings match neither test, so the screen keeps its
        // current landscape orientation.
        if ((iPhoneInput.orientation == iPhoneOrientation.LandscapeLeft)&&(iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeLeft))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
        if ((iPhoneInput.orientation == iPhoneOrientation.LandscapeRight) && (iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeRight))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeRight;
	}
}
