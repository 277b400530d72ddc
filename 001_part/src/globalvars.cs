/*
 * Holds the shared game state the other components fetch from the Main Camera: coin counters per
 * game and lifetime, milestone cycle counters, sound throttle counters, coin and bank balances,
 * and the mute flag. Only muted and highestcollect persist, through PlayerPrefs, and each save
 * method writes and flushes at once. Main sets counters to their start values and then loads those
 * two saved values. The link methods open pages with Application.OpenURL, choosing the store by
 * GOOGLE.
 */
using UnityEngine;

[System.Serializable]
public class globalvars : MonoBehaviour
{
	public float versionnumber;
	
	public string linkurl;
	
	public bool TESTING;
	public bool advertactive;
	
	public bool gameover;
	/// <summary>
	/// Throttle counters; slidesound, coincontroller and peghit each reset theirs to 0 in a
	/// resetCounter method.
	/// </summary>
	public int slidesoundsplayed;
	public int coinsoundsplayed;
	public int pegsoundsplayed;
	public int gamecoinsdropped;
	public int gamecoinswon;
	public int gamecoinslost;
	
	/// <summary>
	/// Cycle counters that slidesound.checkCOUNTERS advances once per won coin and wraps when each
	/// milestone sound plays.
	/// </summary>
	public int game10count;
	public int game20count;
	public int game50count;
	public int game100count;
	
	/// <summary>
	/// Kept as an int so it goes straight into PlayerPrefs.SetInt.
	/// </summary>
	public int muted;
	
	public int totalcoinsdropped;
	public int totalcoinswon;
	public int totalcoinslost;
	public int totalstars;
	public int highestcollect;
	
	public int bank;
	/// <summary>
	/// Coins left to deposit, spent by coindeposit; bank grows by one per won coin and by ten per
	/// collected star.
	/// </summary>
	public int coins;
	
	public int timeinsecs;
	public int totalsecsfromtimer;
	
	public bool GOOGLE;

	public globalvars()
	{
		versionnumber=1.0f;
	}
	
	/// <summary>
	/// Writes 0 to both saved keys; Main calls this when the muted key is absent, so the key exists
	/// from then on.
	/// </summary>
	public virtual void resetALLVARS ()
	{
		muted=0;
		PlayerPrefs.SetInt("muted",0);
		highestcollect=0;
		PlayerPrefs.SetInt("highestcollect",0);
		PlayerPrefs.Save();
	}
	
	public virtual void saveHIGHESTCOLLECT (int val)
	{
		highestcollect=val;
		PlayerPrefs.SetInt("highestcollect",val);
		PlayerPrefs.Save();
	}
	
	public virtual void saveMUTED (int val)
	{
		muted=val;
		PlayerPrefs.SetInt("muted",val);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Does nothing; no time value is stored.
	/// </summary>
	public virtual void saveTIME ()
	{
		
	}

	public virtual void CLICKMOREGAMES ()
	{
		// GOOGLE true opens the Google Play page and false the Amazon one. Every link method below
		// follows this rule.
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/s?ie=UTF8&field-keywords=Example%20Studio&index=mobile-apps&search-type=ss");
	}		

	public virtual void CLICKSELVONEXGAMES ()
	{
		UnityEngine.Application.OpenURL("http://www.examplestudio.example");
	}

	/// <summary>
	/// Its non-GOOGLE branch opens the same address as CLICKMOREGAMES.
	/// </summary>
	public virtual void CLICKRATE ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cashcadefree&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/s?ie=UTF8&field-keywords=Example%20Studio&index=mobile-apps&search-type=ss");
	}

	public virtual void CLICKKE1 ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.killerescape");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Killer-Escape/dp/ASIN_PLACEHOLDER");
	}

	public virtual void CLICKKE2 ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.killerescape2&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Killer-Escape-2/dp/ASIN_PLACEHOLDER");
	}

	public virtual void CLICKKE3 ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.killerescape3&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Killer-Escape-3/dp/ASIN_PLACEHOLDER");
	}

	public virtual void CLICKURBEX ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.urbex&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Urbex/dp/ASIN_PLACEHOLDER");
	}
	
	public virtual void CLICKGHOSTSCAPE3D ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.Ghostscape3D&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Ghostscape-3D/dp/ASIN_PLACEHOLDER");
	}

	public virtual void CLICKESCAPEETERNITY ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.EscapeEternity&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Escape-Eternity/dp/ASIN_PLACEHOLDER");
	}

	public virtual void CLICKOUTDOORSHOOTINGRACTICE ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.outdoorshootingpractice&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Outdoor-Shooting-Practice/dp/ASIN_PLACEHOLDER");
	}
	
	public virtual void CLICKZOMBIESPONG ()
	{
		if(GOOGLE) UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ZombiesPong&hl=en_GB");
		else UnityEngine.Application.OpenURL("http://www.amazon.co.uk/Example-Studio-Zombies-Pong/dp/ASIN_PLACEHOLDER");
	}	

	public virtual void Main ()
	{
		linkurl = "http://www.examplestudio.example";
		
		TESTING = false;
		advertactive = false;
		
		slidesoundsplayed = 0;
		coinsoundsplayed = 0;
		pegsoundsplayed = 0;
		gamecoinsdropped = 0;
		gamecoinswon = 0;
		gamecoinslost = 0;
		
		game10count = 0;
		game20count = 0;
		game50count = 0;
		game100count = 0;
		
		muted = 0;

		totalcoinsdropped = 0;
		totalcoinswon = 0;
		totalcoinslost = 0;
		totalstars = 0;
		highestcollect = 0;

		bank = 0;
		// coins restarts at 20 and bank at 0 every time Main runs; neither is saved.
		coins = 20;
		
		// The muted key marks that prefs were written before, and when it exists highestcollect is
		// read too; PlayerPrefs.GetInt returns 0 for an absent key.
		if (PlayerPrefs.HasKey("muted"))
		{
			muted = PlayerPrefs.GetInt("muted");
			highestcollect = PlayerPrefs.GetInt("highestcollect");
		}
		else
		{
			resetALLVARS();
		}
		
		Debug.Log("MUTED = " + muted);
		
		// Set last and unconditionally, so after Main every store link takes its GOOGLE branch
		// whatever the inspector held.
		GOOGLE=true;
	}
}
