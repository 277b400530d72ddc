/*
 * Only fetches the shared globalvars and audiomanager from the Main Camera in Main.
 */
using UnityEngine;

[System.Serializable]
public class pusherhit : MonoBehaviour
{
	public globalvars global;
	public audiomanager AUDIO;
	
	
	public pusherhit()
	{
		
	}
	
	public virtual void Main () 	
	{
		global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
		
	}
}
