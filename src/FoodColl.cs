/*
 * Makes the object named Trolli accept dragged items tagged food. Each item is locked under Trolli
 * and bounced to a random local spot while the Task effects play.
 */
using UnityEngine;

public class FoodColl : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("Trigger " + gameObject.name);
		if (gameObject.name == "Trolli" && other.tag == "food") 
		{
			GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Task").GetComponent<AudioSource>().Play();
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			// After untagging, neither this check nor Drag's scene-2 food branches match the item
			// again.
			other.tag = "Untagged";
			other.transform.parent = GameObject.Find("Trolli").transform;
			other.GetComponent<tk2dSprite>().SortingOrder = 5;
			other.transform.localPosition = new Vector3(0.1059372f, 1.026248f,0);
			
			// Float Random.Range can return either bound, so x lands in -0.228 to 1 and y in
			// -0.056 to 0.39.
			iTween.MoveTo (other.gameObject,iTween.Hash("x",UnityEngine.Random.Range(-0.2279188f,1f),"y",UnityEngine.Random.Range(-0.05587769f,0.3904856f),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
