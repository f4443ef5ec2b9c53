/*
 * Blinks the sprite by setting its alpha to 1, then to 0, 0.2 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class ReadyEffect : MonoBehaviour {

	private GameObject red;

	// Use this for initialization
	void Start()
	{
		StartCoroutine (readyEff());
	}

	IEnumerator readyEff()
	{
		
		yield return new WaitForSeconds (0.2f);

		gameObject.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);

		yield return new WaitForSeconds (0.2f);

		gameObject.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);

		// Each run starts a fresh coroutine before ending, which gives a 0.4 second cycle.
		StartCoroutine (readyEff());
	}
	// Update is called once per frame
	void Update () 
	{				
	}
}
