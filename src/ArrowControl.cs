using UnityEngine;

public class ArrowControl : MonoBehaviour
{
	public float speed;
	public float angle;
	public float LifeTime = 3f;

	void Awake () 
	{
		Destroy(transform.gameObject, LifeTime);
		Resources.UnloadUnusedAssets();
	}

	void Update () 
	{
		if (GetHit.Dead == true || GetHit.Pause == true)
		{
			return;
		}
		transform.Translate(0, 0, speed);
		transform.RotateAround(transform.position, transform.right, angle);
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		Destroy(transform.gameObject);
		Resources.UnloadUnusedAssets();
	}
}
