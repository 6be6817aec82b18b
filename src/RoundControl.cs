/*
 * Shows the current round as red GUI text that slides in from the left, pauses for three seconds,
 * then slides off and destroys itself. Once the last round is reached, or always on level 3, the
 * text spells out "Finish Stage" letter by letter instead. After three seconds it then either
 * builds the score board or, on level 3, swaps the war scene back for the menu. The round count
 * and maximum are static and shared with LevelControl; each frame returns early while GetHit
 * reports death or pause.
 */
using UnityEngine;

public class RoundControl : MonoBehaviour {
    public float speed;
    /// <summary>
    /// Screen x position at which the text stops; Start sets it from the screen width.
    /// </summary>
    int _stopX = 1020;
    private bool Stop;
    float TimeToPlay;
    float TimeToShow;
	static public int Round;
    public static int Maxround2 = 30;
    bool MainsHidden;
	void Start () {
        // Widths of 1280 or more stop at 1280, widths from 1024 to 1279 stop at 1020, and narrower
        // screens stop at 835 with the smaller 80 font.
        if (Screen.width >= 1280)
        {
            _stopX = 1280;
            gameObject.guiText.font = Resources.Load("Fonts/100", typeof(Font)) as Font;
        }
        else if (Screen.width < 1280 && Screen.width >= 1024)
        {
            _stopX = 1020;
            gameObject.guiText.font = Resources.Load("Fonts/100", typeof(Font)) as Font;
        }
        else if (Screen.width < 1024)
        {
            _stopX = 835;
            gameObject.guiText.font = Resources.Load("Fonts/80", typeof(Font)) as Font;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Maxround2 != LevelControl.MaxRound)
        {
            Maxround2 = LevelControl.MaxRound;
        }
        if (GetHit.Dead || GetHit.Pause)
            return;
        // On level 3 the round is forced to the maximum, so the finish sequence runs from the
        // first frame.
        if (LevelControl.Level == 3)
        {
            Round = LevelControl.MaxRound;
            ShowFinish();
            
        }
        else
        {
        if (Round < LevelControl.MaxRound)
        {
            transform.guiText.text = "Round " + Round;
        }
        else
        {
            ShowFinish();
        }
        }


        transform.guiText.material.color = Color.red;
        Vector2 offset = transform.guiText.pixelOffset;


        if (offset.x < 1500)
        {
            // Once past the stop point the text holds while TimeToPlay collects three seconds;
            // TimeToPlay is never reset, so after that the text moves on without stopping again.
            if (offset.x > _stopX)
            {
                Stop = true;
                TimeToPlay += Time.deltaTime;
                if (TimeToPlay > 3)
                {
                    Stop = false;
                }
                
            }
            if (!Stop)
            {
                // On the last round the text is pinned at the stop point instead of moving; it
                // never exceeds the stop point, so it never reaches 1500 and is not destroyed
                // here.
                if (Round != LevelControl.MaxRound)
                {
                    transform.guiText.pixelOffset = new Vector2(transform.guiText.pixelOffset.x + speed * Time.deltaTime, 0);
                }
                else
                {
                    transform.guiText.pixelOffset = new Vector2(_stopX, 0);
                }
            }
        }
        else
        {
            Destroy(transform.gameObject);
            Resources.UnloadUnusedAssets();
        }
	}

    /// <summary>
    /// Reveals roughly one more letter of "Finish Stage" for each tenth of a second in TimeToShow,
    /// for example "Finish" at 0.65 seconds, with the full text from 1.2 seconds. Up to 0.1 seconds
    /// the text is left as it was. After 3 seconds it calls CreateScores or BackMenu, and it keeps
    /// calling them every frame from then on.
    /// </summary>
    void ShowFinish()
    {
        TimeToShow += Time.deltaTime;

        if (TimeToShow < 3.0f)
        {
            if (TimeToShow > 1.2f)
            {
                transform.guiText.text = "Finish Stage";
            }
            else
            {
                if (TimeToShow > 1.1f)
                {
                    transform.guiText.text = "Finish Stag";
                }
                else
                {
                    // Between 0.9 and 1.1 seconds both branches show the same text, so the label
                    // stays on "Finish Sta" for about 0.2 seconds.
                    if (TimeToShow > 1f)
                    {
                        transform.guiText.text = "Finish Sta";
                    }else{
                        if (TimeToShow > 0.9f)
                        {
                            transform.guiText.text = "Finish Sta";
                        }
                        else
                        {
                            if (TimeToShow > 0.8f)
                            {
                                transform.guiText.text = "Finish St";
                            }
                            else
                            {
                                if (TimeToShow > 0.7f)
                                {
                                    transform.guiText.text = "Finish S";
                                }
                                else
                                {
                                    if (TimeToShow > 0.6f)
                                    {
                                        transform.guiText.text = "Finish";
                                    }else{
                                        if (TimeToShow > 0.5f)
                                        {
                                            transform.guiText.text = "Finis";
                                        }
                                        else
                                        {
                                            if (TimeToShow > 0.4f)
                                            {
                                                transform.guiText.text = "Fini";
                                            }
                                            else
                                            {
                                                if (TimeToShow > 0.3f)
                                                {
                                                    transform.guiText.text = "Fin";
                                                }
                                                else
                                                {
                                                    if (TimeToShow > 0.2f)
                                                    {
                                                        transform.guiText.text = "Fi";
                                                    }
                                                    else
                                                    {
                                                        if (TimeToShow > 0.1f)
                                                        {
                                                            transform.guiText.text = "F";
                                                        }

                                                    }
                                                   
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        else
        {
            if (LevelControl.Level != 3)
            {
                CreateScores();
            }
            else
            {
                BackMenu();
            }

        }
    }

    void BackMenu()
    {
        // Runs every frame once the finish delay has passed, so each step is guarded by a name
        // lookup that stops a second war removal or a second menu.
        if (GameObject.Find("War"))
        {
            GameObject.Destroy(GameObject.Find("War").gameObject);
            Resources.UnloadUnusedAssets();
        }

        if (!GameObject.Find("Menu"))
        {
            GameObject NewMenu = Instantiate(Resources.Load("Prefabs/Menus/Menu", typeof(GameObject))) as GameObject;
            NewMenu.name = "Menu";
            // Clearing b_Mission lets MenuControl start a new mission from the restored menu.
            MenuControl.b_Mission = false;
        }
    }
	
	void CreateScores()
	{
		// CreateScores runs every frame after the finish delay; the text is cleared each time, and
		// the lookups below keep the score board from being built more than once.
		transform.guiText.text = null;
		
        if (!MainsHidden)
        {
            // MainsHidden makes the search for "Mains" happen only once, even if no such object
            // was found.
            if (GameObject.Find("Mains"))
            {
                GameObject.Find("Mains").transform.gameObject.SetActiveRecursively(false);
            }
            MainsHidden = true;
        }
        if (!GameObject.Find("ScoreBoard"))
        {
		GameObject ScoreBoard = Instantiate(Resources.Load("Prefabs/War/Score", typeof(GameObject))) as GameObject;
		// The board is attached under the "Scores" object with zero local position and rotation
		// and unit scale, so it takes that parent's placement.
		ScoreBoard.transform.parent = GameObject.Find("Scores").transform;
		ScoreBoard.name = "ScoreBoard";
       
	    ScoreBoard.transform.localPosition = Vector3.zero;
        ScoreBoard.transform.localEulerAngles = Vector3.zero;
        ScoreBoard.transform.localScale = Vector3.one;
        
		// The enemy round counter is reset only when a board is built, so it happens once per
		// finish.
		CreateEnemy.Round = 0;
        }
	}
}
