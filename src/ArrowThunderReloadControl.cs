/*
 * While FireControl.Power equals 10, makes any hidden child renderers visible, sets the shared
 * ThunderArrow flag and starts this object's audio looping.
 */
using UnityEngine;

public class ArrowThunderReloadControl : MonoBehaviour {
	
	public static bool ThunderArrow = false;
	public AudioClip Thunder2;
	
	void Update (){
       if(FireControl.Power == 10){
			for(int i=0; i<transform.GetChildCount(); i++){
				if(!transform.GetChild(i).renderer.enabled){
					transform.GetChild(i).renderer.enabled = true;
					ThunderArrow = true;
					audio.loop = true;
					transform.audio.Play();
				}
			}
		}
    }
}
