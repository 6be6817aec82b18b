/*
 * Tracks player and castle health, draws their bars and triggers the game over. Each frame, static
 * MyBlood is rounded up to a band from 1 to 10 for the player bar texture, and CastleBlood picks
 * the castle bar texture directly; level 3 shows only the player bar. When either value drops
 * below 1, Dead and DeadControl.b_Dead are set, and a player death also plays the Dead animation
 * and switches to Camera2. A collision with an enemy arrow or "LazerBoomMove" lowers MyBlood.
 */
using UnityEngine;

public class GetHit : MonoBehaviour {
 
    public AudioClip hit;

    public static float MyBlood = 10;
    public static int CastleBlood = 10;
    public static bool Dead, Pause;
    GameObject GOBlood;
    Texture2D MyBloodColumn;
    Texture2D CastleBloodColumn;
    public GUIStyle Style_Power;
    float TimeToStopAnimation;

    void OnGUI()
    {
        if (LevelControl.Level == 3)
        {
            GUI.Label(new Rect(10, 74, 64, 256), MyBloodColumn, Style_Power);
            
            

        }
        else
        {
            GUI.Label(new Rect(10, 74, 64, 256), CastleBloodColumn, Style_Power);
            GUI.Label(new Rect(74, 74, 64, 256), MyBloodColumn, Style_Power);
        }
        
    }

    int TextBlood;
    void Update()
    {

        // Example: MyBlood 4.5 gives band 5, and any value at or below 1 gives band 1.
        if (MyBlood <= 1)
        {
            TextBlood = 1;
        }
        else if (MyBlood <= 2)
        {
            TextBlood = 2;

        }
        else if (MyBlood <= 3)
        {
            TextBlood = 3;
        }
        else if (MyBlood <= 4)
        {
            TextBlood = 4;
        }
        else if (MyBlood <= 5)
        {
            TextBlood = 5;
        }
        else if (MyBlood <= 6)
        {
            TextBlood = 6;
        }
        else if (MyBlood <= 7)
        {
            TextBlood = 7;
        }
        else if (MyBlood <= 8)
        {
            TextBlood = 8;
        }
        else if (MyBlood <= 9)
        {
            TextBlood = 9;
        }
        else
        {
            TextBlood = 10;
        }


        // A player death sets a 2.5 s DeadControl delay, while a castle fall sets 0.
        if (MyBlood < 1 || CastleBlood < 1)
        {
            if (MyBlood < 1)
            {
                DeadControl.TimeToB_dead = 2.5f;
            }
            else if (CastleBlood < 1)
            {
                DeadControl.TimeToB_dead = 0;
            }
            Dead = true;
            DeadControl.b_Dead = true;
        }
        else
        {
            // The bar textures are refreshed only while both values are at least 1.
            MyBloodColumn = Resources.Load("Textture/Power/MyBlood/" + TextBlood.ToString(), typeof(Texture2D)) as Texture2D;
            CastleBloodColumn = Resources.Load("Textture/Power/CastleBlood/" + CastleBlood.ToString(), typeof(Texture2D)) as Texture2D;
           
        }
        if (Dead && MyBlood < 1)
        {
            // Dead is replayed each frame only during the first second after death.
            TimeToStopAnimation += Time.deltaTime;
            if (TimeToStopAnimation < 1)
            {
                this.transform.GetComponent<Animation>().Play("Dead");
            }
            GameObject.Find("Main Camera").camera.enabled = false;
            GameObject.Find("Camera2").camera.enabled = true;
        }
       
        
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "EnemyArrow" || collision.transform.name == "LazerBoomMove")
        {
            
            gethit();
        }
        
    }

    void gethit()
    {
        if (MyBlood > 0)
        {
            GameObject.Find("Blood").transform.GetComponent<GUITexture>().enabled = true;
            GameObject.Find("Main Camera").transform.GetComponent<Shocking2>().SetStart();
            GetComponent<AudioSource>().PlayOneShot(hit);
            // Damage is Level / ShieldLevel in float; for example level 3 with shield 2 removes
            // 1.5.
            MyBlood = MyBlood - ((float)LevelControl.Level / LevelControl.ShieldLevel);
        }
       
    }
}
