using UnityEngine;

[System.Serializable]
/*
this script is attched to an emptyObject in the SplasScene, this scripts allows the skin of the buttons in game be rendered idependely.
IMPORTANT: to work in this game the gameObject requires an attached camera, setted to depth 1.
*/
public class splash : MonoBehaviour
{
	
	
	public GUISkin gSkin ;//actual Skin

	public virtual void OnGUI ()
	{
        // OnGUI can run several times a frame, so a missing skin logs repeatedly.
        if (gSkin)//if a skin was attached to this emptyGameObject
		{//sets the skin as the scripts in the GUI, so the buttons can be rendered
			GUI.skin = gSkin;//sets the sking to the GUI
		}//edns if
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}//ends if
		// The button is placed from screen size: x at 0.83 of the width and y at 0.85 of the
		// height from the top. It is 15 by 10 percent of the width.
		if (GUI.Button(new Rect(Screen.width/2+Screen.width*0.33f, Screen.height/2+Screen.height/2*0.7f, Screen.width*0.15f, Screen.width*0.1f), string.Empty))
		{//when the button emptined is pressed
			Application.LoadLevel("Title");//loads initial title stuff.
		}//end
	}//end of onGUI
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
