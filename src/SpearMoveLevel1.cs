/*
 * Moves an enemy along a route of named scene points, walking straight toward a target and, near a
 * corner, circling a computed center so the path bends. CurveLine turns three route points into
 * tangent points PointA and PointC and the circle center PointD. Update recomputes these every
 * frame and uses Turn, CoverSlip and StopToIdle to choose between walking, circling, a timed
 * side-slip and a three-second idle pause. Reaching the end point removes the enemy and lowers
 * castle health and the round's enemy count.
 */
using UnityEngine;

public class SpearMoveLevel1 : MonoBehaviour {
	public float Speed =50f;
	public float SpeedRotate=100f;
	public float DistoRotate;
	public float DisToPointC;
	public float DisToNextPoint;
	public float DisToSetRanPoint=25f;
	public float DisCancelCover;
	public GameObject PrePos;
	public GameObject MidPos;
	public GameObject NextPos;
	public GameObject NextPoint;
	public Vector3 PointD;
	public Vector3 PointC;
	public Vector3 PointA;
	public Vector3 OldPointD;
	public bool C_ChooseRanpoint =true;
	public bool StopToIdle;
	public bool Turn;
	public bool CoverSlip;
	
	public float TimeToWait;
	public string AnimationName;
	public int rand;
	public int rand9;
	public float TimeCover;
	public AudioClip AudioCome;
	// Use this for initialization
	void Awake () {
		// Random.Range with int bounds excludes the maximum, so rand9 is 0 to 3 and picks which
		// "Point9" end point the enemy heads for.
		rand9 = Random.Range(0,4);
		PrePos= GameObject.Find ("Point0");
		MidPos= GameObject.Find ("Point1");
		NextPos= GameObject.Find ("Point2");
		
		transform.LookAt(MidPos.transform.position);
		DistoRotate = 100f;
		CurveLine (PrePos, MidPos, NextPos, DistoRotate);
		// With the default Speed of 50 this is -100, and its sign sets which way RotateAround
		// turns.
		SpeedRotate = -Speed*2f;
		AnimationName = "RunF";
		NextPoint = MidPos;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		CurveLine (PrePos, MidPos, NextPos, DistoRotate);
		if(transform.GetComponent<EnemyGetHit>().Died||GetHit.Dead||GetHit.Pause){
			return;
		}
			if(!StopToIdle){
				transform.animation.Play(AnimationName );
			float DisToEnd = Vector3.Distance(transform.position,GameObject.Find ("Point9"+rand9).transform.position);
				
				if(DisToEnd<10f){
					Destroy(transform.gameObject);
					Resources.UnloadUnusedAssets();
					GetHit.CastleBlood--;
					CreateEnemy.EnemiesPerRound--;
					AudioSource.PlayClipAtPoint(AudioCome, transform.position);
				}
				
				if(!Turn){
					
					if(!CoverSlip){
						DisToNextPoint = Vector3.Distance(transform.position ,NextPoint.transform.position);
						if(DisToNextPoint<10){
							if(rand== 4)transform.position = GameObject.Find("Point4").transform.position;
								StopToIdle = true;
						}
						if(AnimationName!="idle"){
							transform.LookAt(NextPoint.transform);
							transform.Translate(0,0,Speed*Time.deltaTime);
						}
						TimeCover=0;
					}
					else {
						// Each branch switches the route so CurveLine builds the next corner, and
						// makes SpeedRotate positive on the slip's first frame. From -100, case 3
						// gives 33.3 and turns about 22 degrees per second, while case 4 gives 50
						// and turns -25 degrees per second. Later frames skip the division because
						// the value is already positive.
						switch(rand){ 
						case 3:
							PrePos= GameObject.Find ("Point3");
							MidPos= GameObject.Find ("Point3_1");
							NextPos= GameObject.Find ("Point9");
							if(SpeedRotate<0)SpeedRotate =-SpeedRotate/3f;
							transform.RotateAround(PointD, Vector3.up,SpeedRotate*Time.deltaTime/1.5f);
							AnimationName ="CoverSlipR";
							DistoRotate =30f;
							break;
						case 4:
							PrePos= GameObject.Find ("Point4");
							MidPos= GameObject.Find ("Point4_1");
							NextPos= GameObject.Find ("Point9");
							if(SpeedRotate<0)SpeedRotate =-SpeedRotate/2f;
							
							transform.RotateAround(PointD, Vector3.up,-SpeedRotate*Time.deltaTime/2f);
							AnimationName ="CoverSlipL";
							DistoRotate =30f;
							break;
						}
						TimeCover+=Time.deltaTime;
						CurveLine (PrePos, MidPos, NextPos, DistoRotate);	
						// After 0.8 seconds the enemy heads for its end point, and SpeedRotate is
						// negated back to negative for the Turn branch.
						if(TimeCover>0.8f){
							NextPoint = GameObject.Find ("Point9"+rand9);
							AnimationName ="RunF";
							CoverSlip=false;
							SpeedRotate =-SpeedRotate;
						}
					}
				}
				else{
					// RotateAround keeps the distance to PointD, so the enemy moves on a circle
					// about it at about -16.7 degrees per second with SpeedRotate -100, until it
					// comes within DisToSetRanPoint of PointC.
					transform.RotateAround(PointD, Vector3.up,SpeedRotate*Time.deltaTime/6f);
					DisToPointC= Vector3.Distance(transform.position, PointC);
					if(DisToPointC<DisToSetRanPoint&&C_ChooseRanpoint){
						Turn=false;
						ChooseRanPoint();
					}
				}
				// PointA lies DistoRotate from MidPos, so the turn starts about where the straight
				// leg meets the circle.
				float Distance = Vector3.Distance(transform.position ,MidPos.transform.position);
				if(Distance< DistoRotate &&!Turn){
					Turn = true;
					
				}
			}
			else{
				transform.rotation = Quaternion.identity;
				transform.animation.Stop();
				AnimationName ="idle";
				transform.animation.Play(AnimationName);
				TimeToWait+=Time.deltaTime;
				// After 3 seconds of accumulated waiting, the enemy leaves the idle state with a
				// cover slip.
				if(TimeToWait> 3f){
					StopToIdle = false;
					Turn=false;
					CoverSlip=true;
					
				}
			}
	}
	/// <summary>
	/// Acts only while rand is 0. Random.Range(3, 5) yields 3 or 4, choosing Point3 or Point4H, and
	/// the now nonzero rand makes later calls do nothing.
	/// </summary>
	void ChooseRanPoint (){
		if(rand == 0){
			rand = Random.Range(3, 5);
			
			switch(rand){ 
			case 3:
				NextPoint = GameObject.Find ("Point3");
				break;
			case 4:
				NextPoint = GameObject.Find ("Point4H");
				break;
			}
		}
	}
	/// <summary>
	/// Finds PointA and PointC, the points Dis units from PosB toward PosA and toward PosC. It also
	/// finds PointD, where the perpendiculars to the two legs at those points meet in their plane,
	/// which is the center of a circle touching both legs. Example: PosA (0,0,0), PosB (0,0,300)
	/// and Dis 100 give dRatio -0.5 and PointA (0,0,300)/1.5 = (0,0,200).
	/// </summary>
	void CurveLine(GameObject PosA, GameObject PosB, GameObject PosC, float Dis){
		float dRatio = -Dis / (Vector3.Distance(PosB.transform.position, PosA.transform.position) - Dis);
		float x = (PosB.transform.position.x - dRatio * PosA.transform.position.x) / (1f-dRatio);
		float y = (PosB.transform.position.y - dRatio * PosA.transform.position.y) / (1f-dRatio);
		float z = (PosB.transform.position.z - dRatio * PosA.transform.position.z) / (1f-dRatio);
		PointA = new Vector3(x , y, z );
		float eRatio = -Dis / (Vector3.Distance(PosC.transform.position, PosB.transform.position) - Dis);
		float b = (PosB.transform.position.x - eRatio * PosC.transform.position.x) / (1f-eRatio);
		float n = (PosB.transform.position.y - eRatio * PosC.transform.position.y) / (1f-eRatio);
		float m = (PosB.transform.position.z - eRatio * PosC.transform.position.z) / (1f-eRatio);
		PointC = new Vector3(b, n, m);
		float vAB_x = x - PosB.transform.position.x;
		float vAB_y = y - PosB.transform.position.y;
		float vAB_z = z - PosB.transform.position.z;
		Vector3 vAB = new Vector3 (vAB_x, vAB_y, vAB_z);
		float vBC_x = b - PosB.transform.position.x;
		float vBC_y = n - PosB.transform.position.y;
		float vBC_z = m - PosB.transform.position.z;
		Vector3 vBC = new Vector3 (vBC_x, vBC_y, vBC_z);
		float dotProduct = (vAB_x * vBC_x) + (vAB_y * vBC_y) + (vAB_z * vBC_z);
		float magnitude = (Mathf.Sqrt(vAB_x*vAB_x + vAB_y*vAB_y + vAB_z*vAB_z)) * (Mathf.Sqrt(vBC_x*vBC_x + vBC_y*vBC_y + vBC_z*vBC_z));
		float Angle =Mathf.Acos(dotProduct/magnitude) * 180 /  3.14159f;
		float Angle2 =360-(180+ Angle);
		
		float Distance = Dis/Mathf.Sin(Angle/2);
		
		Vector3 Point;
		Point= PosB.transform.position;
		Vector3 u = PointA-Point;
		Vector3 v = PointC-Point;
		Vector3 n1 = new Vector3( u.y*v.z - v.y*u.z,u.z*v.x-v.z*u.x,u.x*v.y-v.x*u.y);
		// Plane的ax+by+cz=d中的d值
		float d1 = n1.x*Point.x + n1.y*Point.y + n1.z*Point.z;
		// 平面上p1的xyz参数
		
		float d2 = u.x*PointA.x + u.y*PointA.y + u.z*PointA.z;
		
		// 平面上p2的xyz参数
		float d3 = v.x*PointC.x + v.y*PointC.y + v.z*PointC.z;
		
		// 计算中间参数
		float M1 = v.y - u.y * (v.x / u.x);
		// The planes n1·X = d1, u·X = d2 and v·X = d3 are solved by removing x with the u plane,
		// which divides by u.x. This leaves M1·y + M5·z = M4 and M3·y + M6·z = M2.
		float M2 = d1 - d2 * (n1.x / u.x);
		float M3 = n1.y - u.y*(n1.x/u.x);
		float M4 = d3 - d2 * (v.x / u.x);
		float M5 = v.z - u.z * (v.x / u.x);
		float M6 = n1.z - u.z * (n1.x / u.x);
		
		// 计算中间参数
		float z1 = (M1 * M2 - M3 * M4) / (M1 * M6 - M3 * M5);
		// z1 follows from that 2x2 system, then y1 and x1 by back-substitution; a zero u.x, M1 or
		// determinant makes PointD infinite or NaN.
		float y1 = (M4 - M5 * z1) / M1;
		float x1 = (d2 - u.y * y1 - u.z * z1) / u.x;
		PointD = new Vector3(x1,y1,z1);
	}
}
