using UnityEngine;

[System.Serializable]
/*
This script is attached to an empty in the Main Game, this empty allows the 
music manager to be avialble throughout this scene.
*/
public class MusicManager : MonoBehaviour
{
	
	//Array of audio clip available to this scene.
	public AudioClip[] Music;
	
	public float currentVolume;
	
	/// <summary>
	/// The first MusicManager to wake keeps this; later ones destroy their own object in Awake.
	/// </summary>
	static MusicManager instance;

	public virtual void Start ()
	{
		// HasKey is checked here instead of testing for 0, so a saved MusicVolume of 0 is kept and
		// mutes the music.
		if (PlayerPrefs.HasKey("MusicVolume"))
		{//sets the volume accordingly
			currentVolume = PlayerPrefs.GetFloat("MusicVolume");
		}
		else
		{
			currentVolume = 1;
		}
		audio.volume = currentVolume;
	}
	
	public	static	MusicManager GetInstance ()
	{//getter of instance
		return instance;//returns instance
	}//end of getinstance
	
	public virtual void Awake()
	{//this is where the music manager is created in this scene (in case for some reason another music manager exits in the scene)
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
	
	public virtual void playTitleMusic ()
	{//starts title music
		// Music must hold at least two clips: index 0 is the title track and index 1 the game
		// track.
		audio.clip = Music[0];//sets the clip to the Title
		audio.Play();//starts it playng
	}//end of playTitleMusic
	
	public virtual void playGameMusic ()
	{//playst the game music
		audio.clip = Music[1];//sets the clip to the music of the game
		audio.Play();//starts it playng
	}//end of playGameMusic
		
	public virtual void pitch7 ()
	{//sets the pitch that this music should be playing
		// Pitch on an AudioSource also changes playback speed, so 1.1, 1.2 and 1.3 play 10, 20 and
		// 30 percent faster.
		audio.pitch = 1.1f;//pitch 7
	}//end of pitch7
	
	public virtual void pitch8 ()
	{
		audio.pitch = 1.2f;//pitch 8
	}//end of pitch8
	
	public virtual void pitch9 ()
	{
		audio.pitch = 1.3f;//pitch 9
	}//end of pitch9
	
	public virtual void pitchNormal ()
	{
		audio.pitch = 1;//pitch just normal
	}//end of pitchNormal
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
