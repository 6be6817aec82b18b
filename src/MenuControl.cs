/*
 * Handles taps and mouse clicks on the menu by casting a ray from the screen point and acting on
 * the name of the object hit. A hit on the mission object starts a mission, either a numbered
 * level with a loading screen or endless mode. A hit on the support object toggles the visibility
 * of its first child. The static b_Mission flag is set here and is cleared again by RoundControl
 * when it rebuilds the menu.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {

    private Touch touch;
    public bool ClickByMouse;
    public string GetOldtag;
    public static bool b_Mission;
    public AudioClip audio;
	void Awake () {
        // Whichever of this and MoneyControl.Awake runs first, the size ends up 265 by 40, because
        // MoneyControl only fills in defaults for zero values.
        MoneyControl.b_Money = true;
        GameObject.Find("LevelControl").GetComponent<MoneyControl>().WidthMoney = 265;
        GameObject.Find("LevelControl").GetComponent<MoneyControl>().HeightMoney = 40;
	}
	void Update () {
        if (ClickByMouse && Input.GetMouseButtonDown(0))
        {
            RaycastHit h;
            Ray r = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            if (Physics.Raycast(r.origin, r.direction * 10, out h))
            {
                HitControl(h.transform.name);
            }

        }
        if (Input.touchCount > 0)
        {
            // Only the last touch left by the loop is tested below, so with several fingers down
            // only the highest-index touch can trigger a hit.
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
            }
            if (touch.phase == TouchPhase.Began)
            {
                RaycastHit h;
                Ray r = Camera.main.ScreenPointToRay(new Vector3(touch.position.x,touch.position.y, 0));
                if (Physics.Raycast(r.origin, r.direction * 10, out h))
                {
                    HitControl(h.transform.name);
                }

            }

        }
	}

    private void HitControl(string HitName)
    {

        switch (HitName)
        {
            case "MissionTag":
                transform.audio.PlayOneShot(audio);
                Mission();
                break;
            case "SupportTag":
                transform.audio.PlayOneShot(audio);
                // The object is looked up again by the hit name, and its first child's renderer is
                // flipped, so each tap alternates between shown and hidden.
                if (GameObject.Find(HitName).transform.GetChild(0).renderer.enabled == false)
                {
                    GameObject.Find(HitName).transform.GetChild(0).renderer.enabled = true;
                }
                else
                {
                    GameObject.Find(HitName).transform.GetChild(0).renderer.enabled = false;
                }
                break;
        }
    }
    private void Mission()
    {
        b_Mission = true;
        // The menu is destroyed before loading, and unused assets are released once it is gone.
        if (GameObject.Find("Menu"))
        {
            Destroy(GameObject.Find("Menu").gameObject);
            Resources.UnloadUnusedAssets();
        }
        if (!LevelControl.EndlessMode)
        {
            // A loading prefab is created only if no object with this level-specific name exists;
            // it shows the loading texture for the current level number.
            if (!GameObject.Find("LoadingLevel" + LevelControl.Level))
            {
                GameObject Loading = Instantiate(Resources.Load("Prefabs/Loading", typeof(GameObject))) as GameObject;
                Loading.transform.guiTexture.texture = Resources.Load("Textture/LoadingLevel" + LevelControl.Level, typeof(Texture2D)) as Texture2D;
                Loading.name = "Loading";
                MoneyControl.b_Money = false;

            }
        }
        else
        {
            // Endless mode resets the enemy round counter and both health values to 10 before its
            // prefab is created, and hides the money label.
            CreateEnemy.Round = 0;
            if (!GameObject.Find("Endless"))
            {
                GameObject Loading = Instantiate(Resources.Load("Prefabs/Endless", typeof(GameObject))) as GameObject;
                Loading.name= "Endless";
                MoneyControl.b_Money = false;
                GetHit.MyBlood = 10;
                GetHit.CastleBlood = 10;
            }
        }
    }
	
}
