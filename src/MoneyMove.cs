/*
 * Floats an object upward in local space for one second whenever the static CreateMoney flag is
 * raised.
 */
using UnityEngine;

public class MoneyMove : MonoBehaviour {
    public float TimeToStopMoveMoney;
    public static bool CreateMoney;
    public static int Money;
	void Awake () {
	}
	void Update () {

        if (CreateMoney)
        {
            // Because the flag is static, whichever instance's timer passes one second first
            // clears it for every instance.
            TimeToStopMoveMoney += Time.deltaTime;
           
            if (TimeToStopMoveMoney < 1)
            {
                // At 0.2 units per second this gives a total rise of about 0.2 units.
                transform.localPosition += new Vector3(0, Time.deltaTime *0.2f, 0);
            }
            else
            {
                CreateMoney = false;
                TimeToStopMoveMoney = 0;
            }
        }
	}
}
