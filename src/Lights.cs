using UnityEngine;

[System.Serializable]
/*
This script is attached to an empty in the Main Game, it controls the sunlights light and for example,
if the game is paused, it turns the light off.
*/
public class Lights : MonoBehaviour
{
	public virtual void Update ()
	{
		GameObject gm = null;
		// Looked up every frame; with no object tagged GameManager, gm is null and the next line
		// throws.
		gm = GameObject.FindWithTag("GameManager");//finds the game manager object
		if(((GameManager)gm.GetComponent(typeof(GameManager))).pause)
		{//if (game is paused)
			// Game over and a won level both set pause, so the light goes dark in those cases too.
			light.intensity = 0;//turns off the light
		}
		else
		{//if(not paused)
			light.intensity = 0.4f;//turns the light on
		}//ends if
		
		
	}//end of Update
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//end of class
