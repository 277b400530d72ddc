/*
 * Only looks up the shared globalvars and audiomanager components on the Main Camera when Main
 * runs.
 */
using UnityEngine;

[System.Serializable]
public class mainupdate : MonoBehaviour
{
	public globalvars global;
	public audiomanager AUDIO;
	
	public mainupdate()
	{
		
	}
	
	public virtual void Main () 	
	{
		global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
	}
}
