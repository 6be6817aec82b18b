using UnityEngine;													//	Sub-Lightning Bolt
using System;
using System.Collections;				

[RequireComponent(typeof(LineRenderer))]


public class SubLightning : MonoBehaviour {
	
	private bool pointDown;											
	private LineRenderer lineRenderer;
	private ArrayList curPos;	

	public Color color = Color.white;						 	
	private float width = 0.25f;		
	
	public float frequency = 1.5f;	
	private float jump = 1.5f;		
	private float dis = 3;
	private bool glow = true;
	
	void Start () {
		Color c = color;													//	Make new color
		c.a = 1;															//	Full Alpha
		
		lineRenderer = GetComponent<LineRenderer>();						//	Get Line Component
		lineRenderer.SetColors (c,c);										//	Apply Color
		lineRenderer.SetWidth (width, width);								//	Set Width of Bolt
		UpdateChains ();													//	Generate the initial Bolt
	}
	
	void UpdateChains (){												//	LOGIC:
		int i = 1;
		Vector3 curCoor = Vector3.zero;									//	Pseudo Explanation:
		float cur = 0;													//	While (The Z value is less than your distance)
		
		ArrayList posns = new ArrayList ();								//	Set the vertex count for the bolt
																		//	Then set the next position to be somewhere between the
		if(pointDown){													//	last position with an x,y coordinate based off jump
			transform.eulerAngles = new Vector3 (
			UnityEngine.Random.Range(60,120),
			UnityEngine.Random.Range(-180,180),
			UnityEngine.Random.Range(-90,90)
			);
		}
		while (cur < dis) {
			lineRenderer.SetVertexCount (i+1);		
			Vector3 tempCoor = new Vector3(				
				UnityEngine.Random.Range(-jump + curCoor.x, jump + curCoor.x),
				UnityEngine.Random.Range(-jump + curCoor.y,	 jump + curCoor.y),
				UnityEngine.Random.Range(( 0f + curCoor.z),	 (1f + curCoor.z))
				);
			cur = tempCoor.z;
			lineRenderer.SetPosition (i,tempCoor);
			i++;
			curCoor = tempCoor;
			posns.Add(curCoor);
		}
		curPos = posns;
		if (glow) {
			Glow ();														//	Turn on the Glow
		}
	}																	//	Glow Code for Sub-Lightning
	
	private void Glow (){
		
		particleEmitter.ClearParticles();
		particleEmitter.Emit(curPos.Count);
		Particle[] particles = particleEmitter.particles;
		for (int i=0; i<particles.Length; i++){
			particles[i].position = (Vector3)curPos[i];
			particles[i].color = color;
			particles[i].size = width * 8;
		}
		particleEmitter.particles = particles;
	}
	
	private void DestroySpark(){
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
