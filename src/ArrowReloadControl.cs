/*
 * Hides this renderer on wake and shows it again once more than 0.2 seconds of frame time have
 * passed.
 */
using UnityEngine;

public class ArrowReloadControl : MonoBehaviour
{
	
	private float TimeToRender = 0;
	void Awake (){
        transform.renderer.enabled = false;
    }
	
	void Update (){
	
		TimeToRender += Time.deltaTime;
		if(TimeToRender > 0.2f){
			transform.renderer.enabled = true;
			TimeToRender = 0;
		}
	}
}
