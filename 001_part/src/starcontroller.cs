/*
 * Runs a bonus star. It waits without gravity at a random spot above the board, and each 0.02 s
 * tick may drop it. Once it falls below y -2 it counts a star, adds 10 to bank, plays a sound and
 * particles, and returns to the top.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class starcontroller : MonoBehaviour
{
	public globalvars global;
	public audiomanager AUDIO;
	public int randomCHANCE;
	public int randomMAX;
	public bool STARACTIVE;	
	public UnityEngine.ParticleSystem COINPARTICLES;
	
	public starcontroller()
	{
		
	}
	
	public virtual void Start ()
	{
		StartCoroutine(setSTARPOS());

			InvokeRepeating("MAINLOOP",0.02f,0.02f);		
	}
	
	public virtual void MAINLOOP ()
	{
		// Range(1, 1000) returns 1 to 999, so only 1 passes; at 50 ticks a second the star drops
		// after about 20 s on average.
		randomCHANCE=UnityEngine.Random.Range(1,randomMAX);
		if(randomCHANCE<=1 && STARACTIVE==false) 
		{
			STARACTIVE=true;
			GetComponent<Rigidbody>().useGravity = true;
		}
		// The star is deactivated and moved back up within the same tick, so one fall counts once.
		if(gameObject.transform.position.y < -2 && STARACTIVE) 
		{
			AUDIO.PLAY100();
			global.totalstars++;
			UnityEngine.MonoBehaviour.print("STAR COLLECTED");
			STARACTIVE=false;
			StartCoroutine(setSTARPOS());
			global.bank = global.bank + 10;
			COINPARTICLES.Play();
		}	
	}
	
	
	public virtual System.Collections.IEnumerator setSTARPOS ()
	{
		// Set to false first. 
		     STARACTIVE=false;
			 GetComponent<Rigidbody>().useGravity = false;
		     float randomX;		
		     randomX = UnityEngine.Random.Range(-0.7f,0.7f);
		     Vector3 starPOS = gameObject.transform.position;
		     starPOS.x=randomX;
		     starPOS.y=3; 
		     starPOS.z=0.37f;
		     gameObject.transform.position = starPOS;
		     Quaternion starROT = gameObject.transform.rotation;
		     starROT.x=0;
		     starROT.y=0;
		     starROT.z=0;
		     gameObject.transform.rotation = starROT;
		// The body stays kinematic until the next physics step, so the moved star is placed before
		// simulation resumes.
		GetComponent<Rigidbody>().isKinematic=true;
		yield return new UnityEngine.WaitForFixedUpdate();
		GetComponent<Rigidbody>().isKinematic=false;	
	}
	
	public virtual void Main () 	
	{
		global = GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = GameObject.Find("Main Camera").GetComponent<audiomanager>();
		randomMAX=1000;
		COINPARTICLES = GameObject.Find("coinparticles").GetComponent<UnityEngine.ParticleSystem>();
	}
}
