using UnityEngine;

[System.Serializable]
/*
This script is atteched to an emptyGameObject of the FirefighterScene. The forces of the particle emitter are calculated depending
on the position of the mouse. In addition, if the game is paused, no input happens.
*/
public class manguera : MonoBehaviour
{
	
	public virtual void Start ()
	{//nothing happens here
		
	}//end of Start
	
	public virtual void Update ()
	{			//Verify if the game is paused.
		GameObject gm = null;
		gm = GameObject.FindWithTag("GameManager");//the game manger to look if it is paused or not
		if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)
		{//when is not paused
			// Down and Up report only the frame of the change, so emit keeps its last value while
			// the button is held.
			if(Input.GetMouseButtonDown(0)){//if (the left button of the mouse is being pressed)
		        particleEmitter.emit=true;//emit particles
		        
    		}//end of if
    		
    		if(Input.GetMouseButtonUp(0)){//if (the left button of the mouse is released)
		        particleEmitter.emit=false;//stop emitting particles
		        
    		}//end of if
		
			Vector3 screenSpace = new Vector3 (Screen.width / 2, Screen.height / 2, 0);//vector denoting the center of the screen
			// The extra 100 moves the aiming origin 100 pixels right of the screen centre.
			float dx = Input.mousePosition.x - screenSpace.x - 100;//difference of position between the mouse position dynamically and the skin static in the center of the screen
			float dy = Input.mousePosition.y - screenSpace.y;
			print ("Mouse = " + Input.mousePosition + " SO = " + screenSpace + "NEW = (" + dx + ", " + dy + ")");
	    
			// Pixels are scaled down by 20. A mouse 200 pixels above the centre gives a y velocity
			// of 10.
			float newWX = dx/20;//adds velocity per frame
			Vector3 velocity = particleEmitter.worldVelocity;
			velocity.x = newWX;
			particleEmitter.worldVelocity = velocity;
			float newWY = dy/20;
			velocity = particleEmitter.worldVelocity;
			velocity.y = newWY;
			particleEmitter.worldVelocity = velocity;
		}//endif
		else
		{
			// A button released during pause is never seen by the Up check, so emission is
			// switched off on every paused frame.
			particleEmitter.emit=false;
		}
		    
	}//end of Update
	
	public virtual void OnParticleCollision ()
	{//nothing happens here
		

	}//end of OnParticleCollision
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
