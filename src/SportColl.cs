/*
 * When an item tagged sport enters the trigger of the object named Trolli, this plays the Task
 * effect and sound, hides the Arrow, locks the item, parents it to Trolli and bounces it to a spot
 * inside.
 */
using UnityEngine;

public class SportColl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)  {
		Debug.Log("Trigger " + gameObject.name);
		// Only the Trolli instance reacts; other objects with this script just log.
		if(this.gameObject.name == "Trolli")
		{
			if(other.tag == "sport")
			{
                GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Task").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
                // Removing Drag, the BoxCollider and the tag stops the item being dragged or
                // triggering this again.
                Destroy(other.GetComponent<Drag>());
				Destroy(other.GetComponent<BoxCollider>());
				other.tag = "Untagged";
				
				other.transform.parent = 
					GameObject.Find("Trolli").transform;
				
				other.GetComponent<tk2dSprite>().SortingOrder = 5;


				other.transform.localPosition = new Vector3(0.1059372f,1.026248f,0f);

				// Item12 also shrinks to 0.6 scale.
				if(other.name == "Item12")
				{
					iTween.ScaleTo(other.gameObject, iTween.Hash("x",0.6f,"y",0.6f,"time",0.5f,"easetype", iTween.EaseType.easeOutBounce));
					iTween.MoveTo(other.gameObject, iTween.Hash("x",0.2992592f,"y",0.2450007f,"time",0.5f,"islocal",true, "easetype", iTween.EaseType.easeOutBounce));
				}
				
				// Items in these groups get random local targets within their group's range, so
				// several items spread out under Trolli.
				if(other.name == "Item8" || other.name == "Item9" || other.name == "Item11")
				{
					iTween.MoveTo(other.gameObject, iTween.Hash("x",Random.Range(-0.031f,0.787f),"y",Random.Range(0.9420403f,0.3904856f),"time",0.5f,"islocal",true, "easetype", iTween.EaseType.easeOutBounce));
				}
				if(other.name == "Item1" || other.name == "Item2" ||other.name == "Item3" ||other.name == "Item4" ||other.name == "Item5" ||other.name == "Item6" ||other.name == "Item7" ||other.name == "Item10")
				{
				iTween.MoveTo(other.gameObject, iTween.Hash("x",Random.Range(-0.3667696f,0.1822302f),"y",Random.Range(0.03501534f,0.2223802f),"time",0.5f,"islocal",true, "easetype", iTween.EaseType.easeOutBounce));
				}
		}
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
