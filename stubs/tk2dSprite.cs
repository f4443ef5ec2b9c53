// Stand-in for 2D Toolkit's sprite, a renderer that is not rebuilt here: it only holds what the
// game sets on it.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
}
