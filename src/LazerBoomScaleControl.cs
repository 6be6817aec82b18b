/*
 * Grows a charging laser ball evenly, with its particle sizes kept equal to its scale. Once it
 * reaches ScaleTo, it is replaced by a single "LazerBoomMove" bolt at the same world position and
 * rotation.
 */
using UnityEngine;

public class LazerBoomScaleControl : MonoBehaviour
{
	public float ScaleTo;
	public float ScaleFrom;
	
	void Start () 
	{
		
	}

	void Update () 
	{
		if (GetHit.Dead == true || GetHit.Pause == true)
		{
			return;
		}
		if (ScaleFrom < ScaleTo)
		{
			// At 10 units per second, growing from 0 to a ScaleTo of 5 takes half a second.
			ScaleFrom += Time.deltaTime*10;
			transform.localScale = new Vector3(ScaleFrom,ScaleFrom,ScaleFrom);
			particleEmitter.maxSize = ScaleFrom;
			particleEmitter.minSize = ScaleFrom;
		}
		else
		{
			// If a bolt already exists, this ball waits at full size and hands over only after
			// that bolt is gone.
			if (!GameObject.Find("LazerBoomMove"))
			{
				GameObject obj = Instantiate(Resources.Load("Prefabs/LazerBoomMove", typeof(GameObject))) as GameObject;
				obj.name = "LazerBoomMove";
				// The new bolt has no parent, so setting localPosition places it at this object's
				// world position.
				obj.transform.localPosition = transform.position;
				obj.transform.rotation = transform.rotation;
				obj.transform.particleEmitter.maxSize = ScaleTo;
				obj.transform.particleEmitter.minSize = ScaleTo;
				Destroy(transform.gameObject);
				Resources.UnloadUnusedAssets();
			}
		}
	}
}
