/*
 * Draws the in-game HUD and pause menus on each GUI pass and drives pausing through flags on the
 * GameManager component of the object found by tag. While not paused it shows a pause button.
 * While paused it dims the scene and shows whichever of the game-over, credits, restart, options
 * and continue panels the flags select. Resume paths that keep the current game add the span since
 * pausedtime to totalpausedtime, while restarts zero it. The score label and the restart, credits
 * and options buttons are drawn in both states.
 */
using System;
using UnityEngine;

[Serializable]
public class timer : MonoBehaviour
{
	public string textTime = "";

	public bool gameover = false;

	public Texture2D btns;

	public Texture2D[] panel;

	public Texture2D panelGameOver;

	public Texture2D panelContinue;

	public Texture2D credits;

	public Texture2D panelPlain;

	public Texture2D panelPlainClose;

	public GUISkin gSkin;

	public GUIStyle style;

	public GameObject sm;

	public GUIStyle style1;

	public GUIStyle styleg;

	public GUIStyle styleb;

	public Texture2D question;

	public float hSliderValue = 1f;

	public float hSliderValue1 = 1f;

	public virtual void Awake()
	{
		// Cached once here and used for most bell calls below, so an object tagged SoundManager
		// must exist when this component wakes.
		sm = GameObject.FindWithTag("SoundManager");
	}

	/// <summary>
	/// Unity can call this several times per frame, once per GUI event. GUI.Button returns true
	/// only on the event where the click lands, so each click's state change runs once.
	/// </summary>
	public virtual void OnGUI()
	{
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		// Looked up on every pass. The code below casts this object's GameManager component many
		// times, so the tagged object must carry one.
		GameObject gm = GameObject.FindWithTag("GameManager");
		if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)
		{
			// panel needs at least two entries. Index 0 is this object's texture during play and
			// index 1 is used while paused, paired with white or gray ambient light.
			renderer.material.mainTexture = panel[0];
			RenderSettings.ambientLight = Color.white;
			// Positions use integer half-screen offsets: at 1024x768 this rect starts at x
			// 512-449=63, y 384-24=360. Pausing stores Time.time truncated, so 37.8 s becomes 37.
			if (GUI.Button(new Rect(Screen.width / 2 - 449, Screen.height / 2 - 24, 42f, 40f), btns))
			{
				((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
				((GameManager)gm.GetComponent(typeof(GameManager))).pause = true;
				((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime = (int)Time.time;
			}
		}
		else
		{
			renderer.material.mainTexture = panel[1];
			RenderSettings.ambientLight = Color.gray;
			// Game over is checked first, and the resume button in the else-if below shares the
			// pause button's rect, so it is not drawn while game over holds. Otherwise that same
			// spot resumes play and clears every panel flag. Here the restart, credits and options
			// flags are cleared so those panels do not show over the game-over panel.
			if (((GameManager)gm.GetComponent(typeof(GameManager))).gameover)
			{
				((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
				GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), panelGameOver);
				
				// Starts a new run: score, both timers and totalpausedtime return to 0 and
				// spawningrate to 100 before the Main scene reloads. Unlike the other buttons,
				// this one plays no bell.
				if (GUI.Button(new Rect(Screen.width / 2 - 45, Screen.height / 2 + 96, 85f, 85f), btns))
				{
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).score = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).spawningrate = 100;
					((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).timer = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).timer2 = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = 0;
					Application.LoadLevel("Main");
				}
			}
			else if (GUI.Button(new Rect(Screen.width / 2 - 449, Screen.height / 2 - 24, 42f, 40f), btns))
			{
				((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
				((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).finished = false;
				((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = (int)(((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime + (Time.time - ((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime));
			}
			// The panel blocks run in sequence, so if several flags were set, a later panel
			// (options, continue) would paint over an earlier one. Closing credits resumes play:
			// with totalpausedtime 5, pausedtime 30 and Time.time 42.7, the sum 17.7 is truncated
			// to 17.
			if (((GameManager)gm.GetComponent(typeof(GameManager))).credits)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 256, 516f, 516f), credits);
				if (GUI.Button(new Rect(Screen.width / 2 + 174, Screen.height / 2 + 182, 45f, 45f), btns))
				{
					((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
					((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = (int)(((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime + (Time.time - ((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime));
				}
			}
			// "Si" resets the run the same way the game-over button does and reloads Main. "No"
			// resumes and adds the paused span as the other close buttons do.
			if (((GameManager)gm.GetComponent(typeof(GameManager))).restart)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), panelPlain);
				GUI.DrawTexture(new Rect(Screen.width / 2 - 136, Screen.height / 2 - 70, 36f, 36f), question, ScaleMode.ScaleToFit, true);
				GUI.Label(new Rect(Screen.width / 2 - 142, Screen.height / 2 - 113, 300f, 125f), "Desea Reiniciar", style1);
				GUI.Label(new Rect(Screen.width / 2 - 142, Screen.height / 2 - 83, 300f, 125f), "el Juego?", style1);
				if (GUI.Button(new Rect(Screen.width / 2 - 58, Screen.height / 2 + 7, 42f, 40f), "Si"))
				{
					((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
					((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).spawningrate = 100;
					((GameManager)gm.GetComponent(typeof(GameManager))).score = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).timer = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).timer2 = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = 0;
					Application.LoadLevel("Main");
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 7, Screen.height / 2 + 7, 52f, 40f), "No"))
				{
					((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = (int)(((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime + (Time.time - ((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime));
				}
			}
			// Credits is cleared on every pass while options is open, so the two panels never
			// stack.
			if (((GameManager)gm.GetComponent(typeof(GameManager))).opciones)
			{
				((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
				GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), panelPlainClose);
				GameObject audioManager;
				// PlayerPrefs.GetFloat returns 0 for a missing key, so 0 is read as no saved
				// volume and the slider falls back to 1. Both values are reloaded from prefs on
				// every pass, so the sliders follow the stored values rather than the fields.
				if (PlayerPrefs.GetFloat("MusicVolume") != 0f)
				{
					hSliderValue1 = PlayerPrefs.GetFloat("MusicVolume");
				}
				else
				{
					hSliderValue1 = 1f;
				}
				if (PlayerPrefs.GetFloat("SoundVolume") != 0f)
				{
					hSliderValue = PlayerPrefs.GetFloat("SoundVolume");
				}
				else
				{
					hSliderValue = 1f;
				}
				GUI.Label(new Rect(Screen.width / 2 - 143, Screen.height / 2 - 137, 200f, 100f), "Sonido", style);
				GUI.backgroundColor = Color.green;
				hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 88, Screen.height / 2 - 70, 180f, 40f), hSliderValue, -0.1f, 1f);
				// The slider writes, applies and rings the bell only when its value differs from
				// the stored one. The bell therefore sounds while the slider is dragged but not on
				// every repaint.
				if (hSliderValue != PlayerPrefs.GetFloat("SoundVolume"))
				{
					audioManager = GameObject.FindWithTag("SoundManager");
					audioManager.audio.volume = hSliderValue;
					((SoundManager)audioManager.GetComponent(typeof(SoundManager))).playBell();
					PlayerPrefs.SetFloat("SoundVolume", hSliderValue);
				}
				GUI.Label(new Rect(Screen.width / 2 - 212, Screen.height / 2 - 66, 200f, 100f), ",", style);
				GUI.Label(new Rect(Screen.width / 2 - 143, Screen.height / 2 - 37, 200f, 100f), "Musica", style);
				GUI.backgroundColor = Color.green;
				hSliderValue1 = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 88, Screen.height / 2 + 30, 180f, 40f), hSliderValue1, -0.1f, 1f);
				// Unlike the sound slider, music volume is stored and applied on every pass while
				// the panel is open, with no change check.
				PlayerPrefs.SetFloat("MusicVolume", hSliderValue1);
				audioManager = GameObject.FindWithTag("MusicManager");
				audioManager.audio.volume = hSliderValue1;
				PlayerPrefs.SetFloat("MusicVolume", hSliderValue1);
				if (GUI.Button(new Rect(Screen.width / 2 + 170, Screen.height / 2 + 180, 45f, 45f), btns))
				{
					((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
					((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = (int)(((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime + (Time.time - ((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime));
				}
			}
			// Continue keeps the score, lowers spawningrate by 5 (for example 100 to 95), resets
			// timer2 and resumes with the paused span added.
			if (((GameManager)gm.GetComponent(typeof(GameManager))).finished)
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), panelContinue);
				if (GUI.Button(new Rect(Screen.width / 2 - 45, Screen.height / 2 + 96, 85f, 85f), btns))
				{
					((GameManager)gm.GetComponent(typeof(GameManager))).finished = false;
					((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
					((GameManager)gm.GetComponent(typeof(GameManager))).pause = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).spawningrate = ((GameManager)gm.GetComponent(typeof(GameManager))).spawningrate - 5;
					((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
					((GameManager)gm.GetComponent(typeof(GameManager))).timer2 = 0;
					((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime = (int)(((GameManager)gm.GetComponent(typeof(GameManager))).totalpausedtime + (Time.time - ((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime));
				}
			}
		}
		// Drawn in both states, and score is read fresh on every pass.
		string scoreText = ((GameManager)gm.GetComponent(typeof(GameManager))).score.ToString();
		GUI.Label(new Rect(Screen.width / 2 - 557, Screen.height / 2 - 236, 200f, 75f), scoreText, style);
		// These three buttons open the restart, credits and options panels from either state. Each
		// sets its own flag and clears the other two, so only one of these panels is requested at
		// a time.
		if (GUI.Button(new Rect(Screen.width / 2 - 449, Screen.height / 2 + 90, 42f, 40f), btns))
		{
			if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)//keeps the start of a pause already running
				((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime = (int)Time.time;
			((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
			((GameManager)gm.GetComponent(typeof(GameManager))).pause = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).restart = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
			((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 467, Screen.height / 2 + 246, 90f, 32f), btns))
		{
			if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)//keeps the start of a pause already running
				((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime = (int)Time.time;
			((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
			((GameManager)gm.GetComponent(typeof(GameManager))).pause = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).credits = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
			((GameManager)gm.GetComponent(typeof(GameManager))).opciones = false;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 467, Screen.height / 2 + 301, 90f, 32f), btns))
		{
			if (!((GameManager)gm.GetComponent(typeof(GameManager))).pause)//keeps the start of a pause already running
				((GameManager)gm.GetComponent(typeof(GameManager))).pausedtime = (int)Time.time;
			((SoundManager)sm.GetComponent(typeof(SoundManager))).playBell();
			((GameManager)gm.GetComponent(typeof(GameManager))).pause = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).credits = false;
			((GameManager)gm.GetComponent(typeof(GameManager))).opciones = true;
			((GameManager)gm.GetComponent(typeof(GameManager))).restart = false;
		}
	}

	public virtual void Main()
	{
	}
}
