/*
 * Handles hits and death for one enemy. A collision with an object named "Arrow_Fire" either kills
 * the enemy or marks it hurt, and Update acts on those flags each frame. On the first death frame
 * the enemy plays one of three sounds and a random death animation, and credits score and money by
 * its object name. After the animation delay it may drop a blood or money pickup, destroys itself
 * and lowers CreateEnemy.EnemiesPerRound. Other code can also kill enemies through two static
 * fields: DestroyAll marks enemies under "Enemies" as dead, and IsItMe kills the enemy whose game
 * object it holds.
 */
using UnityEngine;

public class EnemyGetHit : MonoBehaviour {


    /// <summary>
    /// Died means the enemy is in its death sequence. Dying is cleared after the first death frame,
    /// so the sound, animation and rewards are handled there.
    /// </summary>
    public bool Died, Dying;
    /// <summary>
    /// Hurt asks for a one-frame hurt reaction in Update. While Hurting is set, a non-lethal arrow
    /// hit does not set Hurt again.
    /// </summary>
    public bool Hurt, Hurting;
    /// <summary>
    /// TimeToDestroy adds up seconds since death. TimeTo is the delay picked with the death
    /// animation, and the enemy is destroyed once the sum passes it.
    /// </summary>
    float TimeToDestroy;
    float TimeTo;
    float TimeToTrue;

    public string GetHit;
    /// <summary>
    /// Remaining health. A hurt removes LevelControl.WeaponLevel from it, and a hit is lethal once
    /// it is at or below that level.
    /// </summary>
    public int Blood;
    
    /// <summary>
    /// Each enemy compares this against its own game object every frame, so setting it kills
    /// exactly that enemy.
    /// </summary>
    public static GameObject IsItMe;
    public AudioClip Hit1;
    public AudioClip Hit2;
    public AudioClip Hit3;
    /// <summary>
    /// This is a one-shot request. The first enemy whose Update sees it marks the enemies and then
    /// clears it.
    /// </summary>
    public static bool DestroyAll;
    void Start () {
	
	}
	
	void Update () {

        if (DestroyAll)
        {
            // Only grandchildren of "Enemies" are marked: each child is treated as a group, and
            // each group child that has this component gets Died and Dying set.
            for (int i = 0; i < GameObject.Find("Enemies").transform.GetChildCount(); i++)
            {

                GameObject group = GameObject.Find("Enemies").transform.GetChild(i).gameObject;
                for (int j = 0; j < group.transform.GetChildCount(); j++)
                {
                    if (group.transform.GetChild(j).transform.GetComponent<EnemyGetHit>())
                    {
                        group.transform.GetChild(j).transform.GetComponent<EnemyGetHit>().Died = true;
                        group.transform.GetChild(j).transform.GetComponent<EnemyGetHit>().Dying = true;
                    }
                }
            }
            DestroyAll = false;
        }
        if (IsItMe == this.transform.gameObject)
        {
            Died = true;
            Dying = true;
        }
        //die
        if (Died)
        {
            
            
            if (Dying)
            {
                // Integer Random.Range excludes its upper bound, so this yields 1 to 3, one case
                // per clip.
                switch (Random.Range(1, 4))
                {
                    case 1:
                        GetComponent<AudioSource>().PlayOneShot(Hit1);
                        break;
                    case 2:
                        GetComponent<AudioSource>().PlayOneShot(Hit2);
                        break;
                    case 3:
                        GetComponent<AudioSource>().PlayOneShot(Hit3);
                        break;
                }
                // Range(0, 10) gives 0 to 9, so values 5 to 9 (half the cases) pick DeadDrop with
                // a 2.2 s delay, and 0 to 4 pick KnockBack with 1.2 s.
                if (Random.Range(0, 10) > 4)
                {
                    this.transform.GetComponent<Animation>().Play("DeadDrop");
                    TimeTo = 2.2f;
                }
                else
                {
                    this.transform.GetComponent<Animation>().Play("KnockBack");
                    TimeTo = 1.2f;
                }
                // The reward depends on the object name: "Archer" gives 40 money, "Sword" gives
                // 60, and any other name counts as a spear kill worth 20.
                switch (this.transform.name)
                {
                    case "Archer":
                        ScoreKeeping.KillArchers += 1;
                        MoneyControl.Money += 40;
                        break;
                    case "Sword":
                        ScoreKeeping.KillSwords += 1;
                        MoneyControl.Money += 60;
                        break;
                    default:
                        MoneyControl.Money += 20;
                        ScoreKeeping.KillSpears += 1;
                        break;
                }
                // Clearing Dying keeps the block above from running again on later death frames.
                Dying = false;
            }
            // Example: after KnockBack, TimeTo is 1.2, so the enemy is removed on the first frame
            // where the summed deltaTime exceeds 1.2 s.
            TimeToDestroy += Time.deltaTime;
            if (TimeToDestroy > TimeTo)
            {
                // Only 9 passes the outer test, a 1 in 10 drop chance. Inside it, 0 to 3 pick
                // blood, so blood drops 4% of the time and money 6%.
                if (Random.Range(0, 10) > 8)
                {
                    
                        if (Random.Range(0, 10) < 4)
                        {
                            GameObject g = Instantiate(Resources.Load("Prefabs/ItemBlood", typeof(GameObject))) as GameObject;
                            g.transform.position = this.transform.position;
                            g.name = "ItemBlood";
                            g.transform.parent = GameObject.Find("War").transform;
                        }
                        else
                        {
                            GameObject g = Instantiate(Resources.Load("Prefabs/ItemMoney", typeof(GameObject))) as GameObject;
                            g.transform.position = this.transform.position;
                            g.name = "ItemMoney";
                            g.transform.parent = GameObject.Find("War").transform;
                        }
                    
                    
                }
               
                Destroy(this.transform.gameObject);
                Resources.UnloadUnusedAssets();
                // Each destroyed enemy lowers the round's count by one.
                CreateEnemy.EnemiesPerRound -= 1;
            }
        }
        //hurt
        else if (Hurt)
        {
            // A hurt runs only while the enemy is not dead. It plays "hit1", "hit2" or "hit3",
            // loaded from Resources.
            int i = Random.Range(1, 4);
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("hit" + i.ToString(), typeof(AudioClip)) as AudioClip);
            this.transform.GetComponent<Animation>().Play("Hurt");
            // A hurt is only set when Blood exceeds WeaponLevel, so this subtraction leaves Blood
            // above zero; for example 5 minus 2 gives 3.
            Blood -= LevelControl.WeaponLevel;
            Hurt = false;
        }


	}
    /// <summary>
    /// Any collider except "Ground" is recorded in GetHit, but only "Arrow_Fire" deals damage.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        

        if (collision.transform.name != "Ground")
        {
            GetHit = collision.transform.name;
           
            
        }

        if (collision.transform.name == "Arrow_Fire")
        {
            if (!Died)
            {
                Instantiate(Resources.Load("Prefabs/SparkBlood", typeof(GameObject)), collision.transform.position, Quaternion.identity);

                // Example: with Blood 3 and WeaponLevel 3 the hit kills; with Blood 4 it only
                // hurts.
                if (Blood <= LevelControl.WeaponLevel)
                {
                    Died = true;
                    Dying = true;
                }
                else if (!Hurting)
                {
                    Hurt = true;
                    Hurting = true;
                }
            }
        }
    }
    /// <summary>
    /// Sets MoneyMove.CreateMoney and MoneyControl.SendedMoney, then spawns a GUI text named
    /// "Money" under "Moneys" that shows "+ " and the amount in yellow.
    /// </summary>
    void CreateMoney(int Money)
    {
        MoneyMove.CreateMoney = true;
        MoneyControl.SendedMoney = Money;
        GameObject obj = Instantiate(Resources.Load("Prefabs/Money")) as GameObject;
        obj.name = "Money";
        obj.transform.parent = GameObject.Find("Moneys").transform;
        obj.transform.GetComponent<GUIText>().material.color = Color.yellow;
        obj.transform.GetComponent<GUIText>().text = "+ " + Money.ToString();

    }
}
