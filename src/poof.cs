using UnityEngine;

[System.Serializable]
/*
This script is atteched to the poof, when the poof runs his animation, it must dissapear when the animation is ended.
This script basically does it. It verifies if the animation is done and then destroys the game object associated with this script.
*/
public class poof : MonoBehaviour
{
	public int uvAnimationTileX ;//Number of textures in the Xaxis
	public int uvAnimationTileY ;//Number of textures in the Y axis
	/// <summary>
	/// Stored as an int, so Time.time * framesPerSecond grows in steps of ten a second.
	/// </summary>
	public int framesPerSecond ;//frequency of frame by frame animation
	public bool finished ;//tells of the animation of the poof is done
	
	public	 poof ()
	{
		uvAnimationTileX = 10;//initial num of x
		uvAnimationTileY = 1;//initial num of y
		framesPerSecond = 10;//speed or frequency
	}//end of poof
	
	public virtual void Start ()
	{
		
	}//end of Start
	
	public virtual void Update ()
	{
		GameObject gm = null;
		gm = GameObject.FindWithTag("GameManager");//the gameManager
		// While paused, a poof neither animates nor gets destroyed.
		if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)
		{//verifies if the game is paused
			if (!finished)
			{//if the animation is not done perform the animation.
				int index ;//texture index
				// Taken from Time.time, so a poof usually starts partway through the 10-tile strip
				// rather than at tile 0.
				index = (int) (Time.time * framesPerSecond);//actual texture index
				// repeat when exhausting all frames
				index = index % (uvAnimationTileX * uvAnimationTileY);
				// Size of every tile
				Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
				// split into horizontal and vertical index
				 int uIndex = index % uvAnimationTileX;
				 int vIndex = index / uvAnimationTileX;
				// build offset
				// v coordinate is the bottom of the image in opengl so we need to invert.
				 Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
				renderer.material.SetTextureOffset ("_MainTex", offset);//put the texture offset inside the poof texture's array
				renderer.material.SetTextureScale ("_MainTex", size);//sets the size
				
				// Tile 9 is the last of the 10. The object is destroyed on the next unpaused
				// frame, so a poof lasts at most about one second.
				if (index == 9)
				{//if the final texture
					finished = true;//sate the poofs as done
				}//ends if
			}
			else
			{//if (animation finished)
				//destroys the object
				Destroy(gameObject);
			}//end if
		}//end if
		
	}//end of Update
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
