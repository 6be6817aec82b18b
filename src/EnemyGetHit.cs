using UnityEngine;

public class EnemyGetHit : MonoBehaviour {


    public bool Died, Dying;
    public bool Hurt, Hurting;
    float TimeToDestroy;
    float TimeTo;
    float TimeToTrue;

    public string GetHit;
    public int Blood;
    
    public static GameObject IsItMe;
    public AudioClip Hit1;
    public AudioClip Hit2;
    public AudioClip Hit3;
    public static bool DestroyAll;
    void Start () {
	
	}
	
	void Update () {

        if (DestroyAll)
        {
            for (int i = 0; i < GameObject.Find("Enemies").transform.GetChildCount(); i++)
            {

                GameObject aa = GameObject.Find("Enemies").transform.GetChild(i).gameObject;
                for (int j = 0; j < aa.transform.GetChildCount(); j++)
                {
                    if (aa.transform.GetChild(j).transform.GetComponent<EnemyGetHit>())
                    {
                        aa.transform.GetChild(j).transform.GetComponent<EnemyGetHit>().Died = true;
                        aa.transform.GetChild(j).transform.GetComponent<EnemyGetHit>().Dying = true;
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
                int ole = Random.Range(1, 4);
                switch (ole)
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
                int s = Random.Range(0, 10);
                if (s > 4)
                {
                    this.transform.GetComponent<Animation>().Play("DeadDrop");
                    TimeTo = 2.2f;
                }
                else
                {
                    this.transform.GetComponent<Animation>().Play("KnockBack");
                    TimeTo = 1.2f;
                }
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
                Dying = false;
            }
            TimeToDestroy += Time.deltaTime;
            if (TimeToDestroy > TimeTo)
            {
                float Item = Random.Range(0, 10);
                if (Item > 8)
                {
                    
                        float Items = Random.Range(0, 10);
                        if (Items < 4)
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
                CreateEnemy.EnemiesPerRound -= 1;
            }
        }
        //hurt
        else if (Hurt)
        {
            int i = Random.Range(1, 4);
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("hit" + i.ToString(), typeof(AudioClip)) as AudioClip);
            this.transform.GetComponent<Animation>().Play("Hurt");
            Blood -= LevelControl.WeaponLevel;
            Hurt = false;
        }


	}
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
    void CreateMoney(int Mone)
    {
        MoneyMove.CreateMoney = true;
        MoneyControl.SendedMoney = Mone;
        GameObject gomone = Instantiate(Resources.Load("Prefabs/Money")) as GameObject;
        gomone.name = "Money";
        gomone.transform.parent = GameObject.Find("Moneys").transform;
        gomone.transform.GetComponent<GUIText>().material.color = Color.yellow;
        gomone.transform.GetComponent<GUIText>().text = "+ " + Mone.ToString();

    }
}
