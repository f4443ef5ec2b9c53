/*
 * Makes the object named Bin accept dragged items tagged wrap. Each item is locked into the bin
 * and bounced to a fixed local spot while the Task effects play.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("Trigger " + gameObject.name);
		if (gameObject.name == "Bin" && other.tag == "wrap") 
		{
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Task").GetComponent<AudioSource>().Play();
			// With Drag gone, its release handler no longer sends the item back to its start
			// position.
			Destroy(other.GetComponent<Drag>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.parent = GameObject.Find("Bin").transform;
			other.GetComponent<tk2dSprite>().SortingOrder = 5;
			other.transform.localPosition = new Vector3(0.1059372f, 1.026248f,0);
			
			iTween.MoveTo (other.gameObject,iTween.Hash("x",-0.01659638f,"y",-0.1378205f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		}
	}
	// Update is called once per frame
	void Update () {
			
	}
}
