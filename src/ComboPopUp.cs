/*
 * Spawns a combo popup prefab for combos above four, plays a sound and destroys the popup after
 * two seconds; displayCombo must run as a coroutine. Start publishes the instance as obj, and the
 * static IsColorBombUsed flag forces skin[1] for one popup and is then cleared.
 */
using UnityEngine;
using System.Collections;

public class ComboPopUp : MonoBehaviour 
{
	Vector3 oriScale;
	Vector3 newSize;
	TextMesh combotxt;
	public GameObject[] skin;
	public static ComboPopUp obj;
	public static bool IsColorBombUsed;
	
	GameObject comboObj;
	
	[HideInInspector]
	public int skinIndex;
	
	void Start()
	{
		obj=this;
		combotxt=gameObject.GetComponent<TextMesh>();
		newSize = Vector3.Scale(oriScale, new Vector3(2.3f,2.3f,2.3f));
	}
	
	public IEnumerator displayCombo(int num)
	{
		// The index is num-4 capped at the last skin: with three skins, num 6 gives 2 and num 9
		// also gives 2.
		if (num>4)
		{
			if (num-4 > skin.Length-1)
			{
				skinIndex = skin.Length-1;
			}else
			{
				skinIndex = num-4;
			}
			
			
			if (comboObj != null)
			{
				Destroy(comboObj);
			}
			
			if(IsColorBombUsed)
			{
				IsColorBombUsed = false;
				skinIndex = 1;
				comboObj =(GameObject) Instantiate(skin[skinIndex],new Vector3(-18.24674f,-5f,-7f),Quaternion.identity);
				skinIndex = 0;
			}else
			{
				comboObj =(GameObject) Instantiate(skin[skinIndex],new Vector3(-18.24674f,-5f,-7f),Quaternion.identity);
			}


				RPlayer.obj.PlaySource3Clip(0, 1000);
				
			
			
			// A later combo's popup replaces this one and is left to its own call.
			GameObject shown = comboObj;
			yield return new WaitForSeconds(2f);
			Destroy(shown);
			if (comboObj == shown) comboObj = null;
		}
	}
	
}
