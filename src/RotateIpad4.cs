/*
 * Makes the screen follow the device's physical orientation in all four directions using the
 * legacy iPhone input and settings API, starting in landscape left.
 */
using UnityEngine;

public class RotateIpad4 : MonoBehaviour {
	void Start ()
	{
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
	}

	void FixedUpdate ()
	{
        // Each check writes the setting only when it differs from the device reading, so a steady
        // device causes no repeated writes.
        if ((iPhoneInput.orientation == iPhoneOrientation.LandscapeLeft) && (iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeLeft))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
        if ((iPhoneInput.orientation == iPhoneOrientation.LandscapeRight) && (iPhoneSettings.screenOrientation != iPhoneScreenOrientation.LandscapeRight))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeRight;
		
		// Unlike the landscape-only variant, portrait and upside-down portrait are followed too,
		// while face-up and face-down readings leave the screen unchanged.
		if ((iPhoneInput.orientation == iPhoneOrientation.Portrait) && (iPhoneSettings.screenOrientation != iPhoneScreenOrientation.Portrait))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Portrait;
		if ((iPhoneInput.orientation == iPhoneOrientation.PortraitUpsideDown) && (iPhoneSettings.screenOrientation != iPhoneScreenOrientation.PortraitUpsideDown))
			iPhoneSettings.screenOrientation = iPhoneScreenOrientation.PortraitUpsideDown;
	}
}
