using UnityEngine;

[System.Serializable]
/*
This script is attached to an the instance of a fire that is spawned. It controls important things of this instance
such as: animation, growing, duplicate or dissapear conditions.
*/
public class fire : MonoBehaviour
{
	public int uvAnimationTileX ;//The number of textures of the fire in the X 
	public int uvAnimationTileY ;//The number of textures of the fire in the Y 
	public float framesPerSecond ;//the speed or frequency of frames
	public int Size ;//the size of the fire
	public int timer ;//A timer that controls when does the fire growths and if it has to duplicate it self.
	public bool duplicate ;//it tells wether if this instance should duplicate or not
	public GameObject fire1 ;//The actual prefab of the fire
	public GameObject Poof ;//the asset that creates when the fire dissapears
	public float theX ;//the x axis where this fire was just spawned
	public float theY ;//the y aixs where this fire was just spawned
	
	/// <summary>
	/// Start resets these again, so each spawned fire begins at Size 2, timer 0 and duplicate true.
	/// </summary>
	public	 fire ()
	{
		uvAnimationTileX = 9;//The number of textures of the fire in the X 
		uvAnimationTileY = 1;//The number of textures of the fire in the Y 
		framesPerSecond = 10.0f;//the speed or frequency of frames
		Size = 2;//The inital size and in each of the updates the increment to Size
		duplicate = true;//because you can only duplicate once, in the begining it is set to true, then to false right after duplication.
	}//end of fire
	
	public virtual void Start ()
	{//when the fire is spawned all these modifications are made.
		Size = 2;//reset to 2.
		timer = 0;//resets the timer so that the fire does not grow to fast
		duplicate = true;//back to true so this instance can be duplicated
		Vector3 scale = transform.localScale;
		// Starting scale is 25 by 50. A fire is put out once x drops below 24, so a single hit of
		// Size 2 on a new fire already does it.
		scale.x = 25;//sets the size of the fire to a starting size
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 50;
		transform.localScale = scale;
	    float posX = transform.localPosition.x;//gets the position of the fire
	    float posY = transform.localPosition.y;
		// Captured once at spawn. Grow and OnParticleCollision move the fire later, but the poof
		// and any clone are placed from this spawn point.
		theX = posX;//sets the the public variable that denotes the x pos of the fire.
		theY = posY;//sets the the public variable that denotes the y pos of the fire.
		GameObject BGSound = null;//sets and object to be a soundManager
		BGSound = GameObject.FindWithTag("FireSM");//finds the sounManager
		((FireSM)BGSound.GetComponent(typeof(FireSM))).playFire();//starts the fire sound
	}//end of start
	
	public virtual void Update ()
	{//each frame we check if the fire can be duplicated, if it has to grow or if it has been shrunk enough to dissapear.
		GameObject gm = null;
		gm = GameObject.FindWithTag("GameManager");
		if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)
		{//if the game is not paused
			//checks if it has to dissapear
			if (transform.localScale.x < 24 )
			{//if the fire has been shrunk below its minimal size
				GameObject SoundM = null;//gets the soundmanager
				SoundM = GameObject.FindWithTag("SoundManager");//the sound manager
				((SoundManager)SoundM.GetComponent(typeof(SoundManager))).playPoof();//plays the poof sound since the fire is put out
				//instantiate the poof emitter
				Instantiate(Poof, new Vector2(theX, theY), Quaternion.identity);//creates the poof sprite, in here we give it the Vector2 of the firegameObject, so the 
				//poof is created where the fire was
				//changes the score
				((GameManager)gm.GetComponent(typeof(GameManager))).score = ((GameManager)gm.GetComponent(typeof(GameManager))).score + 25;
				//destroys itself 
				Destroy(gameObject);
			}//endof if
			
			// Counts unpaused frames only, so growth stops while the game is paused.
			timer = timer + 1;//number of frames
			// Unhit, a fire starting at 25 gains 2 every 5 frames and passes 100 after 38 steps,
			// about 190 frames.
			if (transform.localScale.x <= 100)
			{//whether it should grow or not
				Grow();//calls the grow method
			}
			else if(duplicate)//checks if this instance was already duplicated
			{//sets duplicate to false and calls the duplicate method
				// Cleared before the call so a fire spawns at most one clone, on its first frame
				// past 100. The clone grows and duplicates on its own.
				duplicate = false;
				Duplicate();
			}//ends if
			// Calculate index
			 int index ;//index of textures
			// The frame comes from Time.time, so all fires show the same tile at once. With 9
			// tiles at 10 fps the loop takes 0.9 seconds.
			index = (int) (Time.time * framesPerSecond);//the actual index of texture
			// repeat when exhausting all frames
			index = index % (uvAnimationTileX * uvAnimationTileY);
			// Size of every tile
			Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
			// split into horizontal and vertical index
			 int uIndex = index % uvAnimationTileX;
			 // With a single row, vIndex is always 0.
			 int vIndex = index / uvAnimationTileX;
			// build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
			 Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			renderer.material.SetTextureOffset ("_MainTex", offset);//puts the offset inside the texture's array
			renderer.material.SetTextureScale ("_MainTex", size);//sets the size
		}//ends if paused
	}//end of Update
	
	public virtual void Grow ()
	{//this method controls the growth of the fire
		// timer is incremented before Grow is called, so growth happens at timer 5, 10, 15 and so
		// on.
		if (timer%5 == 0)
		{//every 5 cycles we increment the size
			transform.localScale = transform.localScale + (Vector3)new Vector2(Size, Size);//increment the size in the public variable size, each of the values
			// OnParticleCollision applies the same offset in reverse, so equal growth and shrink
			// steps return the fire to its spawn height.
			transform.position = transform.position + (Vector3)new Vector2(0, Size*0.015f);//controls the position of the fire so it does not look like it is going to the right or to the left while it grows
		}//endof if
	}//end of Grow

	/// <summary>
	/// Places one clone closer to the origin. The larger coordinate moves 2 toward zero, the
	/// smaller one moves 4 times the ratio of the two. For example, (8, 4) gives ratio 0.5 and a
	/// clone at (6, 2).
	/// </summary>
	public virtual void Duplicate ()
	{//method that makes the original fire generates more clone fires
		float nX = 0;//the final x
		float nY = 0;//the final y
		// If both coordinates are 0, nothing below changes nX or nY and the clone lands at (0, 0).
		float ratio = 0;//the slope of the linear equation to create a direction vector
		//the cases that the fire is duplicted at, in any position at a given direction
		if (Mathf.Abs (theX) >= Mathf.Abs (theY))
		{
			if(theX != 0)
			{
				ratio = theY / theX;//calculates the slope of the linear equation to creat the new direction vector
			}
			if(ratio < 0)
			{
				ratio *= -1;//absolute value of the slope
			}
			if(theX > 0)
			{//control function depending at wich of the postion of the fire so directions and drift of the fire looks realistic.
				nX = theX - 2;
			}
			if(theX < 0)
			{
				nX = theX + 2;
			}
			if(theY > 0)
			{
				nY = theY - 4*ratio;
			}
			if(theY < 0)
			{
				nY = theY + 4*ratio;
			}
		}
		// The strict > keeps this branch apart from the first one, which already took equal
		// magnitudes.
		if (Mathf.Abs (theY) > Mathf.Abs (theX))
		{
			if(theY != 0)
			{
				ratio = theX / theY;
			}
			if(ratio < 0)
			{
				ratio *= -1;
			}
			if(theX > 0)
			{
				nX = theX - 4*ratio;
			}
			if(theX < 0)
			{
				nX = theX + 4*ratio;
			}
			if(theY > 0)
			{
				nY = theY - 2;
			}
			if(theY < 0)
			{
				nY = theY + 2;
			}
		}
		Vector2 pos = new Vector2(nX, nY);//gets the resulting vector2, where the new fire is going to be spawned
		// The clone's own Start records its spawn point in theX and theY.
		Instantiate(fire1, pos, Quaternion.identity);//the poisition of the fire is given. 
	}//end of Duplicate
	
	public virtual void OnParticleCollision ()
	{
		// Each particle hit shrinks both axes by Size, which is 2. Once x is below 24, the next
		// unpaused Update puts the fire out.
		transform.localScale = transform.localScale + (Vector3)new Vector2(-Size, -Size);//controls the size of the fire, when the hose is being shoot
		transform.position = transform.position + (Vector3)new Vector2(0, Size*-0.015f);//controls the position while the size is being decreased
	}//end of OnParticleCollision
	

	        #region UnityScript to C# UnityDoc Conversion Helpers

        virtual public void Main ()
        {
        }

        #endregion


}//endof class
