/*
 * Moves the object around an ellipse in its parent's X-Z plane, with the axes measured from two
 * marker transforms at startup.
 */
using UnityEngine;

public class PlutoMove : MonoBehaviour {
	float Angle ;
    public float EllipseA;
    public float EllipseB;
   
    public float Distance ;
	public float Speed ;
    bool CanRotate = true;
    public Transform AOrbit;
    public Transform BOrbit;
	// Use this for initialization
	void Awake () {
        // Each axis is twice the distance to its marker, so a marker 3 units away gives an axis
        // value of 6.
        EllipseA = Vector3.Distance(AOrbit.position, transform.position) * 2;
        EllipseB = Vector3.Distance(BOrbit.position, transform.position) * 2;
	}
	
	// Update is called once per frame
	void Update () {
        if (CanRotate)
        {
            // With angle 90 the cosine term is zero, so the object sits at local x = EllipseA *
            // Distance and z = 0.
            Vector2 offset = PolarOffset(new Vector2(EllipseB, EllipseA), Distance, Angle);
            this.transform.localPosition = new Vector3(offset.y, 0,offset.x);//y 換成x ,x 換成z
            // Speed is added per frame rather than per second, so the orbit rate depends on frame
            // rate.
            Angle += Speed;
            if (Angle >= 360f)
            {
                Angle = 0;
            }
        }
	}

    Vector2 PolarOffset(Vector2 origin , float distance, float angle){
        float offsetX = origin.x * distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float offsetY = origin.y * distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        return new Vector2(offsetX, offsetY);
    }
}
