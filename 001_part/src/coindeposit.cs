/*
 * Lets the player drop coins. On each release of the left mouse button away from UI, it raycasts,
 * and a hit on the collider named HITBOX slides yourObject to the hit's x. If coins remain and the
 * cooldown allows, it spends one coin, spawns coinPREFAB at COIN4DEPOSIT and plays a drop sound.
 * The coin count lives in globalvars and is mirrored in coinsTEXT.
 */
using UnityEngine;

[System.Serializable]
public class coindeposit : MonoBehaviour
{
	public string HITNAME;
	
	public globalvars global;
	public audiomanager AUDIO;
	
	public UnityEngine.UI.Text coinsTEXT;
	public UnityEngine.GameObject coinPREFAB;

	public  bool candeposit;
	public float dropspeed;
	
	private Vector3 coinPOS;
	private float mouseposX;
	
	private Vector3 rayHitWorldPosition;
	
	public Renderer coinattop;
	public Transform yourObject;
	
	public coindeposit()
	{
		
	}
	
	public virtual void Start ()
	{
		coinsTEXT.text = "" + global.coins;
		InvokeRepeating("Updateloop",0.01f,0.01f);
	}

	public virtual void Updateloop ()
	{	
		// The coin shown at the top hides once coins reach 0.
		if(global.coins > 0) coinattop.enabled=true;
		else coinattop.enabled=false;
		
		if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() && Input.GetKeyUp(KeyCode.Mouse0)) { 		 
			RaycastHit hit = new RaycastHit();			
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
				rayHitWorldPosition = hit.point;
				mouseposX = hit.point.x;
				HITNAME = hit.collider.name;
			}	
			else HITNAME = "";
			if(HITNAME == "HITBOX")
			{
				// Only x changes; yourObject keeps its y and z.
				Vector3 newPosition = yourObject.position; 
				newPosition.x = mouseposX;
				yourObject.position = newPosition;
				coinPOS = UnityEngine.GameObject.Find("COIN4DEPOSIT").transform.position;					
			}
			if(HITNAME == "HITBOX" && candeposit == true && global.coins > 0)
			{
				reduceCOINS();
				UnityEngine.Object.Instantiate(coinPREFAB,coinPOS,Quaternion.Euler(90,0,0));		
				// candeposit stays false for dropspeed seconds, 0.2 after Main, which allows at
				// most about five drops per second.
				candeposit = false;
				Invoke("resetCANDEPOSIT",dropspeed); 				
				AUDIO.PLAYRANDOMDROP();
			}			
		}
	}
	
	public virtual void reduceCOINS ()
	{
		// The else branch keeps the count from going below 0, though the caller already requires
		// coins above 0.
		if(global.coins >=1) global.coins--;
		else global.coins=0;
		coinsTEXT.text = "" + global.coins;
	}
	
	public virtual void resetCANDEPOSIT ()
	{
		candeposit = true;
	}
	
	public virtual void Main () 	
	{
		global = UnityEngine.GameObject.Find("Main Camera").GetComponent<globalvars>();
		AUDIO = UnityEngine.GameObject.Find("Main Camera").GetComponent<audiomanager>();	
		coinsTEXT = UnityEngine.GameObject.Find("COINSTEXT").GetComponent<UnityEngine.UI.Text>();
		candeposit = true;
		dropspeed = 0.2f;
		coinattop = UnityEngine.GameObject.Find("COIN4DEPOSIT").GetComponent<Renderer>();	
		coinattop.enabled=true;
	}
}
