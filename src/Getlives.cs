/*
 * Shows LifeTimer's countdown text in a TextMesh every frame, logging it too.
 */
using UnityEngine;

public class Getlives : MonoBehaviour 
{
	public TextMesh disptimer;
	
	void Update()
	{
		print("time left" + LifeTimer.SHOW_COUNTDOWN_TIME);
		disptimer.text=LifeTimer.SHOW_COUNTDOWN_TIME;
	}
}
