using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		gameObject.transform.Rotate (new Vector3 (0, 0, 0));
		// The object turns to z -1080, three full turns clockwise, at 45 degrees a second, then
		// loops from the start.
		iTween.RotateTo (gameObject, iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed",45f,"easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
