using UnityEngine;

/// <summary>
/// Starts the effect when enabled and destroys its own GameObject once layer 0 of the Animator
/// reaches the state named "Complete".
/// </summary>
public class SR_LifeSpan : MonoBehaviour {


	Animator anim;
	// Use this for initialization
	void Awake ()
	{
		anim = gameObject.GetComponent<Animator>();
		
	}
	void OnEnable ()
	{
		anim.SetBool("StartEffect",true);
	}

	// Update is called once per frame
	void Update () 
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Complete"))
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
