/*
 * Keeps a Unity UI in step with a shared globalvars component on the main camera. A repeating
 * timer copies coins and bank into text fields, and the pause panel shows lifetime totals. Main
 * looks up the camera components and named scene objects, and hides the collect button and pause
 * panel; Start reads those references, so Main has to run first. Collecting moves the bank into
 * coins and may record a new highest collect, while the pause and mute handlers swap button
 * sprites, scale time and store the mute flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class updateTEXT : MonoBehaviour
{
	public globalvars @global;
	public audiomanager AUDIO;
	public AudioSource AUDIOSOURCE;
	public AudioListener AUDIOLISTENER;
	public Text coinsTEXT;
	public Text totalcoinswonTEXT;
	public Text totalcoinslostTEXT;
	public Text totalstarsTEXT;
	public Text highestcollectTEXT;
	public Text bankTEXT;
	public GameObject collectOBJECT;
	public GameObject pauseMENU;
	public int pauseOPEN;
	public Sprite pauseIMAGE;
	public Sprite playIMAGE;
	public Sprite muteoffImage;
	public Sprite muteonImage;
	public virtual void Start()
	{
		coinsTEXT.text = @global.coins.ToString();
		bankTEXT.text = @global.bank.ToString();
		// Invoke timing follows Time.timeScale, so while paused at 1e-7 the 0.01 s interval
		// stretches to about 100,000 real seconds.
		InvokeRepeating("Updateloop", 0.01f, 0.01f);
	}
	public virtual void Updateloop()
	{
		coinsTEXT.text = @global.coins.ToString();
		bankTEXT.text = @global.bank.ToString();
		// Zero or negative coins reveal the collect button; only COLLECTTHEMONEY and Main hide it
		// again.
		if (@global.coins < 1)
			collectOBJECT.SetActive(true);
		if (pauseOPEN == 1)
			updatePAUSETEXT();
	}
	public virtual void RESETHIGHESTCOLLECT()
	{
		global.highestcollect = 0;
		global.saveHIGHESTCOLLECT(0);
		print("RESET HIGHEST COLLECT");
		updatePAUSETEXT();
		AUDIO.PLAYLOSECOIN();
	}
	public virtual void updatePAUSETEXT()
	{
		totalcoinswonTEXT.text = @global.totalcoinswon.ToString();
		totalcoinslostTEXT.text = @global.totalcoinslost.ToString();
		totalstarsTEXT.text = @global.totalstars.ToString();
		highestcollectTEXT.text = @global.highestcollect.ToString();
	}
	public virtual void COLLECTTHEMONEY()
	{
		collectOBJECT.SetActive(false);
		// Strict comparison: a bank equal to the record neither saves it nor plays the record
		// sound. Bank 50 against record 40 stores 50.
		if (@global.bank > @global.highestcollect)
		{
			@global.highestcollect = @global.bank;
			@global.saveHIGHESTCOLLECT(@global.bank);
			print("SAVED HIGHEST COLLECT");
			AUDIO.PLAYHIGHESTCOLLECT();
		}
		// Coins are replaced, not added to: coins 0 and bank 120 become coins 120 and bank 0.
		@global.coins = @global.bank;
		@global.bank = 0;
		AUDIO.PLAYCHACHING();
	}
	public virtual void OPENCLOSEPAUSEMENU()
	{
		// pauseOPEN works as a 0/1 toggle; any other value matches neither branch and nothing
		// happens.
		if (pauseOPEN == 0)
		{
			updatePAUSETEXT();
			pauseOPEN = 1;
			pauseMENU.SetActive(true);
			// GameObject.Find returns only active objects, so the mute sprite is refreshed after
			// the panel is shown.
			CHECKIFMUTED();
			GameObject.Find("BUTTONPAUSE").GetComponent<Image>().sprite = playIMAGE;
			Time.timeScale = 0.0000001f;
		}
		else if (pauseOPEN == 1)
		{
			pauseOPEN = 0;
			pauseMENU.SetActive(false);
			GameObject.Find("BUTTONPAUSE").GetComponent<Image>().sprite = pauseIMAGE;
			Time.timeScale = 1;
			CHECKIFMUTED();
		}
	}
	public virtual void MUTEONOFF()
	{
		// Any nonzero muted value takes the else branch and unmutes.
		if (@global.muted == 0)
		{
			AUDIO.SFXCHANNEL.mute = true;
			@global.muted = 1;
			@global.saveMUTED(1);
			GameObject.Find("MUTEBUTTON").GetComponent<Image>().sprite = muteonImage;
		}
		else
		{
			AUDIO.SFXCHANNEL.mute = false;
			@global.muted = 0;
			@global.saveMUTED(0);
			GameObject.Find("MUTEBUTTON").GetComponent<Image>().sprite = muteoffImage;
		}
	}
	public virtual void CHECKIFMUTED()
	{
		// Only exactly 1 counts as muted; the null checks cover a mute button that is inactive or
		// absent.
		if (@global.muted == 1)
		{
			AUDIO.SFXCHANNEL.mute = true;
			if (GameObject.Find("MUTEBUTTON") != null)
				GameObject.Find("MUTEBUTTON").GetComponent<Image>().sprite = muteonImage;
		}
		else
		{
			AUDIO.SFXCHANNEL.mute = false;
			if (GameObject.Find("MUTEBUTTON") != null)
				GameObject.Find("MUTEBUTTON").GetComponent<Image>().sprite = muteoffImage;
		}
	}
	public virtual void Main()
	{
		@global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
		AUDIOSOURCE = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		AUDIOLISTENER = GameObject.Find("Main Camera").GetComponent<AudioListener>();
		coinsTEXT = GameObject.Find("COINSTEXT").GetComponent<Text>();
		totalcoinswonTEXT = GameObject.Find("TOTALCOINSTEXT").GetComponent<Text>();
		totalcoinslostTEXT = GameObject.Find("TOTALCOINSLOSTTEXT").GetComponent<Text>();
		totalstarsTEXT = GameObject.Find("TOTALSTARSTEXT").GetComponent<Text>();
		highestcollectTEXT = GameObject.Find("HIGHESTCOLLECTTEXT").GetComponent<Text>();
		bankTEXT = GameObject.Find("BANKTEXT").GetComponent<Text>();
		collectOBJECT = GameObject.Find("COLLECTBUTTON");
		collectOBJECT.SetActive(false);
		pauseOPEN = 0;
		pauseMENU = GameObject.Find("PAUSEPANEL");
		pauseMENU.SetActive(false);
		Invoke("CHECKIFMUTED", 0.1f);
	}
}
