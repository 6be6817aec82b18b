using UnityEngine;
using System.Collections;

public class ThunderBolt : MonoBehaviour {
	public LineRenderer lineRenderer;
	public Color color = Color.white;
	public float width = 6;
	public float jump = 5f;
	public float dis = 20f;
	public int maxDistance = 120; //maximum distance the strike can be from the strike point or strike origin.
	//Sparks
	public bool sparks = true;
	public float spread = 0.1f;
	public Transform spark;
	//LightningLight
	public bool createLight = false;
	public Transform lightningLight;
	public Transform thunderSound;
	public float timeOut =0.5f; //The life span of the lightning strike.
	public float timeOut2 =0.5f;
	//Glow
	public bool glow = true;
	//Store Lightning postitions
	ArrayList curPos;
	void Awake(){
		
	}

	// Use this for initialization
	void Start () {
		Color c1 = color;//Sets the color of the lightning strike.
		c1.a = 1;//Lightning gets full alpha.
		lineRenderer = GetComponent <LineRenderer>();//lineRenderer Attached to a prefab.
		lineRenderer.SetColors(c1, c1);//Sets lineRenderer color
		lineRenderer.SetWidth(width, width);//sets the width of lineRenderer 
		UpdateBolt();//Call UpdateBolt
	}
	void SetStats( Color color, float width,float jump,int maxDistance,bool sparks, float spread,float timeOut,bool glow,bool createLight){//Sets Stats for Lightning.
		this.color = color;
		this.width = width;
		this.jump = jump;
		this.maxDistance = maxDistance;
		this.sparks = sparks;
		this.spread = spread;
		this.timeOut = timeOut;
		this.glow = glow;
		this.createLight = createLight;
	}
	void UpdateBolt(){
		if (!GetHit.Dead && !GetHit.Pause){		
		int i = 0;
		float h = 0f;
		Vector3 t= Vector3.zero;
		float light = 0;
		ArrayList BoltSegPositions = new ArrayList();
		dis = maxDistance;

		while (h > -dis&&timeOut2<3f) {
			timeOut2 +=Time.deltaTime;
			lineRenderer.SetVertexCount(i + 1);
			Vector3 pos = new Vector3(Random.Range(-jump + t.x, jump + t.x), Random.Range(-3.5f,-1.5f), Random.Range(-jump + t.z, jump + t.z));
				light += pos.y;
			pos.y = pos.y + h;
			h = pos.y;
			lineRenderer.SetPosition(i, pos);
			if (sparks && Random.Range(-1f, spread) > 0 && GameObject.Find("Sparks").transform.GetChildCount() <10) {
				Transform p = Instantiate(spark, transform.position, transform.rotation)as Transform;
				p.parent = transform;
				p.transform.localPosition = pos;
				p.GetComponent<SubLightning> ().color = color;
				p.GetComponent<SubLightning> ().frequency = timeOut;
				p.parent = GameObject.Find("Sparks").transform;
				
			}
			if (light < -20&&createLight) {
					
				Transform j = Instantiate(lightningLight, transform.position, transform.rotation)as Transform;
				j.parent = transform;
				j.transform.localPosition = pos;
				j.light.color = color;
					light = 0;
			}
			i++;
			t = pos;
			
			BoltSegPositions.Add(t);
			
				
		}
		curPos = BoltSegPositions;
		if(glow)
			Glow();//Call Glow
		
		Instantiate(thunderSound, transform.position, transform.rotation);
		Destroy(gameObject, timeOut);
		
		Resources.UnloadUnusedAssets ();	
		}
	}
	void Glow(){
		particleEmitter.ClearParticles();//Clear Particles
		particleEmitter.Emit(curPos.Count);//Emit Particle count to curPos
		Particle[] part = particleEmitter.particles;//Store the particles

		for(int i=0;i<part.Length;i++){
			
			part[i].position = (Vector3)curPos[i];
			part[i].color = color;
			part[i].size = width * 8;
		}//Loop Through all particles and give it' it's correct setting
		particleEmitter.particles = part;//Component Particles equal the settings for each Particle.
	}
}
