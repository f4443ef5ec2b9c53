using UnityEngine;

public class Bill : MonoBehaviour {

	/// <summary>
	/// Only Obj{index} may be placed on the bill now; it starts at Obj1.
	/// </summary>
	public static int index = 1;

	public void downArrow(float x, float y)
	{
		GameObject arrow = GameObject.Find("Arrow");
		arrow.transform.position = new Vector3(x, y, 0);
		arrow.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
	}

	public void secondM()
	{
		index++;
	}
}
