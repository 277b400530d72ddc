using UnityEngine;

[System.Serializable]
public class FPScounter : MonoBehaviour
{
	/// <summary>
	/// Seconds between display refreshes.
	/// </summary>
	public float updateInterval;
	
	// Accumulated flow for frames per second 
    private float accum = 0.0f; 
    // Frames drawn over the interval 
    private int frames = 0; 
    // Left time for current interval 
    private float timeleft;
    // Text component on this object that shows the result 
    UnityEngine.UI.Text thisTEXT;
	
	public FPScounter()
	{
		updateInterval = 0.5f;
	}
	
	public virtual void Start () 
	{
		timeleft = updateInterval;
	}
	
	public virtual void Update ()
	{
		timeleft -= Time.deltaTime; 
        // Adds each frame's rate scaled by timeScale. At 60 fps over 0.5 s that is 30 frames of
        // 60, which shows as 60.00.
        accum += Time.timeScale/Time.deltaTime; 
        ++frames;
        
		if(timeleft <= 0.0) 
		{ 
			thisTEXT.text = "" + (accum / frames).ToString("f2");
			timeleft = updateInterval; 
			accum = 0.0f; 
			frames = 0; 
		}
	}
	
	public virtual void Main () 	
	{
		thisTEXT = this.gameObject.GetComponent<UnityEngine.UI.Text>();
	}
}
