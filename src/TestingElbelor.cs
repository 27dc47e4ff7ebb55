/*
 * Start writes fixed text to a TextMesh. PlacePetsRandomly records the first six pets' positions,
 * hides the pets and starts randomizePets. That coroutine puts a randomly drawn remaining pet on
 * each recorded position in turn, one per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestingElbelor : MonoBehaviour {

	public TextMesh tex;
	// Use this for initialization
	void Start () {
		tex.text = "daodadadak\nSFKSJFLSFKL";
	}

	public List<GameObject> pets;
	public List<Vector3> positions=new List<Vector3>();
	public List<GameObject> val = new List<GameObject>();
	void PlacePetsRandomly()
	{
		for (int i = 0; i < 6; i++) {
			positions.Add(pets[i].transform.position);
			val.Add(pets[i]);
			val[i].SetActive(false);
		}
		StartCoroutine(randomizePets());
	}

	IEnumerator randomizePets()
	{

		for(int i=0;i<6;){
			yield return new WaitForSeconds(0f);
			// The upper bound is exclusive and val shrinks each pass, so each pet is placed once.
			int randVal=Random.Range(0,	val.Count);
			Debug.Log("randVal "+randVal+val[randVal].name+" oldPos "+val[randVal].transform.position);
			val[randVal].transform.position = positions[i];
			val[randVal].SetActive(true);
			print("newPos"+ val[randVal].transform.position);
			val.RemoveAt(randVal);

			i++;
		}
	}
}
