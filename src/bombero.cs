using UnityEngine;

[System.Serializable]
/*
This script is attached to an emptyGameObject in the FirefighterScene, 
This script gets the mouse position at runtime, then with the help of some mathematical calculations chooses the texture of the fireman.
The texture is chosen from the angle of the mouse around the center of the screen.
*/
public class bombero : MonoBehaviour
{
	public int uvAnimationTileX ;//The number of textures of the fireman in the X 
	public int uvAnimationTileY ;//The number of textures of the fireman in the Y 
	public float framesPerSecond ;//the speed or frequency of frames
	public int index ;//index of the current texture of the fireman
	
	public	 bombero ()
	{
		// A 6 by 2 sheet gives 12 facing frames, indices 0 to 11.
		uvAnimationTileX = 6;//number of textures in the X
		uvAnimationTileY = 2;//multiple by the above variable gives the total numbers of animations of this particular object
		framesPerSecond = 10.0f;//frequency of the frames
		index = 5;//first texture shown when the game begins
	}//end of bombero
	
	public virtual void Update ()
	{
		// Calculate index
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);//contains the sizes of the animation
		// For example, index 7 gives uIndex 1 and vIndex 1. The tile size is (1/6, 1/2), so the
		// offset is (0.167, 0), the second tile of the bottom row.
		int uIndex = index % uvAnimationTileX;//the number of textures in the line x
		int vIndex = index / uvAnimationTileX;//the number of textures in the line y
        
		// split into horizontal and vertical index
        
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);//offset of the array.
		renderer.material.SetTextureOffset ("_MainTex", offset);//put the offset in the material array.
		renderer.material.SetTextureScale ("_MainTex", size);//sets the scale
		
		
		// Finally set the current index from the angle of the mouse position
		Vector2 screencenter = new Vector2 (Screen.width / 2, Screen.height / 2);//vector that contains the center of the screen
		Vector3 position = Input.mousePosition - (Vector3)screencenter;//gets the position of the mouse selecteding from teh center of the sreen
		// Atan2 takes x before y, so theta is measured from straight up and grows clockwise. Up is
		// 0, right is 90, left is -90 and down is near ±180.
		float theta = Mathf.Atan2 (position.x, position.y) * Mathf.Rad2Deg;//obtains the angle at which the mouse is from the center of the screen.
		// Neighbouring bands share their edges and every test runs. A value on a boundary, such as
		// 15, keeps the index of the later matching test.
		if ( theta >= -15  && theta <= 15)
		{//if the mouse is in this quadrant
			index = 0;// then set the fireman to face towards this quadrant
		}
		if (theta >= 15  && theta <= 45)
		{
			index = 11;
		}
		if (theta >= 45  && theta <= 75)
		{
			index = 10;
		}
		if (theta >= 75  && theta <= 105)
		{
			index = 9;
		}
		if (theta >= 105  && theta <= 135)
		{
			index = 8;
		}
		if (theta >= 135  && theta <= 165)
		{
			index = 7;
		}
		if ((theta >= 165  && theta <= 195) || theta <= -165)
		{
			index = 6;
		}
		if (theta >= -45  && theta <= -15)
		{
			index = 1;
		}
		if (theta >= -75  && theta <= -45)
		{
			index = 2;
		}
		if (theta >= -105  && theta <= -75)
		{
			index = 3;
		}
		if (theta >= -135  && theta <= -105)
		{
			index = 4;
		}
		if (theta >= -165  && theta <= -135)
		{
			index = 5;
		}
	}//end of Update
	
	/// <summary>
	/// Any collider entering the fireman's trigger ends the game. pause is set along with gameover,
	/// so every script that checks pause stops too.
	/// </summary>
	public virtual void OnTriggerEnter ()
	{//when something enters in this trigger, and the trigger is the fireman
		GameObject gm = null;
		gm = GameObject.FindWithTag("GameManager");//gets the GaameManager
		((GameManager)gm.GetComponent(typeof(GameManager))).gameover = true;
		((GameManager)gm.GetComponent(typeof(GameManager))).pause = true;//pauses the game
		gm = GameObject.FindWithTag("SoundManager");//gets the SoundManager
		((SoundManager)gm.GetComponent(typeof(SoundManager))).playSiren();//plays the siren sound
	}//end of OnTriggerEnter
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//end of class
