/*
 * Moves the pusher endlessly with iTween, ping-ponging in z between its start and pusherdistance
 * with pusherspeed seconds per leg, and plays a move sound as a leg ends.
 */
using UnityEngine;

[System.Serializable]
public class pusher1control : MonoBehaviour
{
	public audiomanager AUDIO;
	public float pusherdistance;
	public float pusherspeed;
	public  int pusherdirection;
	
	public pusher1control()
	{
		
	}
	
	public virtual void Awake ()
	{
		iTween.MoveTo (gameObject,iTween.Hash("z",pusherdistance,"time",pusherspeed,"easetype","easeInOutQuad","loopType","pingPong","oncomplete","changeDirection","oncompletetarget",gameObject));
	}

	/// <summary>
	/// iTween calls this on this object through oncomplete; pusherdirection alternates between 0
	/// and 1.
	/// </summary>
	public virtual void changeDirection ()
	{
		if(pusherdirection==0) pusherdirection=1;
		else pusherdirection=0;
		if(pusherdirection==0) AUDIO.PLAYMOVE2();
		else AUDIO.PLAYMOVE2();
	}
	
	public virtual void Main () 	
	{
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
		pusherdirection=0;
	}
}
