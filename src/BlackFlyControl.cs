/*
 * Moves a flying enemy in two phases until the boss dies. First it orbits Target for a random
 * time. Then it keeps picking one of six axis directions, each run for a random number of seconds
 * inside fixed local-position bounds. The static Speed, shared by every instance, and
 * LazerManFire.AreaFire are changed when it collides with named trigger objects. GetHit's Dead and
 * Pause flags freeze it, and BossBloodControl.BossDead switches it to the dead animation and
 * destroys it.
 */
using UnityEngine;

public class BlackFlyControl : MonoBehaviour {
	
	/// <summary>
	/// Scales the orbit rate. A negative value, set by the "SpeedUp" collision, reverses the orbit
	/// direction.
	/// </summary>
	public static float Speed = 1;
	public Transform Target;
	public float TimeMove;
	public float timer_move;
	
	private float TimeMoveUp;
	private float timer_move_Up;
	
	private float TimeMoveDown;
	private float timer_move_Down;
	
	private float TimeMoveLeft;
	private float timer_move_Left;
	
	private float TimeMoveRight;
	private float timer_move_Right;
	
	private float TimeMoveAhead;
	private float timer_move_Ahead;
	
	private float TimeMoveBack;
	private float timer_move_Back;
	
	/// <summary>
	/// Set from the integer Random.Range overload, whose upper bound is exclusive, so
	/// Random.Range(1,7) gives 1 to 6.
	/// </summary>
	public int RanMove;
	public int MoveWhere;
	
	private bool Choose;
	
	private string AnimationName;
	
	void Awake(){
		// Integer overload, so the orbit phase lasts a whole 12 to 17 seconds.
		TimeMove = Random.Range(12,18);
		AnimationName = "Fly";
	}
	
	void Update () {
		if(GetHit.Dead || GetHit.Pause) 
			return;
		if(BossBloodControl.BossDead){
			AnimationName = "Dead";
			// Destruction is delayed one second so the "Dead" animation played at the end of
			// Update can run.
			Destroy(transform.gameObject,1);
			Resources.UnloadUnusedAssets();
		}
		else{
		// timer_move is never reset, so once TimeMove is used up the orbit phase ends for good.
		if(timer_move <= TimeMove){
			timer_move += Time.deltaTime;
			// Rotates Speed*10 degrees per second about the world up axis through Target, for
			// example 10 degrees per second at Speed 1.
			transform.RotateAround(Target.position, Vector3.up, Speed*Time.deltaTime*10);
		}
		else{
			// Choose stays true from here on, so the first direction is drawn only once and later
			// ones come from ChooseMoveWhere.
			if(!Choose){
				Choose = true;
				MoveWhere = Random.Range(1,7);
			}
		}
		if(Choose){
			switch(MoveWhere){
				case 1:					
					// A zero duration marks "no run in progress", so a new 3 to 7 second duration
					// is drawn.
					if(TimeMoveUp == 0)
						TimeMoveUp = TimeMoveRandom();
					
					// Reaching the y bound of 316 switches direction without clearing this timer,
					// so a later pick of "up" resumes with the time left.
					if(timer_move_Up < TimeMoveUp){
						timer_move_Up += Time.deltaTime;
						if( transform.localPosition.y < 316){
							transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Time.deltaTime*5, transform.localPosition.z);
						}
						else ChooseMoveWhere(1);
					}
					else{
						// Both the duration and the elapsed time are cleared so the next "up" run
						// draws a fresh duration.
						TimeMoveUp = timer_move_Up = 0;
						ChooseMoveWhere(1);
					}
				break;
				
				case 2:
					if(TimeMoveDown == 0)
						TimeMoveDown = TimeMoveRandom();
					if(timer_move_Down < TimeMoveDown){
						timer_move_Down += Time.deltaTime;
						if( transform.localPosition.y > 240){
							transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - Time.deltaTime*5, transform.localPosition.z);
						}
						else ChooseMoveWhere(2);
					}
					else{
						TimeMoveDown = timer_move_Down = 0;
						ChooseMoveWhere(2);
					}
				break;
				
				case 3:
					if(TimeMoveLeft == 0)
						TimeMoveLeft = TimeMoveRandom();
					if(timer_move_Left < TimeMoveLeft){
						timer_move_Left += Time.deltaTime;
						// The z runs move at 20 units per second, four times the rate of the x and
						// y runs, between z bounds of 300 and 500.
						if( transform.localPosition.z < 500){
							transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + Time.deltaTime*20);
						}
						else ChooseMoveWhere(3);
					}
					else{
						TimeMoveLeft = timer_move_Left = 0;
						ChooseMoveWhere(3);
					}
				break;
				
				case 4:
					if(TimeMoveRight == 0)
						TimeMoveRight = TimeMoveRandom();
					if(timer_move_Right < TimeMoveRight){
						timer_move_Right += Time.deltaTime;
						if( transform.localPosition.z > 300){
							transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - Time.deltaTime*20);
						}
						else ChooseMoveWhere(4);
					}
					else{
						TimeMoveRight = timer_move_Right = 0;
						ChooseMoveWhere(4);
					}
				break;
				
				case 5:
					if(TimeMoveAhead == 0)
						TimeMoveAhead = TimeMoveRandom();
					if(timer_move_Ahead < TimeMoveAhead){
						timer_move_Ahead += Time.deltaTime;
						// The x runs stay between 660 and 910 at 5 units per second.
						if(transform.localPosition.x < 910){
							transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime*5, transform.localPosition.y, transform.localPosition.z);
						}
						else ChooseMoveWhere(5);
					}
					else{
						TimeMoveAhead = timer_move_Ahead = 0;
						ChooseMoveWhere(5);
					}
				break;
				
				case 6:
					if(TimeMoveBack == 0)
						TimeMoveBack = TimeMoveRandom();
					if(timer_move_Back < TimeMoveBack){
						timer_move_Back += Time.deltaTime;
						if(transform.localPosition.x > 660){
							transform.localPosition = new Vector3(transform.localPosition.x - Time.deltaTime*5, transform.localPosition.y, transform.localPosition.z);
						}
						else ChooseMoveWhere(6);
					}
					else{
						TimeMoveBack = timer_move_Back = 0;
						ChooseMoveWhere(6);
					}
				break;
				}
		}
		}
		transform.animation.Play(AnimationName);
	}
	
	/// <summary>
	/// Redraws once when the result matches the direction just finished, so a repeat is still
	/// possible: 1 in 6 times 1 in 6, or 1 in 36.
	/// </summary>
	private void ChooseMoveWhere(int FailNum){
		MoveWhere = Random.Range(1,7);
		if(MoveWhere == FailNum)
			MoveWhere = Random.Range(1,7);
	}
	
	private int TimeMoveRandom(){
		// The integer overload returns 3 to 7 seconds, never 0, so the zero check in Update only
		// holds between runs.
		return Random.Range(3,8);
	}
	
	void OnCollisionEnter(Collision collision){
		switch(collision.transform.name){
		case "SpeedDown":
			// Static, so every instance slows at once.
			BlackFlyControl.Speed = 0.5f;
			break;
		
		case "SpeedUp":
			BlackFlyControl.Speed = -0.5f;
			break;
			
		case "CanFireLeft":
			LazerManFire.AreaFire = true;
			break;
			
		case "NoFireRight":
			LazerManFire.AreaFire = false;
			break;
		}	
	}
}
