using UnityEngine;

[System.Serializable]
/*
This script is atteched to an empty emptyObject, this script renders and counts the time each time the game is played.
This emptyObject is created because the game includes pause and resume capabilities, so the paused time is left out of the clock.
*/
public class tiempo : MonoBehaviour
{
	public int startTime ;//variable to mark the start of the time of the game
	public int prevSec = 0;//prev second of the game
	public int minutes = 0;//minutes so far
	public GameObject go ;//the GameManger
	public GUISkin gSkin ;//the skin to be rendered
	public int seconds = 0;//seconds so far
	
	
	public virtual void Start ()
	{//gets the startTime
		// Truncated to whole seconds, so the clock can read up to one second short.
		startTime = (int)(Time.time);//stores the time at the stat of the game.
		go = GameObject.FindWithTag("GameManager");//gets the GameManager
	}//end of Start
	
	public virtual void Update ()
	{
			
	}//end of Update
	
	public virtual void OnGUI ()
	{
        if (gSkin)//if a skin was attached to this emptyGameObject
		{//sets the skin as the scripts in the GUI, so the buttons can be rendered
			GUI.skin = gSkin;//sets the sking to the GUI
		}//edns if
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}//ends if
		
		string myString = string.Empty;//string to concadeanate sec and min
		
		int interval ;//containts the seconds
		// While paused, minutes and seconds keep their last values, so the clock freezes.
		if (!((GameManager)go.GetComponent(typeof(GameManager))).pause)
		{
			// For example, Time.time 130.7, startTime 5 and 20 seconds paused give 105, shown as
			// 01:45.
			interval = (int)(Time.time - startTime - ((GameManager)go.GetComponent(typeof(GameManager))).totalpausedtime);//seconds
		
			seconds = interval % 60;//segments to put into clock time
			minutes = interval/60;//clock in minutes
			if (seconds == 60){
				seconds = 0;
			}
		}//endif
		
		// Each field pads to two digits. Minutes beyond 99 show three digits.
		myString = string.Format("{0:00}:{1:00}", minutes, seconds);//makes the string 00:00
		// Fixed pixel offsets from the screen centre: 597 left and 158 above.
		GUI.Label(new Rect(Screen.width/2 - 597,Screen.height/2 - 158,240,75), myString);// renders the time in a label.
		
	}//end of OnGUI
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//ends script
