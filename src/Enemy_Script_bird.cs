using UnityEngine;

public class Enemy_Script_bird : MonoBehaviour {
	public float speed;
	public float jumptime;
	public float addpower;
	private float timestream;
	private bool  alive;
	// Use this for initialization
	void Start () {
		timestream=0;
		alive=true;
	}
	
	// Update is called once per frame
	void Update () {
		// when game state is ready , it can move & jump
		if(Game.game_state==0){
			transform.Translate(speed,0,0);
			timestream+=Time.deltaTime;
			// Jump timer counts only while the game is running, so pausing or game over also stops
			// hops.
			if(jumptime<=timestream){
				rigidbody.AddForce(0,addpower,0);
				timestream=0;
			}
		}
	}
	/// <summary>
	/// alive makes scoring happen once; later hits during the 0.5 s before destruction add
	/// nothing.
	/// </summary>
	void hitted(){
		if(alive){
			Game.score++;
			Destroy(gameObject, 0.5f);
		}
		alive=false;


	}
	void OnTriggerEnter(Collider other){

		// Only a live enemy reaching the diebox ends the game; a hit one falling in does not.
		if(other.tag=="diebox" && alive==true ){

		    Game.game_state=9;
		}

	}
	
}
