/*
 * Finds shared state and audio on the Main Camera in Main; resetCounter sets the peg sound
 * throttle back to 0.
 */
using UnityEngine;

[System.Serializable]
public class peghit : MonoBehaviour
{
	public globalvars global;
	public audiomanager AUDIO;	
	
	public peghit()
	{
		
	}
	
	public virtual void resetCounter ()
	{
		global.pegsoundsplayed=0;
	}
	
	public virtual void Main () 	
	{
		global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();		
	}
}
