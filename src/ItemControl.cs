/*
 * A pickup that removes itself after 10 seconds unless an "Arrow_Fire" object hits it first. An
 * "ItemBlood" pickup restores one point of castle health. Any other pickup awards 100 money,
 * counts a kill and spawns a floating "+ 100" label.
 */
using UnityEngine;

public class ItemControl : MonoBehaviour
{
	public AudioClip audi;
	void Awake () 
	{
		Destroy(transform.gameObject, 10);
	}

	void Update () 
	{	
	}
	
	void OnCollisionEnter(Collision collision) 
	{	
		if (collision.transform.name == "Arrow_Fire")
		{
			if (transform.name == "ItemBlood")
			{	
				// Health rises only while it is not already 10, so repeated pickups stop at 10.
				if (GetHit.CastleBlood!=10)
				{	
					GetHit.CastleBlood++;
				}							
			}
			else
			{	
				CreateMoney(100);				
				ScoreKeeping.KillItems++;
				MoneyControl.Money += 100;
			}
			audio.PlayOneShot(audi);
			// Hiding the renderer and disabling the collider, then destroying after one second,
			// stops repeat hits while the one-shot sound still plays.
			transform.renderer.enabled = false;
			GetComponent<Collider>().enabled = false;
			Destroy(transform.gameObject, 1);
			Resources.UnloadUnusedAssets();
		}
	}	

	void CreateMoney(int Money)
	{			
		// The amount is passed to other code through static fields before the label prefab is
		// spawned under "Moneys".
		MoneyMove.CreateMoney = true;
		MoneyControl.SendedMoney = Money;			
		GameObject obj = Instantiate(Resources.Load("Prefabs/Money")) as GameObject;
		obj.name = "Money";
		obj.transform.parent = GameObject.Find("Moneys").transform;
		obj.transform.guiText.material.color = Color.yellow;
		obj.transform.guiText.text =  "+ " + Money.ToString();
	}
}
