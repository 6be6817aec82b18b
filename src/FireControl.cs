/*
 * Drives the player's bow, cover stance and on-screen controls. Pressing the fire button (by
 * touch, or by left mouse when Test is set) aims a ray through the screen centre, plays Ready
 * animations, spawns the reload arrow and focus marker, and starts charging. While charging,
 * Update raises Power and maps it to a gauge texture and a launch strength, PowerRigid, with
 * PowerRigid2 keeping the largest value reached. Releasing plays Fire and calls Fire, which swaps
 * the reload arrow for a flying "Arrow_Fire" only once the charge has passed 3. The cover button
 * crouches, turns the collider into a trigger and lowers the camera toward CamPosy. Input stops
 * while GetHit.Dead or GetHit.Pause is set.
 */
using UnityEngine;


public class FireControl : MonoBehaviour
{

    public Touch touch;
    public bool Test;
    public float speed = 10.0F;

    public float setAcceleration = 0.5F;
   
    /// <summary>
    /// CanCreateArros turns true once Power exceeds 3 and is cleared when an arrow is launched.
    /// CreateArros is true while the fire button is held.
    /// </summary>
    private bool CanCreateArros, CreateArros;
    /// <summary>
    /// The charge, from 0 to 10, reset on each release.
    /// </summary>
    public static float Power;
    public GUIStyle Style_Power;
    Texture2D TextturePower;
    Texture2D TexttureEye;
    Texture2D TextturePause;
    /// <summary>
    /// PowerRigid is the launch strength for the current charge band. PowerRigid2 is the largest
    /// strength reached during this draw, which Fire uses and then zeroes.
    /// </summary>
    float PowerRigid, PowerRigid2;
    Vector3 HitPoint;
    /// <summary>
    /// Set to 100 divided by the distance to the aimed point, so a hit 50 units away gives 2. It
    /// then grows by 0.1 each charging frame.
    /// </summary>
    float AngleToRotate;
    public GUIStyle Style_Fire_Button;
    public GUIStyle Style_Cover_Button;
    public GUIStyle Style_Pause_Button;
    public GUIStyle Style_Eye_Button;
    bool Cover;
    /// <summary>
    /// These finger ids let the release of the same finger count even when it has slid off its
    /// button.
    /// </summary>
    int FireFinger, CoverFinger;
    public AudioClip BowFire;
    public string CroundStand = "Stand";
    /// <summary>
    /// Tracks the stance, "Ready" or "Stand_Cround", so each crouch or stand change runs once per
    /// press.
    /// </summary>
    string AnimationName = "Ready";
    bool b_CroundStand;
    /// <summary>
    /// "Move" lowers the camera during cover. Any other value snaps the camera back to local zero.
    /// </summary>
    string MoveCamera;
    public float speedMoveCamera = -0.01f;
    public static bool B_Eye;
    /// <summary>
    /// The camera's local y target while crouched: -15 on level 3, otherwise -0.55.
    /// </summary>
    float CamPosy;
    Texture2D DestroyImage;
    void Awake()
    {
        TextturePause = Resources.Load("Textture/PauseOff", typeof(Texture2D)) as Texture2D;
        DestroyImage = Resources.Load("Textture/Destroy", typeof(Texture2D)) as Texture2D;
        if (LevelControl.Level == 3)
        {
            CamPosy = -15f;
        }
        else
        {
            CamPosy = -0.55f;
        }
    }

    void OnGUI()
    {
        // Nothing is drawn after the player is dead.
        if (GetHit.Dead)
        {
            return;
        }


      
            // The power gauge is drawn only at weapon level 3. Its texture is null when not
            // charging, so it shows nothing then.
            if (LevelControl.WeaponLevel == 3)
            {
                GUI.Label(new Rect(Screen.width - 42, 10, 64, 256), TextturePower, Style_Power);
            }
            // These three buttons are only drawn. Their presses are read from touch positions in
            // Update, not from GUI.Button results.
            GUI.Button(new Rect(Screen.width - 170, Screen.height - 300, 128, 128), string.Empty, Style_Fire_Button);
            GUI.Button(new Rect(Screen.width - 150, Screen.height - 420, 100, 100), TexttureEye, Style_Eye_Button);
            GUI.Button(new Rect(Screen.width - 170, Screen.height - 150, 128, 128), string.Empty, Style_Cover_Button);


            // Pause uses the GUI.Button result. OnGUI keeps running while Update returns early, so
            // the game can be unpaused from here.
            if (GUI.Button(new Rect((Screen.width / 2) - 32, Screen.height - 70, 64, 64), TextturePause, Style_Pause_Button))
            {
                if (GetHit.Pause)
                {
                    TextturePause = Resources.Load("Textture/PauseOff", typeof(Texture2D)) as Texture2D;
                    GetHit.Pause = false;
                }
                else
                {
                    TextturePause = Resources.Load("Textture/PauseOn", typeof(Texture2D)) as Texture2D;
                    GetHit.Pause = true;
                }
            }

       

    }

    void Update()
    {
        if (GetHit.Dead || GetHit.Pause)
        {
            return;
        }
        #region Cround
        {
            // Each frame speedMoveCamera grows by CamPosy / 10, and the camera is set to that y
            // while it is still above the target. Example with CamPosy -0.55 and a start of -0.01:
            // about ten steps of -0.055 bring it to -0.56, and the next frame resets the speed to
            // 0.
            if (MoveCamera == "Move")
            {
                if (GameObject.Find("Main Camera").transform.localPosition != new Vector3(0, CamPosy, 0))
                {
                    speedMoveCamera += CamPosy / 10f;
                    if (GameObject.Find("Main Camera").transform.localPosition.y > CamPosy)
                    {
                        GameObject.Find("Main Camera").transform.localPosition = new Vector3(0, speedMoveCamera, 0);
                    }
                    else
                    {
                        speedMoveCamera = 0;
                    }
                }
            }
            else if (GameObject.Find("Main Camera").transform.localPosition != Vector3.zero)
            {
                GameObject.Find("Main Camera").transform.localPosition = Vector3.zero;
            }
            
        }
        #endregion
        if (Input.touchCount != 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
                // && binds before ||. The first part tests the fire button's x range. The second
                // lets an Ended touch by FireFinger count anywhere while charging.
                if (touch.position.x > Screen.width - 170 && touch.position.x < Screen.width - 42 || touch.phase == TouchPhase.Ended && CreateArros && touch.fingerId == FireFinger)
                {
                    // Touch y runs from the screen bottom, so 172 to 300 matches the fire button
                    // drawn from Screen.height - 300 in top-down GUI coordinates.
                    if (touch.position.y > 172 && touch.position.y < 300 || touch.phase == TouchPhase.Ended && CreateArros && touch.fingerId == FireFinger)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            {
                                FireFinger = touch.fingerId;
                                Ray ray = GameObject.Find("Main Camera").transform.camera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                                RaycastHit hit;
                                // A hit on an arrow already in flight is ignored so it cannot set
                                // the aim point.
                                if (Physics.Raycast(ray.origin, ray.direction * 1000, out hit))
                                {

                                    if (hit.transform.name != "Arrow_Fire")
                                    {
                                        float HitDis = Vector3.Distance(GameObject.Find("Main Camera").transform.position, hit.point);
                                        AngleToRotate = 100 / HitDis;
                                        HitPoint = hit.point;
                                    }

                                }
                                transform.GetComponent<Animation>().Play("Ready");
                                if (GameObject.Find("WeaponPlace").transform.GetChildCount() > 0)
                                {
                                    GameObject.Find("WeaponPlace").transform.GetChild(0).transform.GetComponent<Animation>().Play("Ready");
                                }
                                // Both helpers spawn only when no object with that name exists, so
                                // a repeated press does not duplicate them.
                                CreateArrow();
                                CreateFocus();
                                CreateArros = true;

                            }
                        }
                        if (touch.phase == TouchPhase.Ended)
                        {

                            transform.GetComponent<Animation>().Play("Fire");
                            if (GameObject.Find("WeaponPlace").transform.GetChildCount() > 0)
                            {
                                GameObject.Find("WeaponPlace").transform.GetChild(0).transform.GetComponent<Animation>().Play("Fire");
                            }

                            // The bow sound plays only when the charge is high enough for Fire to
                            // launch an arrow. IsInvoking stops a second pending Fire from being
                            // queued.
                            if (!IsInvoking("Fire"))
                            {
                                if (CanCreateArros)
                                {
                                    GetComponent<AudioSource>().PlayOneShot(BowFire);
                                }
                                Invoke("Fire", 0);
                            }
                            // Every release clears the focus and the charge, whether or not an
                            // arrow was launched.
                            DestroyFocus();
                            CreateArros = false;
                            Power = 0;
                        }
                    }
                }

                //Cover
                if (touch.position.x > Screen.width - 170 && touch.position.x < Screen.width - 42 || touch.phase == TouchPhase.Ended && Cover && touch.fingerId == CoverFinger)
                {
                    // The cover button spans y 20 to 150 from the bottom, matching its GUI rect at
                    // Screen.height - 150.
                    if (touch.position.y > 20 && touch.position.y < 150 || touch.phase == TouchPhase.Ended && Cover && touch.fingerId == CoverFinger)
                    {
                        // Crouching turns the collider into a trigger, plays Stand_Cround and
                        // starts the camera lowering above.
                        if (touch.phase == TouchPhase.Began)
                        {
                            Cover = true;
                            CoverFinger = touch.fingerId;
                            if (AnimationName != "Stand_Cround")
                            {
                                GetComponent<Collider>().isTrigger = true;
                                AnimationName = "Stand_Cround";
                                transform.GetComponent<Animation>().Play(AnimationName);
                                MoveCamera = "Move";
                            }
                        }
                        // Standing restores the solid collider, snaps the camera back, and zeroes
                        // speedMoveCamera so the next crouch starts from a zero step.
                        if (touch.phase == TouchPhase.Ended)
                        {
                            Cover = false;
                            if (AnimationName != "Ready")
                            {
                                GetComponent<Collider>().isTrigger = false;
                                GameObject.Find("Main Camera").transform.localPosition = Vector3.zero;
                                MoveCamera = "Return";
                                speedMoveCamera = 0;
                                AnimationName = "Ready";
                                transform.GetComponent<Animation>().Play(AnimationName);
                            }
                        }
                    }
                }

                // This region matches the 100 by 100 eye button. Each new touch toggles B_Eye,
                // which raises the arrow speed factor in Fire from 10 to 12.
                if (touch.position.x > Screen.width - 150 && touch.position.x < Screen.width - 50)
                {
                    if (touch.position.y > 320 && touch.position.y < 420)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            if (B_Eye)
                            {
                                B_Eye = false;
                                TexttureEye = Resources.Load("Textture/EyeOff", typeof(Texture2D)) as Texture2D;
                            }
                            else
                            {
                                B_Eye = true;
                                TexttureEye = Resources.Load("Textture/EyeOn", typeof(Texture2D)) as Texture2D;
                            }
                        }
                    }
                }
            }
        }
        // Test mode copies the touch controls with mouse and keyboard: right button toggles the
        // eye, left button charges and fires, and LeftControl holds cover.
        if (Test)
        {
            if (Input.GetMouseButtonDown(1))
            {
                if (B_Eye)
                {
                    B_Eye = false;
                    TexttureEye = Resources.Load("Textture/EyeOff", typeof(Texture2D)) as Texture2D;
                }
                else
                {
                    B_Eye = true;
                    TexttureEye = Resources.Load("Textture/EyeOn", typeof(Texture2D)) as Texture2D;
                }
            }
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = GameObject.Find("Main Camera").transform.camera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                RaycastHit hit;
                if (Physics.Raycast(ray.origin, ray.direction * 1000, out hit))
                {


                    if (hit.transform.name != "Arrow_Fire")
                    {
                        Debug.DrawRay(ray.origin, ray.direction * 1000, Color.yellow);
                        float HitDis = Vector3.Distance(GameObject.Find("Main Camera").transform.position, hit.point);

                        AngleToRotate = 100 / HitDis;
                        HitPoint = hit.point;
                    }

                }
                transform.GetComponent<Animation>().Play("Ready");
                if (GameObject.Find("WeaponPlace").transform.GetChildCount() > 0)
                {
                    GameObject.Find("WeaponPlace").transform.GetChild(0).transform.GetComponent<Animation>().Play("Ready");
                }
                CreateArrow();
                CreateFocus();
                CreateArros = true;

            }
            if (Input.GetMouseButtonUp(0))
            {

                transform.GetComponent<Animation>().Play("Fire");
                if (GameObject.Find("WeaponPlace").transform.GetChildCount() > 0)
                {
                    GameObject.Find("WeaponPlace").transform.GetChild(0).transform.GetComponent<Animation>().Play("Fire");
                }
                if (!IsInvoking("Fire"))
                {
                    if (CanCreateArros)
                    {
                        GetComponent<AudioSource>().PlayOneShot(BowFire);
                    }
                    Invoke("Fire", 0);
                }
                DestroyFocus();
                Power = 0;
                CreateArros = false;

            }
            if (Input.GetKeyDown(KeyCode.LeftControl))
            {
                Cover = true;
                if (AnimationName != "Stand_Cround")
                {
                    GetComponent<Collider>().isTrigger = true;
                    AnimationName = "Stand_Cround";
                    transform.GetComponent<Animation>().Play(AnimationName);
                    MoveCamera = "Move";
                }
            }
            if (Input.GetKeyUp(KeyCode.LeftControl))
            {
                Cover = false;
                if (AnimationName != "Ready")
                {
                    GetComponent<Collider>().isTrigger = false;
                    GameObject.Find("Main Camera").transform.localPosition = Vector3.zero;
                    MoveCamera = "Return";
                    speedMoveCamera = 0;
                    AnimationName = "Ready";
                    transform.GetComponent<Animation>().Play(AnimationName);
                }
            }


        }
        // Power rises by 5 per second and is capped at 10, so a full charge takes 2 s. Example:
        // after 0.5 s Power is 2.5, which falls in band 3 with PowerRigid 1.2.
        if (CreateArros)
        {
            if (Power < 10)
            {
                Power += Time.deltaTime * 5;
                AngleToRotate += 0.1f;
            }
            else
            {
                Power = 10;
            }
            // Each band up to 5 adds 0.4 to PowerRigid, which stays at 2 from band 5 on.
            // CanCreateArros is set only from band 4, that is after about 0.6 s of holding.
            if (Power <= 1)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/1", typeof(Texture2D)) as Texture2D;
                PowerRigid = 0.4f;
            }
            else if (Power <= 2)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/2", typeof(Texture2D)) as Texture2D;
                PowerRigid = 0.8f;

            }
            else if (Power <= 3)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/3", typeof(Texture2D)) as Texture2D;
                PowerRigid = 1.2f;
            }
            else if (Power <= 4)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/4", typeof(Texture2D)) as Texture2D;
                PowerRigid = 1.6f;
                CanCreateArros = true;
            }
            else if (Power <= 5)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/5", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            else if (Power <= 6)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/6", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            else if (Power <= 7)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/7", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            else if (Power <= 8)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/8", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            else if (Power <= 9)
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/9", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            else
            {
                TextturePower = Resources.Load("Textture/Power/Thunder/10", typeof(Texture2D)) as Texture2D;
                PowerRigid = 2;
                CanCreateArros = true;
            }
            // PowerRigid2 only ever rises during a draw, so Fire uses the peak strength.
            if (PowerRigid2 < PowerRigid)
            {
                PowerRigid2 = PowerRigid;
            }
        }
        else
        {
            // Without a held fire button, the charge and gauge texture are cleared.
            Power = 0;

            TextturePower = null;
        }

    }
    /// <summary>
    /// Fire acts only while a reload arrow exists, and always removes it. A flying arrow is created
    /// only if the charge passed 3, so PowerRigid2 is then at least 1.6.
    /// </summary>
    void Fire()
    {
        if (GameObject.Find("Arrow_Reload"))
        {
            Destroy(GameObject.Find("Arrow_Reload").gameObject);
            Resources.UnloadUnusedAssets();
            if (CanCreateArros)
            {
                GameObject g = Instantiate(Resources.Load("Prefabs/Arrow_Fire", typeof(GameObject))) as GameObject;
                if (!B_Eye)
                {
                    // Example: a full charge (PowerRigid2 = 2) gives speed 20, or 24 with the eye
                    // mode on.
                    g.GetComponent<ArrowControl>().speed = PowerRigid2 * 10;
                }
                else
                {
                    g.GetComponent<ArrowControl>().speed = PowerRigid2 * 12;
                }
                // The arrow copies the pose of the "Arrow_Fires" object. Its name "Arrow_Fire" is
                // what enemies check for in their collision handling.
                g.transform.rotation = GameObject.Find("Arrow_Fires").transform.rotation;
                g.transform.position = GameObject.Find("Arrow_Fires").transform.position;
                g.transform.parent = GameObject.Find("War").transform;
                g.name = "Arrow_Fire";
                CanCreateArros = false;
                // The angle falls as strength rises: 0.5 / 2 gives 0.25 at full charge and 0.5 /
                // 1.6 gives 0.3125 at the lowest launchable charge.
                g.GetComponent<ArrowControl>().angle = 0.5f / PowerRigid2;
                PowerRigid = 0;
                PowerRigid2 = 0;
            }
        }

    }
    #region CreateArrow
    /// <summary>
    /// The prefab depends on the weapon level, so level 2 loads "Prefabs/Arrow_ReloadLevel2". It
    /// sits at identity local pose and scale under "Arrow_Reloads", with at most one existing by
    /// name.
    /// </summary>
    void CreateArrow()
    {
        if (!GameObject.Find("Arrow_Reload"))
        {

            GameObject g = Instantiate(Resources.Load("Prefabs/Arrow_ReloadLevel" + LevelControl.WeaponLevel.ToString(), typeof(GameObject))) as GameObject;
            g.transform.parent = GameObject.Find("Arrow_Reloads").transform;
            g.transform.localRotation = Quaternion.identity;
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;
            g.name = "Arrow_Reload";
        }

    }
    #endregion
    #region CreateFocus
    /// <summary>
    /// Keeps a single "Focus" object, spawned at world (0.5, 0.5, 0) under "War".
    /// </summary>
    void CreateFocus()
    {
        if (!GameObject.Find("Focus"))
        {
            GameObject g = Instantiate(Resources.Load("Prefabs/Focus", typeof(GameObject)), new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GameObject;
            g.name = "Focus";
            g.transform.parent = GameObject.Find("War").transform;


        }
    }
    /// <summary>
    /// Removes the focus marker if present and asks Resources to free assets no longer in use.
    /// </summary>
    void DestroyFocus()
    {
        if (GameObject.Find("Focus"))
        {
            Destroy(GameObject.Find("Focus").gameObject);
            Resources.UnloadUnusedAssets();
        }
    }
    #endregion
}
