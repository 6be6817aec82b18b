/*
 * Moves an enemy along named scene points and rounds corners on circular arcs. CurveLine takes
 * three points and a distance and sets the arc's entry, exit and centre. Update walks toward
 * NextPoint, starts turning near MidPos, and rotates around PointD until it is near PointC. It
 * then picks the next target, and ChooseRanPoint draws one of three routes for this. Routes can
 * pause idle, side-step for a set time, then run to one of four end points, where the enemy costs
 * castle health and is destroyed.
 */
using UnityEngine;

public class SpearMove : MonoBehaviour {
	
	public GameObject PrePos;//diem truoc
	public GameObject MidPos;//diem ngay truoc diem ke tiep
	public GameObject NextPos;//diem ke tiep
	public Vector3 PointD;//tam duong tron
	public Vector3 PointC;//diem sau cung
	public Vector3 PointA;//diem ban dau
	public Vector3 OldPointD;
	public bool StopToIdle = false;
	public bool Turn = false;
	public float SpeedRotate = 100f;
	public float Speed = 50;
	public float DistoRotate;
	public float DisToPointC = 0, DisToNextPoint = 0;
	public GameObject NextPoint = null;
	public bool C_ChooseRanpoint = true;
	public float DisToSetRanPoint = 25f;
	public float TimeToWait = 0;
	public string AnimationName;
	/// <summary>
	/// rand is the route, 0 until ChooseRanPoint draws 3, 4 or 5; rand3 and rand4 run from 0 to 9
	/// and pick a side at a split (below 5 versus 5 and up).
	/// </summary>
	public int rand = 0, rand3 = 0, rand4 = 0, rand9 = 0;
	public float TimeCover = 0;
	public bool CoverSlip = false;
	public float DisCancelCover = 0;
	void Awake()
	{
		// Random.Range(0, 4) gives 0 to 3, which is appended to "Point9" to pick one of four end
		// objects.
		rand9 = Random.Range(0, 4);
		PrePos = GameObject.Find("Point0");
		MidPos = GameObject.Find("Point1");
		NextPos = GameObject.Find("Point2");
		transform.LookAt(MidPos.transform.position);
		DistoRotate = 100;
		CurveLine(PrePos, MidPos, NextPos, DistoRotate);
		SpeedRotate = Speed;
		AnimationName = "RunF";
		NextPoint = MidPos;
	}
	
	void Update ()
	{
		// This runs before the early returns, so PointA, PointC and PointD follow the current
		// PrePos, MidPos and NextPos.
		CurveLine(PrePos, MidPos, NextPos, DistoRotate);
		if(transform.GetComponent<EnemyGetHit>().Died){return;}
		if(GetHit.Dead){return;}
		if(GetHit.Pause){return;}
		if(!StopToIdle)
		{
			animation.Play(AnimationName);
			float DisCheckPoint9 = Vector3.Distance(transform.position, GameObject.Find("Point9" + rand9).transform.position);
			// Within 10 units of its end point the enemy costs one castle health and one enemy
			// from the round; Destroy is deferred to the end of the frame, so the rest of this
			// Update still runs.
			if(DisCheckPoint9 < 10)
			{
				GetHit.CastleBlood --;
				CreateEnemy.EnemiesPerRound --;
				Destroy(transform.gameObject);
				Resources.UnloadUnusedAssets();
			}
			if(!Turn)
			{
				if(!CoverSlip)
				{
					DisToNextPoint = Vector3.Distance(transform.position, NextPoint.transform.position);
					if(DisToNextPoint < 10f)
					{
						// A false flag means the route is already chosen, so arriving ends the
						// walk: routes 3 and 5 snap to their cover point, and all routes go idle.
						if(!C_ChooseRanpoint)
						{
							switch(rand)
							{
								case 3:
								if(rand3 < 5){transform.position = GameObject.Find("Point3R").transform.position;}
								else{transform.position = GameObject.Find("Point3L").transform.position;}
								break;
								case 5:
								transform.position = GameObject.Find("Point5").transform.position;
								break;
							}
							CurveLine(PrePos, MidPos, NextPos, DistoRotate);
							StopToIdle = true;
						}
						else
						{
							// Route 4 arrives here with the flag still true; it picks Point4_1 or
							// Point4_2 and reverses the turn direction for the next arc.
							if(rand == 4)
							{
								if(C_ChooseRanpoint)
								{
									if(rand4 < 5){NextPoint = GameObject.Find("Point4_2");} else{NextPoint = GameObject.Find("Point4_1");}
									C_ChooseRanpoint = false;
									SpeedRotate = -SpeedRotate;
								}
							}
							else
							{
								ChooseRanPoint();
							}
						}
					}
					if(AnimationName != "idle"){transform.LookAt(NextPoint.transform); transform.Translate(0, 0, Speed*Time.deltaTime);}
					TimeCover = 0f;
				}
				else
				{
					// Each route swaps in its own three points and swings around PointD at two
					// thirds of SpeedRotate (half for route 5); the sign picks the side.
					switch(rand)
					{
						case 3:
						if(rand3 < 5)
						{
							PrePos = GameObject.Find("Point3");
							MidPos = GameObject.Find("Point3_1");
							NextPos = GameObject.Find("Point9");
							// RotateAround uses the PointD computed at the top of this Update; the
							// CurveLine call below updates it for these points from the next frame
							// on.
							transform.RotateAround(PointD, Vector3.up, (SpeedRotate*Time.deltaTime)/1.5f);
							AnimationName = "CoverSlipR";
							DistoRotate = 30f;
						} else
						{
							PrePos = GameObject.Find("Point3");
							MidPos = GameObject.Find("Point3_2");
							NextPos = GameObject.Find("Point9");
							transform.RotateAround(PointD, Vector3.up, -(SpeedRotate*Time.deltaTime)/1.5f);
							AnimationName = "CoverSlipL";
							DistoRotate = 30f;
						}
						break;
						case 4:
						if(rand4 >= 5)
						{
							PrePos = GameObject.Find("Point4_1");
							MidPos = GameObject.Find("Point4_1_2");
							NextPos = GameObject.Find("Point9");
							transform.RotateAround(PointD, Vector3.up, (SpeedRotate*Time.deltaTime)/1.5f);
							AnimationName = "CoverSlipR";
							DistoRotate = 30f;
						}else
						{
							PrePos = GameObject.Find("Point4_2");
							MidPos = GameObject.Find("Point4_2_2");
							NextPos = GameObject.Find("Point9");
							transform.RotateAround(PointD, Vector3.up, -(SpeedRotate*Time.deltaTime)/1.5f);
							AnimationName = "CoverSlipL";
							DistoRotate = 30f;
						}
						break;
						case 5:
						PrePos = GameObject.Find("Point5");
						MidPos = GameObject.Find("Point5_1");
						NextPos = GameObject.Find("Point9");
						transform.RotateAround(PointD, Vector3.up, -(SpeedRotate*Time.deltaTime)/2f);
						AnimationName = "CoverSlipL";
						DistoRotate = 30f;
						break;
					}
					TimeCover += Time.deltaTime;
					CurveLine(PrePos, MidPos, NextPos, DistoRotate);
					// After 0.8 seconds the side-step ends, the enemy runs at its end point, and
					// SpeedRotate changes sign.
					if(TimeCover > 0.8f)
					{
						NextPoint = GameObject.Find("Point9" + rand9);
						AnimationName = "RunF";
						CoverSlip = false;
						SpeedRotate = -SpeedRotate;
					}
				}
			}
			else
			{
				// While turning, the enemy swings around PointD at a sixth of SpeedRotate degrees
				// per second; the sign chooses the direction.
				transform.RotateAround(PointD, Vector3.up, (SpeedRotate*Time.deltaTime)/6f);
				DisToPointC = Vector3.Distance(transform.position, PointC);
				if((DisToPointC < DisToSetRanPoint) && C_ChooseRanpoint == true)
				{
					
					// Only the NextPos names Point2, Point4 and Point9 end a turn; any other name
					// keeps the enemy turning.
					switch(NextPos.name)
					{
						case "Point2":
						Turn = false;
						NextPoint = GameObject.Find("Point2R");
						break;
						case "Point4":
						Turn = false;
						NextPoint = GameObject.Find("Point4");
						break;
						case "Point9":
						Turn = false;
						NextPoint = GameObject.Find("Point9" + rand9);
						break;
						
					}
				}
			}
			float DisToTurn = Vector3.Distance(transform.position, MidPos.transform.position);
			// A turn starts within DistoRotate of the corner MidPos, which is 100 units on the
			// first leg.
			if(DisToTurn < DistoRotate && Turn == false){Turn = true;}
		}
		else
		{
			// Idle faces world forward and waits; after 3 seconds it sets CoverSlip, so the next
			// frames run the side-step.
			transform.rotation = Quaternion.identity;
			animation.Stop();
			AnimationName = "idle";
			animation.Play(AnimationName);
			TimeToWait += Time.deltaTime;
			if(TimeToWait > 3)
			{
				StopToIdle = false;
				Turn = false;
				CoverSlip = true;
			}
		}
	}
	
	void ChooseRanPoint()
	{
		// Runs once, since rand stays non-zero after the first draw; Random.Range(3, 6) yields 3,
		// 4 or 5.
		if(rand == 0)
		{
			rand = Random.Range(3, 6);
			switch(rand)
			{
				case 3:
				NextPoint = GameObject.Find("Point3");
				rand3 = Random.Range(0, 10);
				C_ChooseRanpoint = false;
				break;
				case 4:
				// Route 4 leaves C_ChooseRanpoint true, so the turn branch can later match
				// "Point4" and the arrival branch can pick a side.
				rand4 = Random.Range(0, 10);
				DisToSetRanPoint = 60f;
				PrePos = GameObject.Find("Point2R");
				MidPos = GameObject.Find("Point2F");
				NextPos = GameObject.Find("Point4");
				// This applies only when the new corner gives a different arc centre; it then arms
				// a turn with a 60-unit arc, a DistoRotate of 10 and a reversed direction.
				if(OldPointD != PointD)
				{
					CurveLine(PrePos, MidPos, NextPos, 60f);
					OldPointD = PointD;
					DistoRotate = 10f;
					SpeedRotate = -SpeedRotate;
					NextPoint = GameObject.Find("Point9" + rand9);
					Turn = true;
				}
				break;
				case 5:
				NextPoint = GameObject.Find("Point5H");
				C_ChooseRanpoint = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// With corner B = PosB, sets PointA and PointC at distance Dis from B along each leg. It sets
	/// PointD where the perpendiculars to BA at PointA and to BC at PointC meet in the plane of the
	/// three points, which is the centre of an arc tangent to both legs.
	/// </summary>
	void CurveLine(GameObject PosA, GameObject PosB,GameObject PosC, float Dis)
	{
		float	A,
				B,
				C,
				E,// p/d tham so p (BA/BP)
				F,
				G,
				H,
				F_G,//do dai BC
				U, V, W, Y, Z, AA;
		Vector3 	VectorBA,
					VectorBC;
		//CongHuong
		float 	Tu,
				Mau,
				Cos_R,
				Rad,
				Sin_R,
				Q, R, S;//goc DEF
		Vector3	PointB,
				B_PointA,
				B_PointC,
				VectoNorPlane;
		//luu thong so toan nho
		float 	TempA, TempB, TempC, TempSys, TempDet;
		float 	TempA1,
				TempA2,
				TempA3,
				TempB1,
				TempB2,
				TempB3;
		/////DIEM D
		float 	x, y, z;
		// E = -Dis/(|BA| - Dis) turns (B - E*A)/(1 - E) into B + Dis*(A - B)/|BA|. For B at the
		// origin, A at (0,0,-100) and Dis 30: E = -3/7 and PointA = (0,0,-30). This needs |BA| to
		// differ from Dis.
		E = -Dis/((Vector3.Distance(PosB.transform.position, PosA.transform.position))-Dis);
		A = (PosB.transform.position.x - E*PosA.transform.position.x)/(1 - E);
		B = (PosB.transform.position.y - E*PosA.transform.position.y)/(1 - E);
		C = (PosB.transform.position.z - E*PosA.transform.position.z)/(1 - E);
		PointA = new Vector3(A, B, C);
		H = -Dis/((Vector3.Distance(PosC.transform.position, PosB.transform.position))-Dis);
		F = (PosB.transform.position.x - H*PosC.transform.position.x)/(1 - H);
		G = (PosB.transform.position.y - H*PosC.transform.position.y)/(1 - H);
		H = (PosB.transform.position.z - H*PosC.transform.position.z)/(1 - H);
		PointC = new Vector3(F, G, H);
		//int Svector	td(BA).x = B.pos.x - A.pos.x
		//			td(BA).y = B.pos.y - A.pos.y
		//			td(BA).z = B.pos.z - A.pos.z
		//td(BA) = (td(BA).x, td(BA).y, td(BA).z);
		U = A - PosB.transform.position.x;//td(BA).x
		V = B - PosB.transform.position.y;//td(BA).y
		W = C - PosB.transform.position.z;//td(BA).z
		VectorBA = new Vector3(U, V, W);//td(BA) = (td(BA).x, td(BA).y, td(BA).z);
		//Va td(BC)  td(BC).x = td(BA).x = F - B.x
		Y = F - PosB.transform.position.x;//td(BC).x
		Z = G - PosB.transform.position.y;//td(BC).y
		AA = H - PosB.transform.position.z;//td(BC).z
		VectorBC = new Vector3(Y, Z, AA);// td(BC) =(td(BC).x, td(BC).y, td(BC).z);
		// cos goc FEG(R) cos(R) = (td(BC).x.FG.x + td(BC).y.FG.y + td(BC).z.FG.z)/( || td(BC) || . || FG ||)
		Tu = (U*Y) + (V*Z) + (W*AA);
		Mau = Mathf.Sqrt((U*U)+(V*V)+(W*W))*Mathf.Sqrt((Y*Y)+(Z*Z)+(AA*AA));
		Cos_R = Tu/Mau;
		//sin Goc DEF theo cong thuc sin(C/2) = DA/DF suy ra DF = DA/sin(C/2) (1) Trong do Dx goc EDF
		Rad = Mathf.Acos(Cos_R)*Mathf.Rad2Deg;// chuyen tu Rad sang do
		Q = 360-(180+Rad);// tinh goc BDF
		S =  Mathf.Sin(Rad/2);
		R = Dis/S;
		//DF++ DC++ DF(R) = R
		F_G = R;
		//Chieu Point D tren CongHuong: Tim phuwong trinh CongHuong: la pt mat phang di qua 3 diem ABC - ad1: tan dug CongHuong(BPlane) di qua diem B -> B di qua mp
		PointB = PosB.transform.position;
		B_PointA = PointA - PointB;
		B_PointC = PointC - PointB;
		// The cross product of the two legs is the normal of the plane through PointA, B and
		// PointC; it is zero when they are collinear.
		VectoNorPlane = new Vector3(B_PointA.y*B_PointC.z-B_PointC.y*B_PointA.z,
									B_PointA.z*B_PointC.x-B_PointC.z*B_PointA.x,
									B_PointA.x*B_PointC.y-B_PointC.x*B_PointA.y);
		// PointD solves n·D = n·B, BA·D = BA·PointA and BC·D = BC·PointC; these lines hold the
		// right-hand sides.
		TempA = VectoNorPlane.x*PointB.x+VectoNorPlane.y*PointB.y+VectoNorPlane.z*PointB.z;
		TempB = B_PointA.x*PointA.x+B_PointA.y*PointA.y+B_PointA.z*PointA.z;
		TempC = B_PointC.x*PointC.x+B_PointC.y*PointC.y+B_PointC.z*PointC.z;
		// Eliminates x using the BA equation, which needs B_PointA.x to be non-zero.
		TempA1 = B_PointC.y-B_PointA.y*(B_PointC.x/B_PointA.x);
		TempA2 = TempA-TempB*(VectoNorPlane.x/B_PointA.x);
		TempA3 = VectoNorPlane.y-B_PointA.y*(VectoNorPlane.x/B_PointA.x);
		TempB1 = TempC-TempB*(B_PointC.x/B_PointA.x);
		TempB2 = B_PointC.z-B_PointA.z*(B_PointC.x/B_PointA.x);
		TempB3 = VectoNorPlane.z-B_PointA.z*(VectoNorPlane.x/B_PointA.x);
		TempSys = TempA1*TempA2-TempA3*TempB1;
		TempDet = TempA1*TempB3-TempA3*TempB2;
		// Cramer's rule on the remaining two-by-two system gives z, then back-substitution gives y
		// and x; TempDet and TempA1 must be non-zero.
		z = TempSys/TempDet;
		TempSys = TempB1-TempB2*z;
		y = TempSys/TempA1;
		TempSys = TempB - B_PointA.y*y-B_PointA.z*z;
		x = TempSys/B_PointA.x;
		PointD = new Vector3(x, y, z);
	}
}
