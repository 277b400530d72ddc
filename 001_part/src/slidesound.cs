/*
 * Handles coins that reach the win trigger. Each entry adds one to the game and lifetime won
 * counts and to bank. It also plays a throttled slide sound and advances the milestone counters.
 */
using UnityEngine;

[System.Serializable]
public class slidesound : MonoBehaviour
{
	public globalvars global;
	public audiomanager AUDIO;

	public slidesound()
	{
		
	}
	
	public virtual void OnTriggerEnter ()
	{
		global.slidesoundsplayed++;
		// After nine sounds, each later entry stays silent and schedules a reset to 0 half a
		// second on.
		if(global.slidesoundsplayed < 10) AUDIO.PLAYRANDOMSLIDE();
		else Invoke("resetCounter",0.5f);
		
		global.gamecoinswon++;
		global.totalcoinswon++;
		global.bank++;
		
		checkCOUNTERS();
	}
	
	public virtual void resetCounter ()
	{
		global.slidesoundsplayed=0;
	}
	
	/// <summary>
	/// From 0, game10count climbs to 9 and the next call wraps it and plays, so that sound comes
	/// every 10th coin; the others come every 25th, 50th and 100th.
	/// </summary>
	public virtual void checkCOUNTERS ()
	{
		if(global.game10count <= 8) global.game10count++;
		else {global.game10count=0; AUDIO.PLAYRANDOM10();}
		
		if(global.game20count <= 23) global.game20count++;
		else {global.game20count=0; AUDIO.PLAY20();}
		
		if(global.game50count <= 48) global.game50count++;
		else {global.game50count=0; AUDIO.PLAY50();}
		
		if(global.game100count <= 98) global.game100count++;
		else {global.game100count=0; AUDIO.PLAY100();}		
	}
	
	public virtual void Main () 	
	{
		global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
	}
}
