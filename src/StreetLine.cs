/*
 * Each frame builds the same corner geometry as the movers' CurveLine from three
 * Inspector-assigned points, with the offset fixed at 100. It finds the points 100 units from Pos1
 * toward Pos0 and toward Pos2, plus the center PointD of the circle touching both legs. It draws
 * these as editor debug lines and publishes PointD in a static field shared by every instance.
 */
using UnityEngine;

public class StreetLine: MonoBehaviour {
	public GameObject Pos0;
	public GameObject Pos1;
	public GameObject Pos2;
	GameObject PosA;
	GameObject PosB;
	GameObject PosC;
	public static Vector3 PointD;
	// Use this for initialization
	void Awake () {
		// The copies are taken once, so reassigning Pos0 to Pos2 after Awake does not change what
		// is drawn.
		PosA =Pos0;
		PosB =Pos1;
		PosC =Pos2;
	}
	// Update is called once per frame
	void Update () {
		// An unassigned point skips the whole frame, leaving PointD at its last value.
		if(PosA!=null&&PosB!=null&&PosC!=null){
			// dRatio is -100/(L-100) for leg length L. With L = 300 it is -0.5, and PointA lands
			// 100 units from Pos1 toward Pos0; a leg of exactly 100 divides by zero.
			float dRatio = -100 / (Vector3.Distance(PosB.transform.position, PosA.transform.position) - 100);
		float x = (PosB.transform.position.x - dRatio * PosA.transform.position.x) / (1f-dRatio);
		float y = (PosB.transform.position.y - dRatio * PosA.transform.position.y) / (1f-dRatio);
		float z = (PosB.transform.position.z - dRatio * PosA.transform.position.z) / (1f-dRatio);
		Vector3 PointA = new Vector3(x , y, z );
		float eRatio = -100 / (Vector3.Distance(PosC.transform.position, PosB.transform.position) - 100);
		float b = (PosB.transform.position.x - eRatio * PosC.transform.position.x) / (1f-eRatio);
		float n = (PosB.transform.position.y - eRatio * PosC.transform.position.y) / (1f-eRatio);
		float m = (PosB.transform.position.z - eRatio * PosC.transform.position.z) / (1f-eRatio);
		Vector3 PointC = new Vector3(b, n, m);
		// Green lines run from the corner to each tangent point, blue joins the two tangent
		// points, and the white lines below join each of them to the center.
		Debug.DrawLine(PosB.transform.position, PointC, Color.green);
		Debug.DrawLine(PosB.transform.position, PointA, Color.green);
		Debug.DrawLine(PointC, PointA, Color.blue);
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
		
		float Distance = 100/Mathf.Sin(Angle/2);
		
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
		float M2 = d1 - d2 * (n1.x / u.x);
		float M3 = n1.y - u.y*(n1.x/u.x);
		float M4 = d3 - d2 * (v.x / u.x);
		float M5 = v.z - u.z * (v.x / u.x);
		float M6 = n1.z - u.z * (n1.x / u.x);
		
		// 计算中间参数
		float z1 = (M1 * M2 - M3 * M4) / (M1 * M6 - M3 * M5);
		float y1 = (M4 - M5 * z1) / M1;
		float x1 = (d2 - u.y * y1 - u.z * z1) / u.x;
		// Because PointD is static, it holds whichever instance ran Update last in the frame.
		PointD = new Vector3(x1,y1,z1);
			Debug.DrawLine(PointA, PointD, Color.white);
			Debug.DrawLine(Point, PointD, Color.white);
			Debug.DrawLine(PointC, PointD, Color.white);
		}
		
	}
}
