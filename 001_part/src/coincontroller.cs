/*
 * Tracks one coin. Every 0.02 s it checks whether the coin has fallen below y -2. If so, it counts
 * a drop, also counts a loss and plays a sound when x is outside -1 to 1, then destroys the coin.
 */
using UnityEngine;

[System.Serializable]
public class coincontroller : MonoBehaviour
{	
	public globalvars global;
	public audiomanager AUDIO;
	
	
	public coincontroller()
	{
		
	}
	
	public virtual void Start ()
	{
		InvokeRepeating("checkYPOS",0.02f,0.02f);	
	}
	
	public virtual void checkYPOS ()
	{
		if(gameObject.transform.position.y < -2) 
		{
			global.gamecoinsdropped++;
			if(gameObject.transform.position.x > 1 || gameObject.transform.position.x < -1) 
			{
				AUDIO.PLAYLOSECOIN();
				global.totalcoinslost++;
			}  
			Destroy(gameObject); 
		}
	}	
	
	public virtual void OnCollisionEnter (UnityEngine.Collision collision)
	{
		// Only impacts faster than 2 play a shot sound.
		if(collision.relativeVelocity.magnitude > 2) AUDIO.PLAYRANDOMSHOT();
	}
	
	public virtual void resetCounter ()
	{
		global.coinsoundsplayed=0;
	}
	
	public virtual void Main () 	
	{
		// Must set global and AUDIO before the first checkYPOS tick, 0.02 s after Start.
		global = UnityEngine.GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = UnityEngine.GameObject.Find("Main Camera").GetComponent<audiomanager>();
	}
}
