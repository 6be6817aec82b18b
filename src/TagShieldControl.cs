/*
 * Drives one shield tag in the upgrade menu. Each frame it shows the owned, locked or unlocked
 * material for its level, and a tap (or, with Test set, a mouse click) on a shield tag buys or
 * equips that shield. CreateShield swaps the shield model under the Mains object; on a first
 * purchase it charges MoneyControl.Money and sets the LoadTag purchase flags. Money and purchase
 * state are static and shared with the weapon tags and the rest of the menu, so the materials
 * follow any change on the next frame.
 */
using UnityEngine;

public class TagShieldControl : MonoBehaviour {
    /// <summary>
    /// Prefix joined to the hit object's name to form the case labels below; with an empty prefix
    /// the tag objects must be named TagShield1 to TagShield3.
    /// </summary>
    public string Oldtag ;
    public Touch touch;
    public bool Test;
    /// <summary>
    /// Price used only to choose between the lock and unlock materials; the purchase check uses the
    /// amount passed to CreateShield.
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
            // Material names come from this object's own name. With name X, an owned shield loads
            // Material_X; otherwise it loads Material_X_Lock when money is below MyMoney and
            // Material_X_Unlock when it is enough. Level 1 keeps the material set in the scene.
            if (LoadTag.Buyed_ShieldLevel2){
                transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name,typeof(Material)) as Material;
            }else{
                if (MoneyControl.Money < MyMoney) {
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name+"_Lock",typeof(Material)) as Material;
                }else{
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name+"_Unlock",typeof(Material)) as Material;
                }
            }
        }else if (MyLevel == 3) {///////////////level3
            if (LoadTag.Buyed_ShieldLevel3){
                transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name,typeof(Material)) as Material;
            }else{
                if (MoneyControl.Money < MyMoney) {
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name+"_Lock",typeof(Material)) as Material;
                }else{
                    transform.renderer.material =  Resources.Load("Prefabs/Menus/PopUp/Shields/Material_"+transform.name+"_Unlock",typeof(Material)) as Material;
                }
            }
        }
        
        ///touch
        if (Input.touchCount > 0) {
            for (int i =0; i<Input.touchCount; i++) {
                touch = Input.GetTouch(i);
                // Only touches in their first frame count, so a held finger triggers once, and
                // MenuControl.b_Mission blocks input while it is set.
                if (touch.phase == TouchPhase.Began && !MenuControl.b_Mission) {
                    RaycastHit hitInfo; 
                    Ray ray = Camera.main.ScreenPointToRay( new Vector3(touch.position.x,touch.position.y,0)); 
                    // No maximum distance is passed, so the ray is unlimited in length.
                    if(Physics.Raycast(ray.origin, ray.direction*10,out hitInfo)){ 
                        switch(Oldtag+hitInfo.transform.name)
                        {///////////////////////////////////////////////////////////////////button id
                            case "TagShield1":
                                CreateShield("1",0);
                                break;
                            case "TagShield2":
                                CreateShield("2",1500);
                                break;
                            case "TagShield3":
                                CreateShield("3",3000);
                                break;
                        }     
                    }
                }
            }
        }
     
        // Mouse path for testing in the editor, enabled per object by Test; its cases mirror the
        // touch switch above.
        if (Input.GetMouseButtonDown(0) && Test && !MenuControl.b_Mission) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {
                switch(Oldtag+hit.transform.name)//////////////////////////////////////Test on Unity
                {///////////////////////////////////////////////////////////////////button id
                    case "TagShield1":
                        CreateShield("1",0);
                        break;
                    case "TagShield2":
                        CreateShield("2",1500);
                        break;
                    case "TagShield3":
                        CreateShield("3",3000);
                        break;
                }
            }
        }
	}
    
    /// <summary>
    /// level is "1" to "3", and Money is the price checked against MoneyControl.Money. The sound
    /// plays on every call, even when nothing changes.
    /// </summary>
    void CreateShield(string level,int Money){
    transform.audio.PlayOneShot(audio);
    
    // Destroy takes effect only at the end of the frame, so the child count stays fixed during the
    // loop and no index is skipped. Shields created here are renamed Main, never
    // Shield_Level+level, so every earlier shield is removed.
    if (GameObject.Find("Mains").transform.GetChildCount() >0) {
            for (int i=0; i<GameObject.Find("Mains").transform.GetChildCount();i++) {
                if (GameObject.Find("Mains").transform.GetChild(i).name != "Shield_Level"+level) {
                    Destroy(GameObject.Find("Mains").transform.GetChild(i).gameObject);
                    Resources.UnloadUnusedAssets();
                }
            }
        }
    // The old shield is still found here because its destruction is deferred; if no object named
    // Main exists, nothing new is created.
    if (GameObject.Find("Main")) {
            GameObject PreOb = null;
            if (level == "1") {
                PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Main", typeof(GameObject))) as GameObject;
                LevelControl.ShieldLevel = 1;
            } else if (level == "2") {
                if (!LoadTag.Buyed_ShieldLevel2) {
                    // For example, with 2000 money, choosing level 2 (price 1500) marks it bought,
                    // subtracts 1500 and shows the full model. With 1200 money the MainNotMoney
                    // model appears and nothing is charged or recorded.
                    if (MoneyControl.Money >= Money) {
                        LoadTag.Buyed_ShieldLevel2 = true;
                            LevelControl.ShieldLevel = 2;
                        MoneyControl.Money -= Money;
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Main", typeof(GameObject))) as GameObject;
                    } else {
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/MainNotMoney", typeof(GameObject))) as GameObject;
                    }
                } else {
                    PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Main", typeof(GameObject))) as GameObject;
                        LevelControl.ShieldLevel = 2;
                }
            } else {
                if (!LoadTag.Buyed_ShieldLevel3) {
                    if (MoneyControl.Money >= Money) {
                        LoadTag.Buyed_ShieldLevel3 = true;
                            LevelControl.ShieldLevel = 3;
                        MoneyControl.Money -= Money;
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Main", typeof(GameObject))) as GameObject;
                    } else {
                        PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/MainNotMoney", typeof(GameObject))) as GameObject;
                    }
                } else {
                    PreOb = Instantiate (Resources.Load ("Prefabs/Menus/Level" + level + "/Main", typeof(GameObject))) as GameObject;
                        LevelControl.ShieldLevel = 3;
                }
            }
            // The new model takes the old one's place and name under Mains, and its local
            // transform is reset so the prefab sits exactly at the parent.
            PreOb.transform.parent = GameObject.Find("Mains").transform;
            PreOb.name="Main";
            PreOb.transform.localPosition = Vector3.zero;
            PreOb.transform.localScale = Vector3.one;
            PreOb.transform.localEulerAngles = Vector3.zero;
        }
    }
}
