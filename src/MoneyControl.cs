/*
 * Draws the player's money as a "$" label near the top centre of the screen through the
 * immediate-mode GUI. The amount and the on/off switch are static, so other scripts change them
 * directly.
 */
using UnityEngine;

public class MoneyControl : MonoBehaviour {

    public static int Money;
    public static int SendedMoney;
    public GUIStyle Style_FontMoney;
    public float WidthMoney;
    public float HeightMoney;
    public static bool b_Money;
    void Awake()
    {
        // Zero is treated as unset, so a size set earlier by another script is kept.
        if (WidthMoney == 0)
        {
            WidthMoney = 200;
        }
        if (HeightMoney == 0)
        {
            HeightMoney = 40;
        }
    }
    void OnGUI()
    {
        if (GetHit.Dead || GetHit.Pause)
            return;
        if (b_Money)
        {
            // The label starts 50 pixels left of the screen centre, so at a width of 1024 it sits
            // at x = 462.
            GUI.Label(new Rect((Screen.width / 2) - 50, 20, WidthMoney, HeightMoney), "$ " + Money, Style_FontMoney);
        }


    }
}
