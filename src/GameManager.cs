using UnityEngine;

[System.Serializable]
/*
This script is attached to an empty in the Main Game, this empty allows the 
game manager to be avialble throughout this scene. Also, it allows the game
to keep track of the time, changes of the game state and score.
*/
public class GameManager : MonoBehaviour
{
	
	public bool pause;//it tells wether the game is paused pr not
	public int timer;//general timer
	public int timer2;//timer used in the game when intense spawning
	public bool credits;//it tells wether the credits are running
	public bool restart;//it tells wether the game is being restarted
	public bool gameover;//it tells wether the game is over
	public int score;//the score in the current game
	public int spawningrate;//how fast fires are created during intense stage
	public bool finished;//it tells wether the game is finished (if the fires are put out at intense stage)
	public bool opciones;//it tells wether the game is at the option menu
	public int totalpausedtime;//time the game has been paused
	/// <summary>
	/// play stores whole seconds of Time.time here when the level is won.
	/// </summary>
	public int pausedtime;//time the game has been paused (last seconds)
	
	/// <summary>
	/// The first GameManager to wake keeps this; later ones destroy their own object in Awake.
	/// </summary>
	static GameManager instance;//an instance of this script

	/// <summary>
	/// Runs before Awake when the component is created; values serialized in the inspector replace
	/// this default.
	/// </summary>
	public  GameManager ()
	{
		// Used as a modulus on timer2 in play, so it must stay above zero. At 100, fires spawn on
		// frames 100, 200 … 2400, which is 24 fires before the calm phase ends.
		spawningrate = 100;//sets the spawingrate to a nice value (so the fires look good enough in the first minute 
	}//GameManager
	
	public	static	GameManager GetInstance ()
	{//getter of instance
		return instance;//returns instance
	}//end of getinstance
	
	public virtual void Awake()
	{//this is where the game manager is created in this scene (in case for some reason another game manager exits in the scene)
		if (instance != null && instance != this)
		{//if (there is another instance in the game) destroy it
			Destroy(gameObject);//destroys the gameObject instance of this MonoBehavior
		}
		else
		{//the script is created in the scene
			instance = this;//sets the instance to itself
			DontDestroyOnLoad(gameObject);//lock this object from being destroyed
			// Only the surviving instance seeds Progress, and HasKey keeps an existing saved value
			// from being reset to 1.
			if (!PlayerPrefs.HasKey("Progress"))
			{//if (the key Progress still has not been created)
				PlayerPrefs.SetInt("Progress", 1);//creates it to the default value
			}//ends if
		}//ends if
	}//end of Awake
	
	public virtual void Start ()
	{//sets some default values
		gameover = false;//the game starts as not over
	}//end of Start
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
