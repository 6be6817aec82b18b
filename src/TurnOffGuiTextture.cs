using UnityEngine;

public class TurnOffGuiTextture : MonoBehaviour {
	public float TimeToTurnOff; 
	public float timer;//This Time is set to zero every time.
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.guiTexture.enabled ){//Start Timer
			timer += Time.deltaTime;
			if(timer > TimeToTurnOff){//When time reaches a given Secound.
				transform.guiTexture.enabled = false;//Turn off the texture.
				timer = 0;//Reset timer

			}

		}
	
	}
}
