/*
 * Drives one weapon tag in the upgrade menu, in the same way the shield tags work. Each frame it
 * shows the owned, locked or unlocked material for its level, and a tap or test click on a weapon
 * tag buys or equips that weapon. CreateWeapon swaps two models: the weapon under Locator_Wp and
 * the matching quiver under Locator_Quiver. On a first purchase it charges MoneyControl.Money and
 * sets the LoadTag weapon flags. Money and purchase flags are static and shared with the rest of
 * the menu, so the tag materials follow any change on the next frame.
 */
using UnityEngine;

public class TagWeaponControl : MonoBehaviour {
    /// <summary>
    /// Prefix joined to the hit object's name to form the case labels; with an empty prefix the
    /// tags must be named TagWeapon1 to TagWeapon3.
    /// </summary>
    public string Oldtag ;
    public Touch touch;
    public bool Test;
    /// <summary>
    /// Threshold for the lock and unlock materials only; purchases are checked against the price
    /// passed to CreateWeapon.
    /// </summary>
    public int MyMoney;
    public int MyLevel;
    public AudioClip audio;
    
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
        if (MyLevel == 1) {///////////////level1
        
        }else if (MyLevel == 2) {///////////////level2
            // With object name X, an owned weapon loads Material_X; otherwise it loads
            // Material_X_Lock below MyMoney and Material_X_Unlock at or above it. Level 1 keeps
            // its scene material.
            if (LoadTag.Buyed_WeaponLevel2){
                transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name,typeof(Material)) as Material;
            }else{
                if (MoneyControl.Money < MyMoney) {
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name+"_Lock",typeof(Material)) as Material;
                }else{
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name+"_Unlock",typeof(Material)) as Material;
                }
            }
        }else if (MyLevel == 3) {///////////////level3
            if (LoadTag.Buyed_WeaponLevel3){
                transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name,typeof(Material)) as Material;
            }else{
                if (MoneyControl.Money < MyMoney) {
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name+"_Lock",typeof(Material)) as Material;
                }else{
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Weapons/Material_"+transform.name+"_Unlock",typeof(Material)) as Material;
                }
            }
        }
        
        ///touch
        if (Input.touchCount > 0) {
            for (int i =0; i<Input.touchCount; i++) {
                touch = Input.GetTouch(i);
                // Only touches in their first frame count, and MenuControl.b_Mission blocks all
                // tag input while it is set.
                if (touch.phase == TouchPhase.Began && !MenuControl.b_Mission) {
                    RaycastHit hitInfo; 
                    Ray ray = Camera.main.ScreenPointToRay( new Vector3(touch.position.x,touch.position.y,0)); 
                    // No maximum distance is passed, so the ray is unlimited in length.
                    if(Physics.Raycast(ray.origin, ray.direction*10,out hitInfo)){ 
                        switch(Oldtag+hitInfo.transform.name)
                        {///////////////////////////////////////////////////////////////////button id
                            case "TagWeapon1":
                                CreateWeapon("1",0);
                                break;
                            case "TagWeapon2":
                                CreateWeapon("2",1000);
                                break;
                            case "TagWeapon3":
                                CreateWeapon("3",2000);
                                break;
                        }
                    }
                }
            }
        }
     
        // Editor test path enabled by Test; its cases must stay in step with the touch switch
        // above.
        if (Input.GetMouseButtonDown(0) && Test && !MenuControl.b_Mission) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {
                switch(Oldtag+hit.transform.name)//////////////////////////////////////Test on Unity
                {///////////////////////////////////////////////////////////////////button id
                    case "TagWeapon1":
                        CreateWeapon("1",0);
                        break;
                    case "TagWeapon2":
                        CreateWeapon("2",1000);
                        break;
                    case "TagWeapon3":
                        CreateWeapon("3",2000);
                        break;
                }
            }
        }
	}
    
    /// <summary>
    /// level is "1" to "3", and Money is the price checked for levels 2 and 3 (1000 and 2000 from
    /// the switches). The click sound plays on every call.
    /// </summary>
    void CreateWeapon(string level,int Money){
    transform.audio.PlayOneShot(audio);
    
    // Destruction is deferred to the end of the frame, so the child count stays stable through the
    // loop. New weapons are renamed Weapon, which never equals Weapon_Level+level, so every
    // previous weapon is removed.
    if (GameObject.Find("Locator_Wp").transform.GetChildCount() >0) {
            for (int i=0; i<GameObject.Find("Locator_Wp").transform.GetChildCount();i++) {
                if (GameObject.Find("Locator_Wp").transform.GetChild(i).name != "Weapon_Level"+level) {
                    Destroy(GameObject.Find("Locator_Wp").transform.GetChild(i).gameObject);
                    Resources.UnloadUnusedAssets();
                }
            }
        }
    // This finds the old weapon, which stays until the frame ends. If no object named Weapon
    // exists, neither a new weapon nor a level change happens.
    if (GameObject.Find("Weapon")) {
            GameObject PreOb = null;
            if (level == "1") {
                PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Weapon", typeof(GameObject))) as GameObject;
                LevelControl.WeaponLevel = 1;
            } else if (level == "2") {
                if (!LoadTag.Buyed_WeaponLevel2) {
                    // For example, with 1500 money and level 2 (price 1000), the weapon is marked
                    // bought, 1000 is taken leaving 500, and the full model appears. With 800
                    // money the WeaponNotMoney preview appears and nothing is charged.
                    if (MoneyControl.Money >= Money) {
                        LoadTag.Buyed_WeaponLevel2 = true;
                            LevelControl.WeaponLevel = 2;
                        MoneyControl.Money -= Money;
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Weapon", typeof(GameObject))) as GameObject;
                    } else {
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/WeaponNotMoney", typeof(GameObject))) as GameObject;
                    }
                } else {
                    PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Weapon", typeof(GameObject))) as GameObject;
                        LevelControl.WeaponLevel = 2;
                }
            } else {
                if (!LoadTag.Buyed_WeaponLevel3) {
                    if (MoneyControl.Money >= Money) {
                        LoadTag.Buyed_WeaponLevel3 = true;
                            LevelControl.WeaponLevel = 3;
                        MoneyControl.Money -= Money;
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Weapon", typeof(GameObject))) as GameObject;
                    } else {
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/WeaponNotMoney", typeof(GameObject))) as GameObject;
                    }
                } else {
                    PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Weapon", typeof(GameObject))) as GameObject;
                        LevelControl.WeaponLevel = 3;
                }
            }
            PreOb.transform.parent = GameObject.Find("Locator_Wp").transform;
            PreOb.name="Weapon";
            PreOb.transform.localPosition = Vector3.zero;
            // The level 2 model is enlarged to 1.3 times at the locator; the other levels keep
            // unit scale.
            if (level != "2") {
                PreOb.transform.localScale = Vector3.one;
            } else {
                PreOb.transform.localScale = new Vector3(1.3f,1.3f,1.3f);///1.3f
            }
            PreOb.transform.localEulerAngles = Vector3.zero;
        }
    
    if (GameObject.Find("Locator_Quiver").transform.GetChildCount() >0) {
            for (int i=0; i<GameObject.Find("Locator_Quiver").transform.GetChildCount();i++) {
                // Quivers keep their Quiver_Level name, so a quiver of the chosen level survives
                // and only previews and quivers of other levels are destroyed.
                if (GameObject.Find("Locator_Quiver").transform.GetChild(i).name != "Quiver_Level"+level) {
                    Destroy(GameObject.Find("Locator_Quiver").transform.GetChild(i).gameObject);
                    Resources.UnloadUnusedAssets();
                }
            }
        }
        // A new quiver is made only when no object of this level's name exists; a surviving one
        // stays as it is.
        if (!GameObject.Find("Quiver_Level"+level)) {
            GameObject PreOb = null;
            // && binds tighter than ||, so this reads (level 2 not bought) or (level 3 not
            // bought). The flags were already set above, so a purchase made in this call gets the
            // full quiver and a failed one gets the QuiverNotMoney preview.
            if (!LoadTag.Buyed_WeaponLevel2 && level == "2" || !LoadTag.Buyed_WeaponLevel3 && level == "3") {
                PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/QuiverNotMoney", typeof(GameObject))) as GameObject;
                PreOb.name="QuiverNotMoney_Level"+level;
            } else {
                PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Quiver", typeof(GameObject))) as GameObject;
                // The level in the name lets the keep-or-destroy loop and the existence check
                // recognise this quiver on later calls; a preview is named apart, so a purchase
                // replaces it.
                PreOb.name="Quiver_Level"+level;
            }
            PreOb.transform.parent = GameObject.Find("Locator_Quiver").transform;
            PreOb.transform.localPosition = Vector3.zero;
            PreOb.transform.localScale = Vector3.one;
            PreOb.transform.localEulerAngles = Vector3.zero;
        }
    }
}
