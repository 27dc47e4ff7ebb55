/*
 * Scrolls one renderer material's texture each physics step, vertically when front is set, else
 * horizontally; backward or ToLeft reverse it.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {

    void FixedUpdate()
    {
        // Rebuilt from elapsed time each step, not accumulated: speed 0.5 at 4 s gives 2.
        offset = Time.time * AnimationSpeed;
		if(front)
		{
			if(backward)
				offset *= -1;

         	GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, offset);
		}
		else
		{
			if(ToLeft)
            	offset *= -1;

			GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);

        }

		if (offset >= 10f || offset <= -10)
			offset = 0;
    }
	

    public bool ToLeft, backward, front;
    public float offset;
    public float AnimationSpeed = 1.0f;
    public bool StartAnimation = true;
    public int indexValue = 0;
}
