/*
 * Draws an animated lightning bolt with a LineRenderer of dis vertices spaced one unit apart along
 * local Z. UpdateVectors picks new random X/Y targets within ±jump, with both ends pinned on the
 * axis. FixedUpdate slerps each vertex from its old to its new position as curTime runs from 0 to
 * delay at rate speed, then picks new targets. When the matching flags are set, it can also resize
 * to a forward raycast, spawn sparks and lights, and lay glow particles on the vertices. The
 * visibility callbacks disable the component when it goes off screen.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
public float speed;
private Color color = Color.white;
public float jump;
public float dis;
public float width;
private float maxDistance = 50;
private float sparkyness = 0.001f;
private bool sparks;
private Transform spark;
private bool clampStart = true;
private bool clampEnd = true;
private bool glow = true;
private LineRenderer lineRenderer;
private bool updateDistance;
private bool createLight;
private Transform lightObj;
private bool runWhileOutOfSight;
private float delay = 1f;
 
private Vector3[] oldPos;
private Vector3[] curPos;
private Vector3[] newPos;
private Transform myTrans;
private Transform[] lights;
private int i = 0;
private float curTime = 0;
private bool antiGlowBreak = false;
 
 
 
 
void Start()
{
	Color color1 = color;
	color1.a = 1;
	 
	 if (glow) antiGlowBreak = true;
	 
	myTrans = transform;
	lineRenderer = GetComponent<LineRenderer>();
	lineRenderer.SetColors(color1, color1);
	lineRenderer.SetWidth(width, width);
	// dis is truncated to an int here and for all three arrays, so the vertex count and array
	// lengths stay equal.
	lineRenderer.SetVertexCount((int)dis);
	
	oldPos = new Vector3[(int)dis];
	curPos = new Vector3[(int)dis];
	newPos = new Vector3[(int)dis];
 
	lights = new Transform[0];
 
	UpdateVectors();
}
 
void FixedUpdate()
{
	// Children get a DestroySpark message each step; objects without that method are ignored.
	BroadcastMessage("DestroySpark", SendMessageOptions.DontRequireReceiver);
 
	if (updateDistance)
		UpdateDis();
 

		// With speed 4 and delay 1, the bolt takes a new shape every 0.25 seconds.
		curTime += speed * Time.deltaTime;
		if (curTime >= delay)
		{
			i = 0;
			UpdateVectors();
			curTime = 0;
		}
		else
		{
			// The class field i is used as the vertex index and reset to 0 afterwards.
			while (i < dis)
			{
				curPos[i] = Vector3.Slerp(oldPos[i], newPos[i], curTime / delay);	
			
			lineRenderer.SetPosition(i, curPos[i]);
			
			// Range(-1, sparkyness) is positive with odds sparkyness/(1+sparkyness), about 0.1%
			// per vertex per step at 0.001.
			if (sparks && UnityEngine.Random.Range(-1f, sparkyness) > 0)
			{
				Transform clone = Instantiate(spark, myTrans.position, UnityEngine.Random.rotation) as Transform;
				clone.parent = myTrans;
				clone.transform.localPosition = curPos[i];
			}
			
			i++;
			}
			i = 0;
		}
	if (createLight)
		MakeLights();
	else
		if (lights.Length > 0)
		{
			for (int i = 0; i < lights.Length; i++)
			{
			Destroy(lights[i].gameObject);
			Resources.UnloadUnusedAssets();
			}

			lights = new Transform[0];
		}
 
	// Clearing first means Glow's freshly emitted particles replace last step's instead of piling
	// up.
	particleEmitter.ClearParticles();
	if (glow)
		Glow();
}
 
private void UpdateVectors()
{
	 
	for (int i = 0; i < dis; i++)
	{ 
		newPos[i] = new Vector3(UnityEngine.Random.Range(-jump, jump), UnityEngine.Random.Range(-jump, jump), i);
		
		// Copying z before saving oldPos gives old and new points the same depth, so only the
		// sideways offset changes.
		curPos[i].z = newPos[i].z;
		oldPos[i] = curPos[i];
		
	}
	//start
	newPos[0] = Vector3.zero;
	// The end vertex is pinned at z = dis - 1 only when there are more than two vertices.
	if ((int)dis > 2)
	newPos[(int)dis - 1] = new Vector3(0, 0, (int)dis - 1);
	
	curPos[0].z = newPos[0].z;
	curPos[(int)dis - 1].z = newPos[(int)dis - 1].z;
	oldPos[0] = curPos[0];
	oldPos[(int)dis - 1] = curPos[(int)dis - 1];
}
 
private void UpdateDis()
{
	 RaycastHit hit;
     Vector3 fwd = transform.TransformDirection(Vector3.forward);

	 // The old arrays are kept so existing points can be copied into the resized ones.
	 Vector3[] oldPosTemp = oldPos;
	 Vector3[] curPosTemp = curPos;
	 Vector3[] newPosTemp = newPos;
	
	if (Physics.Raycast(myTrans.position, fwd, out hit, maxDistance))
	{
		// A hit at 12.4 units gives dis 13, so the last vertex sits at z 12.
		dis = Mathf.Round(hit.distance + 1);

		oldPos = new Vector3[(int)dis];
		curPos = new Vector3[(int)dis];
		newPos = new Vector3[(int)dis];
		lineRenderer.SetVertexCount((int)dis);
	}
	else
	{
		dis = maxDistance;
		
		oldPos =  new Vector3[(int)dis];
		curPos =  new Vector3[(int)dis];
		newPos =  new Vector3[(int)dis];
		lineRenderer.SetVertexCount((int)dis);
	}
	
	// Only the overlap of the old and new lengths is copied; extra slots get fresh random points
	// from FixNewVectors.
	for (int i = 0; i < newPosTemp.Length && i < newPos.Length; i++)
	{
		oldPos[i] = oldPosTemp[i];
		curPos[i] = curPosTemp[i];
		newPos[i] = newPosTemp[i];
	}
	if (newPosTemp.Length < newPos.Length)
	FixNewVectors(newPosTemp.Length);
}
 
private void FixNewVectors(int end)
{	
	for (int i = end; i < newPos.Length; i++)
	{
		newPos[i] = new Vector3(UnityEngine.Random.Range(-jump, jump), UnityEngine.Random.Range(-jump, jump), i);
		
		curPos[i].z = newPos[i].z;
		oldPos[i] = curPos[i];
	}
}
private void MakeLights()
{
	// The number of lights is limited to one per five units of length.
	if (lights.Length > dis / 5)
		while (lights.Length > dis / 5)
		{
		Destroy(lights[0].gameObject);
		Resources.UnloadUnusedAssets();
		}
	
	for (int i = 1; i < dis / 5; i++)
	{
		if (i > lights.Length)
		{
			Transform clone = Instantiate(lightObj, myTrans.position, myTrans.rotation) as Transform;
			clone.parent = myTrans;
			clone.light.color = color;
		}
		// Light i - 1 is placed on vertex i * 5, so lights sit every fifth vertex.
		lights[i - 1].localPosition = curPos[i * 5];
	}
}
 
private void Glow()
{
	// One particle is emitted per vertex, then each is moved onto the current vertex with the
	// bolt's colour and eight times its width.
	particleEmitter.Emit((int)dis);
	Particle[] ghostP = particleEmitter.particles;
    for (int i = 0; i < ghostP.Length; i++)
    {
        ghostP[i].position = curPos[i];
        ghostP[i].color = color;
        ghostP[i].size = width * 8;
    }
    particleEmitter.particles = ghostP; 
}
 
/// <summary>
/// With glow on, antiGlowBreak makes the component ignore the first invisibility event after it
/// becomes visible.
/// </summary>
void OnBecameVisible()
{
	enabled = true;
	if (glow) antiGlowBreak = true;
}
void OnBecameInvisible()
{
	 
	if (!antiGlowBreak)
	{
		if (!runWhileOutOfSight)
			enabled = false;
	}
	else
		antiGlowBreak = false;
	 
	
}
/// <summary>
/// SetStats writes to lineRenderer, so it must run after Start has assigned it; it does not change
/// dis or the vertex count.
/// </summary>
private void SetStats(Color color, float width, float speed, float jump, bool sparks, float sparkyness, bool glow, bool createLight)
{
	this.color = color;
	Color color1 = color;
	color1.a = 1;
	this.width = width;
	lineRenderer.SetColors(color1, color1);
	lineRenderer.SetWidth(width, width);
	this.speed = speed;
	this.jump = jump;
	this.sparks = sparks;
	this.sparkyness = sparkyness;
	this.glow = glow;
	this.createLight = createLight;
	
}
}
