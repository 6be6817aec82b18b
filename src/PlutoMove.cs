using UnityEngine;

public class PlutoMove : MonoBehaviour {
	float i ;
    public float EllipseA;
    public float EllipseB;
   
    public float Distance ;
	public float Speed ;
    bool CanRotate = true;
    public Transform AOrbit;
    public Transform BOrbit;
	// Use this for initialization
	void Awake () {
        float A = Vector3.Distance(AOrbit.position, transform.position);
        float B = Vector3.Distance(BOrbit.position, transform.position);
        EllipseA = A * 2;
        EllipseB = B * 2;
	}
	
	// Update is called once per frame
	void Update () {
        if (CanRotate)
        {
            Vector2 tt = PolarOffset(new Vector2(EllipseB, EllipseA), Distance, i);
            this.transform.localPosition = new Vector3(tt.y, 0,tt.x);//y 換成x ,x 換成z
            i += Speed;
            if (i >= 360f)
            {
                i = 0;
            }
        }
	}

    Vector2 PolarOffset(Vector2 origin , float distance, float angle){
        Vector2 offset = Vector2.zero;
        float offsetX = origin.x * distance * Mathf.Cos(angle * 0.017453292f);
        float offsetY = origin.y * distance * Mathf.Sin(angle * 0.017453292f);
        offset = new Vector2(offsetX, offsetY);
        return offset;
    }
}
