/*
 * Runs the title screen. On wake it starts the title music and caches the GameManager object. Each
 * GUI pass then draws a start button that loads the Main scene, plus buttons that open the credits
 * or options panel through the GameManager's credits and opciones flags. The two flags are kept
 * exclusive: each opening button clears the other flag, and each panel block clears it again
 * before drawing. The options panel reads and writes the same SoundVolume and MusicVolume prefs as
 * the in-game panel.
 */
using System;
using UnityEngine;

[Serializable]
public class title : MonoBehaviour
{
	public Texture2D btns;

	public Texture2D[] panel;

	public GUISkin gSkin;

	public Texture2D panelPlain;

	public Texture2D credits;

	public GUIStyle style;

	public GUIStyle style2;

	public GUIStyle style3;

	public GameObject go;

	public GameObject sm;

	public float hSliderValue = 1f;

	public float hSliderValue1 = 1f;

	public virtual void Awake()
	{
		// Objects tagged MusicManager, SoundManager and GameManager must exist when this wakes.
		// Title music starts once here, not on every GUI pass.
		GameObject musicManager = GameObject.FindWithTag("MusicManager");
		sm = GameObject.FindWithTag("SoundManager");
		go = GameObject.FindWithTag("GameManager");
		((MusicManager)musicManager.GetComponent(typeof(MusicManager))).playTitleMusic();
	}

	public virtual void OnGUI()
	{
		// Looked up again on every pass. The bell calls below use this local rather than the
		// cached field.
		GameObject soundManager = GameObject.FindWithTag("SoundManager");
		if (gSkin)
		{
			GUI.skin = gSkin;
		}
		else
		{
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 77, Screen.height / 2 + 266, 140f, 100f), btns))
		{
			((SoundManager)soundManager.GetComponent(typeof(SoundManager))).playBell();
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect(Screen.width / 2 + 313, Screen.height / 2 + 298, 100f, 50f), btns))
		{
			((SoundManager)soundManager.GetComponent(typeof(SoundManager))).playBell();
			((GameManager)go.GetComponent(typeof(GameManager))).credits = true;
			((GameManager)go.GetComponent(typeof(GameManager))).opciones = false;
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 427, Screen.height / 2 + 291, 100f, 50f), btns))
		{
			((SoundManager)soundManager.GetComponent(typeof(SoundManager))).playBell();
			((GameManager)go.GetComponent(typeof(GameManager))).opciones = true;
			((GameManager)go.GetComponent(typeof(GameManager))).credits = false;
		}
		// Credits and options share the same close-button rect. Closing only clears the flag,
		// since the title screen has no pause state or paused time to settle.
		if (((GameManager)go.GetComponent(typeof(GameManager))).credits)
		{
			((GameManager)go.GetComponent(typeof(GameManager))).opciones = false;
			GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), credits);
			if (GUI.Button(new Rect(Screen.width / 2 + 170, Screen.height / 2 + 180, 45f, 45f), btns))
			{
				((SoundManager)soundManager.GetComponent(typeof(SoundManager))).playBell();
				((GameManager)go.GetComponent(typeof(GameManager))).credits = false;
			}
		}
		if (((GameManager)go.GetComponent(typeof(GameManager))).opciones)
		{
			((GameManager)go.GetComponent(typeof(GameManager))).credits = false;
			GUI.DrawTexture(new Rect(Screen.width / 2 - 258, Screen.height / 2 - 258, 516f, 516f), panelPlain);
			GameObject audioManager;
			// This uses the same load-and-fallback as the in-game panel: a stored 0 reads as
			// missing and shows as 1. The sound slider saves and rings only on a change, while
			// music is saved on every pass.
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
			GUI.Label(new Rect(Screen.width / 2 - 143, Screen.height / 2 - 137, 200f, 100f), "Sonido", style3);
			GUI.backgroundColor = Color.green;
			hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 88, Screen.height / 2 - 70, 180f, 40f), hSliderValue, -0.1f, 1f);
			if (hSliderValue != PlayerPrefs.GetFloat("SoundVolume"))
			{
				audioManager = GameObject.FindWithTag("SoundManager");
				audioManager.audio.volume = hSliderValue;
				((SoundManager)audioManager.GetComponent(typeof(SoundManager))).playBell();
				PlayerPrefs.SetFloat("SoundVolume", hSliderValue);
			}
			GUI.Label(new Rect(Screen.width / 2 - 212, Screen.height / 2 - 66, 200f, 100f), ",", style3);
			GUI.Label(new Rect(Screen.width / 2 - 143, Screen.height / 2 - 37, 200f, 100f), "Musica", style3);
			GUI.backgroundColor = Color.green;
			hSliderValue1 = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 88, Screen.height / 2 + 30, 180f, 40f), hSliderValue1, -0.1f, 1f);
			PlayerPrefs.SetFloat("MusicVolume", hSliderValue1);
			audioManager = GameObject.FindWithTag("MusicManager");
			audioManager.audio.volume = hSliderValue1;
			PlayerPrefs.SetFloat("MusicVolume", hSliderValue1);
			if (GUI.Button(new Rect(Screen.width / 2 + 170, Screen.height / 2 + 180, 45f, 45f), btns))
			{
				((SoundManager)soundManager.GetComponent(typeof(SoundManager))).playBell();
				((GameManager)go.GetComponent(typeof(GameManager))).opciones = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
