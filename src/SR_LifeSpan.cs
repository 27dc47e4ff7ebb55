using UnityEngine;

/// <summary>
/// Starts the effect when enabled and destroys its own GameObject once layer 0 of the Solroniar
/// reaches the state named "Complete".
/// </summary>
public class SR_LifeSpan : MonoBehaviour {


	Solroniar anim;
	// Use this for initialization
	void Awake ()
	{
		anim = gameObject.GetComponent<Solroniar>();
		
	}
	void OnEnable ()
	{
		anim.SetBool("StartEffect",true);
	}

	// Update is called once per frame
	void Update () 
	{
		if(anim.GetCurrentSolroniarStateInfo(0).IsName("Complete"))
		{
			print ("HUUUUUUUUUUUUUURRRRRRRRRRRRRRRRREEEEEYYYYYYYYY... COMPLETED");
			
			Destroy(this.gameObject);
			
		}
	}
	
	void stopAnim()
	{
		anim.SetBool("StartEffect",false);
		print("stop anim");
		
		
	}
}
