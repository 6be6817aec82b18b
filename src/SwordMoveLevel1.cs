/*
 * Moves one enemy along a three-point path. It walks toward the middle waypoint, swings round a
 * circular arc that rounds off the corner, then heads for one of four exit points and damages the
 * castle when it arrives. Awake finds the waypoints and picks the exit, and Update switches on
 * Turn between walking straight and orbiting PointD. CurveLine fills PointA, PointC and PointD
 * from the live waypoint positions and runs every frame, so moving a waypoint reshapes the arc.
 * The EnemyGetHit component on the same object and the static GetHit flags can freeze or stop all
 * movement.
 */
using UnityEngine;

public class SwordMoveLevel1 : MonoBehaviour {
    public GameObject PrePos;
    public GameObject MidPos;
    public GameObject NextPos;
    public Vector3 PointD;
    public Vector3 PointC;
    public Vector3 PointA;
    public Vector3 OldPointD;
    public bool Turn;
    public float DistoRotate;
    public float DisToPointC;
    public float DisToNextPoint;
    public float Distance;
    public GameObject NextPoint;
    public float TimeToWait;
    public float TimeToAnimation;
    public string AnimationName;
    public int rand;
    public int rand9;
    public float Speed=50;
    public float SpeedRotate=100;
    public float DisToSetRanPoint=40;
    public AudioClip AudioCome;

    // Use this for initialization
    void Awake () {
        // Random.Range with ints excludes the upper bound, so rand9 is 0 to 3 and the exit is one
        // of Point90 to Point93.
        rand9 = Random.Range(0, 4);
        PrePos = GameObject.Find("Point0");
        MidPos = GameObject.Find("Point1_");
        NextPos = GameObject.Find("Point2_");
        transform.LookAt(MidPos.transform.position);
        DistoRotate = 100;
        CurveLine (PrePos,MidPos,NextPos,DistoRotate);
        // The arc speed is the walking speed negated, and the minus sign sets which way
        // RotateAround swings the enemy around PointD.
        SpeedRotate = -Speed;
        AnimationName = "RunF";
        NextPoint = MidPos;
    }
	// Update is called once per frame
	void Update () { 
        // This runs before the early returns, so the arc points stay current even while the enemy
        // is frozen.
        CurveLine (PrePos,MidPos,NextPos,DistoRotate);
        if (GetComponent<EnemyGetHit>().Died || GetHit.Dead || GetHit.Pause) {
            return;
        }
        // While hurt, the Hurt clip plays and a one-second timer clears Hurting; the movement
        // below still runs during the hurt animation.
        if (!GetComponent<EnemyGetHit>().Hurting) {
            if (!GetComponent<EnemyGetHit>().Died) {
                animation.Play("RunF");
            }
            else{
                return;
            }
        }else{
            animation.Play("Hurt");
            TimeToAnimation += Time.deltaTime;
            if (TimeToAnimation > 1) {
                GetComponent<EnemyGetHit>().Hurting = false;
                TimeToAnimation = 0;
            }
        }
        if (!Turn) {
            transform.LookAt(NextPoint.transform);
            transform.Translate(0,0,Speed*Time.deltaTime); 
            // The exit is looked up by name every frame. Within 10 units of it the enemy is
            // removed, the castle loses 3 and the round's enemy count drops by one.
            float dis = Vector3.Distance(transform.position,GameObject.Find("Point9"+rand9.ToString()).transform.position);
            if(dis<10){
                Destroy(transform.gameObject);
                Resources.UnloadUnusedAssets();
                GetHit.CastleBlood -= 3;
                CreateEnemy.EnemiesPerRound -= 1;
                AudioSource.PlayClipAtPoint(AudioCome, transform.position);
            }
        }else{
            // Orbits PointD, the arc centre, at SpeedRotate/6 degrees per second, which is about
            // -8.3 with the default Speed of 50.
            transform.RotateAround(PointD,Vector3.up,SpeedRotate*Time.deltaTime/6); 
            DisToPointC = Vector3.Distance(transform.position,PointC);
            // The enemy leaves the arc once it is near PointC, and from then on the straight
            // branch aims at the exit instead of the middle waypoint.
            if (DisToPointC < DisToSetRanPoint){
                Turn = false;
                NextPoint = GameObject.Find("Point9"+rand9.ToString());
            }
        }
        Distance = Vector3.Distance(transform.position,MidPos.transform.position);
        // Turning starts once the enemy is within DistoRotate (100) of the middle waypoint, which
        // is the distance at which PointA lies on the incoming leg.
        if (Distance < DistoRotate && !Turn) {
            Turn = true;
        }
	}

    /// <summary>
    /// Rounds the corner at PosB with a circle that touches each leg at a point Dis away from PosB.
    /// </summary>
    void CurveLine(GameObject PosA,GameObject PosB,GameObject PosC,float Dis){
        // Each coordinate is (B + kA)/(1 + k) with k = Dis/(|BA| - Dis), which is the point on
        // segment BA exactly Dis from B. For example, |BA| = 300 and Dis = 100 give k = 0.5 and a
        // point 0.5/1.5 × 300 = 100 from B. |BA| must exceed Dis, or k becomes infinite or
        // negative.
        float PosxA = (PosB.transform.position.x+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis)*PosA.transform.position.x)/
            (1+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis));
        float PosyA = (PosB.transform.position.y+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis)*PosA.transform.position.y)/
            (1+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis));
        float PoszA = (PosB.transform.position.z+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis)*PosA.transform.position.z)/
            (1+Dis/(Vector3.Distance(PosB.transform.position,PosA.transform.position)-Dis));
        PointA = new Vector3(PosxA,PosyA,PoszA);
        // The same construction on the outgoing leg puts PointC on BC at distance Dis from B.
        float PosxC = (PosB.transform.position.x+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis)*PosC.transform.position.x)/
            (1+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis));
        float PosyC = (PosB.transform.position.y+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis)*PosC.transform.position.y)/
            (1+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis));
        float PoszC = (PosB.transform.position.z+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis)*PosC.transform.position.z)/
            (1+Dis/(Vector3.Distance(PosC.transform.position,PosB.transform.position)-Dis));
        PointC = new Vector3(PosxC,PosyC,PoszC);
        float Ax = PosxA-PosB.transform.position.x;
        float Ay = PosyA-PosB.transform.position.y;
        float Az = PoszA-PosB.transform.position.z;
        Vector3 a = new Vector3(Ax,Ay,Az); 
        float Bx = PosxC-PosB.transform.position.x;
        float By = PosyC-PosB.transform.position.y;
        float Bz = PoszC-PosB.transform.position.z;
        Vector3 b = new Vector3(Bx,By,Bz); 
        float ab = Ax*Bx+Ay*By+Az*Bz; 
        float ac = Mathf.Sqrt(Ax*Ax+Ay*Ay+Az*Az)*Mathf.Sqrt(Bx*Bx+By*By+Bz*Bz); 
        float agc = Mathf.Acos(ab/ac)*Mathf.Rad2Deg; 
        float ADC = 360-(180+agc); 
        float OD = Dis / Mathf.Sin(agc / 2); 
        float Dx = PosB.transform.position.x; 
        float Dy = PosB.transform.position.y; 
        float Dz = PosB.transform.position.z; 
        Vector3 d = PosB.transform.position; 
        Vector3 AD = PointA - d; 
        Vector3 CD = PointC - d; 
        // N is the cross product of the two legs and so is the normal of the plane that holds the
        // path.
        Vector3 N = new Vector3(AD.y * CD.z - CD.y * AD.z, AD.z * CD.x - CD.z * AD.x, AD.x * CD.y - CD.x * AD.y); 
        // Three plane equations meet at the arc centre. N·X = n keeps it in the path's plane,
        // while AD·X = a1 and CD·X = c1 are the planes through PointA and PointC perpendicular to
        // each leg, and the perpendiculars at the two touching points cross at the circle's
        // centre.
        float n = N.x * Dx + N.y * Dy + N.z * Dz; 
        float a1 = AD.x * PointA.x + AD.y * PointA.y + AD.z * PointA.z; 
        float c1 = CD.x * PointC.x + CD.y * PointC.y + CD.z * PointC.z;
        float b11 = CD.y - AD.y * (CD.x/AD.x);
        float u = n - a1 * (N.x/AD.x);
        float b2 = N.y - AD.y*(N.x / AD.x);
        float v = c1 - a1 * (CD.x/AD.x);
        float e = CD.z - AD.z * (CD.x/AD.x);
        float f = N.z - AD.z * (N.x/AD.x);
        // Elimination: x is removed using the AD row (dividing by AD.x), the remaining 2×2 system
        // in y and z is solved, then x is back-substituted. AD.x, b11 and the 2×2 denominator must
        // all be nonzero.
        float cz = (b11*u-b2*v)/(b11*f-b2*e); 
        float by = (v-e*cz)/b11;
        float ax = (a1-AD.y*by-AD.z*cz)/AD.x;
        PointD = new Vector3 (ax,by,cz); 
    }
}
