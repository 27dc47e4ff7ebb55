using UnityEngine;




/// <summary>
/// Start and Update are empty, so this component does nothing while running.
/// </summary>
public class GradeFish : MonoBehaviour
{
	




    // Use this for initialization
    void Start()
    {
       
	}
	
	// Update is called once per frame
	void Update()
    {
	
	}


}
