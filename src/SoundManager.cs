using UnityEngine;

[System.Serializable]
/*
This script is attached to an empty in the Main Game, this empty allows the 
sound manager to be avialble throughout this scene.
*/
public class SoundManager : MonoBehaviour
{
	
	//sound clips available to this scene.
	public AudioClip fireFX;
	public AudioClip poofFX;
	public AudioClip bellFX;
	public AudioClip sirenFX;
	
	public float currentVolume;
	
	/// <summary>
	/// The first SoundManager to wake keeps this; later ones destroy their own object in Awake.
	/// </summary>
	static SoundManager instance;

	public virtual void Start ()
	{
		// A missing SoundVolume key and a stored 0 both read as 0, so either case falls back to
		// full volume 1.
		if (PlayerPrefs.GetFloat("SoundVolume") != 0)
		{//sets the volume accordingly
			currentVolume = PlayerPrefs.GetFloat("SoundVolume");
		}
		else
		{
			currentVolume = 1;
		}
		audio.volume = currentVolume;
	}

	public	static	SoundManager GetInstance ()
	{//getter of instance
		return instance;//returns instance
	}//end of getinstance
	
	public virtual void Awake()
	{//this is where the sound manager is created in this scene (in case for some reason another sound manager exits in the scene)
		if (instance != null && instance != this)
		{//if (there is another instance in the game) destroy it
			Destroy(gameObject);//destroys the gameObject instance of this MonoBehavior
		}
		else
		{//the script is created in the scene
			instance = this;//sets the instance to itself
			DontDestroyOnLoad(gameObject);//lock this object from being destroyed
		}//ends if
	}//end of Awake
	
	public virtual void playFire ()
	{//starts fire sound
		// Volume is set only in Start, so a SoundVolume change made afterwards does not reach
		// these clips.
		audio.clip = fireFX;//sets the clip to the fireFX clip
		audio.Play();//starts it playng
	}//end of playFire
	
	public virtual void playPoof ()
	{//starts poof sound
		// All four clips share one AudioSource, so starting any clip cuts off the one playing.
		audio.clip = poofFX;//sets the clip to the poofFX clip
		audio.Play();//starts it playng
	}//end of playPoof
	
	public virtual void playBell ()
	{//starts bell sound
		audio.clip = bellFX;//sets the clip to the bellFX clip
		audio.Play();//starts it playng
	}//end of playBell
		
	public virtual void playSiren ()
	{//starts siren sound
		audio.clip = sirenFX;//sets the clip to the sirenFX clip
		audio.Play();//starts it playng
	}//end of playSiren
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
