/*
 * Loops the material's texture offset horizontally, restores the starting offset on disable, and
 * starts two particle systems at sorting order 50.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;
    private Vector2 savedOffset;
    // Use this for initialization
    void Start () {
		savedOffset = 
				GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");

		GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find("collision").GetComponent<ParticleSystem>().Play();
				GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		// Repeat wraps the offset into 0 to 1; for example, speed 0.2 at time 7 gives 0.4.
		float x = Mathf.Repeat (Time.time * speed, 1);
		Debug.Log("X1 :"+x);
		Vector2 offset = new Vector2 (x, 0f);
		// Writing to sharedMaterial affects every renderer sharing it; OnDisable puts the starting
		// offset back.
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex",offset);
	}
	
	void OnDisable () {
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex",savedOffset);
	}
}
