/*
 * CLICKBUTTON loads the scene named dozer1; Main does nothing.
 */
using UnityEngine;

[System.Serializable]
public class titlefree : MonoBehaviour
{
	
	public titlefree()
	{
		
	}
	
	public virtual void CLICKBUTTON ()
	{
		Application.LoadLevel("dozer1");
	}

	public virtual void Main () 	
	{
		
	}
}
