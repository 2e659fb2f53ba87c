using UnityEngine;

[System.Serializable]
/*
This script is attached to an emptyObject of the firefighterScene. At runtime, it creates fire on the scene at a controlled
rate. If the game is paused, the game stops, if the fire is put out, it finished the levles play, music etc.
*/
public class play : MonoBehaviour
{
	public GameObject go ;//the game Manager
	public GameObject fire ;//the fire prefab
	
	public virtual void Start ()
	{//gets the GaemManaer, sets that the game is not over, sets the 
		//game timer to 0, and play the 1 music of the game.
		go = GameObject.FindWithTag("GameManager");//gets the GameManager
		((GameManager)go.GetComponent(typeof(GameManager))).gameover = false;// sets the goma over 
		((GameManager)go.GetComponent(typeof(GameManager))).timer2 = 0;//sets the timer to 0, so the Firespawning counts the timer and knows in which state it is. i.e is in the intense part of the game so it is way more probable for the fire to spawn
		GameObject gm2 = null;
		gm2 = GameObject.FindWithTag("MusicManager");//gets the MusicManager
		((MusicManager)gm2.GetComponent(typeof(MusicManager))).playGameMusic();//the music of the game is played.
	}//end of start
	
	public virtual void Update ()
	{
		if (!((GameManager)go.GetComponent(typeof(GameManager))).pause)
		{//whether the game is paused or not
			((GameManager)go.GetComponent(typeof(GameManager))).timer2 = ((GameManager)go.GetComponent(typeof(GameManager))).timer2 + 1;//counts the frames
			GameObject[] fires ;//array of fire objects
			fires = GameObject.FindGameObjectsWithTag("Fire");//all of the fires are saved in fires
			// Counted before any spawn this frame, so a fire spawned now is only counted on the
			// next frame.
			int size = fires.Length;//the size of the number of fires.
			// Fires spawn only while timer2 is below 2500. After that, the first unpaused frame
			// with no fire left wins the level, and finished stops this from running again.
			if (((GameManager)go.GetComponent(typeof(GameManager))).timer2 < 2500)
			{
				// spawningrate must be positive, because a modulus by 0 throws.
				if (((GameManager)go.GetComponent(typeof(GameManager))).timer2%((GameManager)go.GetComponent(typeof(GameManager))).spawningrate == 0)
				{//if is not in the instense game state, the game is, so the fire does not spawn a lot in this case
					spawnFire();//spawns another fire
				}
			}else if (size == 0 && ((GameManager)go.GetComponent(typeof(GameManager))).timer2 >= 101 && !((GameManager)go.GetComponent(typeof(GameManager))).finished){
				//fires reach 0, the game goes or timer between 0 and 101 to prevent a false star. 
				//the finished attribute is to make sure it is only done once in that level
			//The victory stuff
				((GameManager)go.GetComponent(typeof(GameManager))).finished = true;//the game is won
				((GameManager)go.GetComponent(typeof(GameManager))).pause = true;//so the level is stop
				((GameManager)go.GetComponent(typeof(GameManager))).pausedtime = (int)Time.time;//so the pause time can be computed
			}
			
		  	//SOUNDS 
			
			 if(size > 0){
				GameObject gm = null;
				// The FireSM object must carry its own FireSM tag for this lookup.
				gm = GameObject.FindWithTag("FireSM");//finds the soundManager object
				// The fire clip loops while any fire exists. Once none are left, the current pass
				// finishes and stops.
				gm.audio.loop = true;//if there is fire, it keeps playing this sound
			}
			else{
				GameObject gm = null;
				gm = GameObject.FindWithTag("FireSM");
				gm.audio.loop = false;//no mre fires, so no longer playing the sound.
			}
		}//ends if not paused
	}//end of update
	
	public virtual void spawnFire ()
	{//spawns an fire using the following formulas to denote the middle area the game that should never have fire on it.
		// x is drawn from -10.6 to 10.6 and y from -9.8 to 9.7.
		float rnd1 = Random.Range(-10.6f, 10.6f);
		float rnd2 = Random.Range(-9.8f, 9.7f);
		// A point inside the 12 by 12 centre square gets a new y of at least 6, so such fires
		// always land above the centre, up to y 10.6.
		if (rnd1 < 6 && rnd1 > -6 && rnd2 < 6 && rnd2 > -6)
		{//if random1 and the random2 are in the middle area
			//one of them is fixed to be on the outside.
			rnd2 = Random.Range(6, 10.6f);//value positive that fixes the y axis
		}
		if (rnd2 < 6 && rnd2 > -6 && rnd1 < 6 && rnd1 > -6)
		{
			rnd1 = Random.Range(6, 10.6f);//value posiive that fixes the x axis
		}
		Instantiate(this.fire, new Vector2(rnd1, rnd2), Quaternion.identity);//instantiates the fire and puts it on the scene.
	}//end of spawnFire
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
