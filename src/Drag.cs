/*
 * Makes a sprite draggable with the mouse and applies task rules chosen by Application.loadedLevel
 * and by the object's tag or name. A press records the grab offset, lifts the sprite to sorting
 * order 50, stops its ScaleBtnEffect pulse and shows a hint arrow. Each drag frame moves the
 * sprite under the cursor; in scenes 1 and 5 it also tests fixed world-space rectangles. A release
 * hides the arrow, restores the pulse and puts the sprite back at the local position saved in
 * Start. Scene 1 reads and clears the GameManager flags b1 to b5, and scene 5 acts only on the
 * object named by Bill.index.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity's mouse messages need a collider, and RequireComponent makes Unity add a BoxCollider with
/// this component; once that collider is removed the object can no longer be dragged.
/// </summary>
[RequireComponent(typeof (BoxCollider))]

public class Drag : MonoBehaviour {

	/// <summary>
	/// Screen-space position of the object at press time; its z is reused as the depth when the
	/// cursor is converted back to world space during the drag.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press time, added back each drag frame
	/// so the object keeps its grip point instead of jumping its centre to the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Home local position; Start overwrites any Inspector value, and each matching release branch
	/// snaps the sprite back here.
	/// </summary>
	public Vector3 pos;
	void Start()
	{
		pos=transform.localPosition;
	}
	
	void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);

		// Example: object at screen (400, 300), cursor at (410, 290): offset is the world-space
		// equivalent of 10 pixels left and 10 up, and the object stays that far from the cursor
		// while dragged.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		// Scene 1 has two draggable kinds: items tagged wrap and the object named Brush.
		if(Application.loadedLevel == 1)
		{
			if (transform.tag == "wrap") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				// Order 50 draws the held sprite over sprites with lower orders; the release
				// handler lowers it again.
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				// The ScaleBtnEffect that OnMouseUp added is taken off, iTween.Stop halts its pulse
				// and the scale is reset to 1.
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}

			// Each Brush block tests its own flag, so while several of b1 to b5 are true one press
			// shows every matching arrow; the repeated order and scale resets give the same result
			// each time.
			if (transform.name == "Brush" && GameManager.Instance.b1) 
			{
				GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
			if (transform.name == "Brush" && GameManager.Instance.b2) 
			{
				GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
			if (transform.name == "Brush" && GameManager.Instance.b3) 
			{
				GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
			if (transform.name == "Brush" && GameManager.Instance.b4) 
			{
				GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
			if (transform.name == "Brush" && GameManager.Instance.b5) 
			{
				GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
		}
		
		// Scenes 2, 3 and 4 repeat the wrap rule with the tags food, cloth and sport and the
		// single Arrow hint.
		if(Application.loadedLevel == 2)
		{
			if (transform.tag == "food") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
		}

		if(Application.loadedLevel == 3)
		{
			if (transform.tag == "cloth") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
		}

		if(Application.loadedLevel == 4)
		{
			if (transform.tag == "sport") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
			}
		}

		if (Application.loadedLevel == 5) 
		{
			Debug.Log ("1");
			// Only the item named Obj followed by Bill.index reacts, e.g. Obj2 when Bill.index is
			// 2. Other objects still follow the cursor but get no scene behaviour and are not
			// snapped back on release.
			if (transform.name == "Obj" + Bill.index) 
			{
				GameObject.Find ("Bill").GetComponent<Bill> ().downArrow (-3.368867f, 1.842734f);
				Destroy (gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(gameObject);
				this.gameObject.transform.localScale = new Vector3(1,1,1);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
			}
		}

		// The event is null when nothing has subscribed; subscribers run after the scene rules, in
		// every scene, whether or not a branch matched.
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	public event System.Action ActionDownEvent;
	
	void OnMouseDrag()
	{

		// The cursor is projected at the press-time depth, then the offset restores the grip
		// point; z is forced to 0 so the sprite stays at world z 0.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);

		// Scene 1 brush cleaning: five x ranges (-3.16 to -1.08, -0.26 to 2.44, 3.74 to 6.37, 8.05
		// to 10.47, 10.70 to 13.17) do not overlap. Each range pairs a y range with sprite D1 to
		// D5, arrow Arrow1 to Arrow5 and flag b1 to b5, so at most one sprite fades per frame; all
		// bounds are strict.
		if(Application.loadedLevel == 1)
		{
			if (transform.name == "Brush") 
			{
				if (gameObject.transform.position.x > -3.16f) 
				{
					if (gameObject.transform.position.y > -2.95f) 
					{
						if (gameObject.transform.position.x < -1.08f) 
						{
							// Unity calls OnMouseDrag every frame while the button is held, so the
							// brush also cleans while resting still in the zone. Each frame takes
							// 0.005 alpha, so an opaque D1 needs about 200 frames. On the next
							// frame Arrow1 is hidden, D1 moves under G and b1 is cleared, which
							// stops this zone while b1 stays false.
							if (gameObject.transform.position.y < -1.62f && GameManager.Instance.b1) 
							{
								Debug.Log ("Removerrrrrrrrrrrrr");
								if (GameObject.Find("D1").GetComponent<tk2dSprite>().color.a > 0) 
								{
									Debug.Log ("Remove");
									GameObject.Find("D1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("D1").GetComponent<tk2dSprite>().color.a-0.005f);
								}
								else
								{
									GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("D1").transform.parent = GameObject.Find("G").transform;
									GameManager.Instance.b1=false;
								}
							}
						}
					}
				}
			}

			// Zones 2 to 5 repeat the zone-1 rule with their own bounds, sprite, arrow and flag.
			if (transform.name == "Brush") 
			{
				if (gameObject.transform.position.x > -0.26f) 
				{
					if (gameObject.transform.position.y > -3f) 
					{
						if (gameObject.transform.position.x < 2.44f) 
						{
							if (gameObject.transform.position.y < -1.65f && GameManager.Instance.b2) 
							{
								Debug.Log ("Removerrrrrrrrrrrrr");
								if (GameObject.Find("D2").GetComponent<tk2dSprite>().color.a > 0) 
								{
									Debug.Log ("Remove");
									GameObject.Find("D2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("D2").GetComponent<tk2dSprite>().color.a-0.005f);
								}
								else
								{
									GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("D2").transform.parent = GameObject.Find("G").transform;
									GameManager.Instance.b2=false;
								}
							}
						}
					}
				}
			}
			
			if (transform.name == "Brush") 
			{
				if (gameObject.transform.position.x > 3.74f) 
				{
					if (gameObject.transform.position.y > -3f) 
					{
						if (gameObject.transform.position.x < 6.37f) 
						{
							if (gameObject.transform.position.y < -1.62f && GameManager.Instance.b3) 
							{
								Debug.Log ("Removerrrrrrrrrrrrr");
								if (GameObject.Find("D3").GetComponent<tk2dSprite>().color.a > 0) 
								{
									Debug.Log ("Remove");
									GameObject.Find("D3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("D3").GetComponent<tk2dSprite>().color.a-0.005f);
								}
								else
								{
									GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("D3").transform.parent = GameObject.Find("G").transform;
									GameManager.Instance.b3=false;
								}
							}
						}
					}
				}
			}
	
			if (transform.name == "Brush") 
			{
				if (gameObject.transform.position.x > 8.05f) 
				{
					if (gameObject.transform.position.y > -2.92f) 
					{
						if (gameObject.transform.position.x < 10.47f) 
						{
							if (gameObject.transform.position.y < -1.67f && GameManager.Instance.b4) 
							{
								Debug.Log ("Removerrrrrrrrrrrrr");
								if (GameObject.Find("D4").GetComponent<tk2dSprite>().color.a > 0) 
								{
									Debug.Log ("Remove");
									GameObject.Find("D4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("D4").GetComponent<tk2dSprite>().color.a-0.005f);
								}
								else
								{
									GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("D4").transform.parent = GameObject.Find("G").transform;
									GameManager.Instance.b4=false;
								}
							}
						}
					}
				}
			}

			if (transform.name == "Brush") 
			{
				if (gameObject.transform.position.x > 10.70f) 
				{
					if (gameObject.transform.position.y > -2.87f) 
					{
						if (gameObject.transform.position.x < 13.170f) 
						{
							if (gameObject.transform.position.y < -1.72f && GameManager.Instance.b5) 
							{
								Debug.Log ("Removerrrrrrrrrrrrr");
								if (GameObject.Find("D5").GetComponent<tk2dSprite>().color.a > 0) 
								{
									Debug.Log ("Remove");
									GameObject.Find("D5").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("D5").GetComponent<tk2dSprite>().color.a-0.005f);
								}
								else
								{
									GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("D5").transform.parent = GameObject.Find("G").transform;
									GameManager.Instance.b5=false;
								}
							}
						}
					}
				}
			}
		}
		
		// Scene 5 accepts the active item without a release: as soon as its position lies inside x
		// -4.34 to -1.77 and y -0.6 to 1.7, it is taken.
		if (Application.loadedLevel == 5) 
		{
			if (transform.name == "Obj" + Bill.index) 
			{
				if (gameObject.transform.position.x > -4.34f) 
				{
					if (gameObject.transform.position.y > -0.6f) 
					{
						if (gameObject.transform.position.x < -1.77f) 
						{
							if (gameObject.transform.position.y < 1.7f) 
							{
								GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
								GameObject.Find("Task").GetComponent<AudioSource>().Play();
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
								// Destroy takes effect at the end of the frame, so the rest of
								// this call still runs and ActionMoveEvent still fires once. After
								// that no release handler runs, so the item keeps the fixed local
								// position set below instead of returning to pos.
								Destroy(gameObject.GetComponent<Drag>());
								Destroy(gameObject.GetComponent<BoxCollider>());
								gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
								gameObject.transform.localPosition = new Vector3(-3.474604f,1.408357f,0);
								GameObject.Find ("Bill").GetComponent<Bill> ().secondM ();
							}
						}
					}
				}
			}
		}

		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}

	public event System.Action ActionMoveEvent;
	
	void OnMouseUp()
	{
		// The cursor is made visible on every release, in any scene.
		Cursor.visible = true;
		
		if(Application.loadedLevel == 1)
		{
			if (transform.tag == "wrap") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				// Added without a check because the matching press branch destroyed the earlier
				// one; this restarts the pulse that the press stopped.
				gameObject.AddComponent<ScaleBtnEffect>();
				// Returning to pos sends a wrap item home when it is dropped anywhere but the Bin;
				// a drop on the Bin has already removed this component.
				gameObject.transform.localPosition = pos ;
			}
			// Once b1 to b5 are all false, no Brush block runs and the brush stays where it is
			// released.
			if (transform.name == "Brush" && GameManager.Instance.b1) 
			{
				// Guarded because several Brush blocks can run on one release, and each would
				// otherwise add another copy.
				if (gameObject.GetComponent<ScaleBtnEffect>() == null)
				{
					gameObject.AddComponent<ScaleBtnEffect>();
				}
				GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				gameObject.transform.localPosition = pos ;
			}

			if (transform.name == "Brush" && GameManager.Instance.b2) 
			{
				GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				if (gameObject.GetComponent<ScaleBtnEffect>() == null)
				{
					gameObject.AddComponent<ScaleBtnEffect>();
				}
				gameObject.transform.localPosition = pos ;
			}

			if (transform.name == "Brush" && GameManager.Instance.b3) 
			{
				GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				if (gameObject.GetComponent<ScaleBtnEffect>() == null)
				{
					gameObject.AddComponent<ScaleBtnEffect>();
				}
				gameObject.transform.localPosition = pos ;
			}

			if (transform.name == "Brush" && GameManager.Instance.b4) 
			{
				GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				if (gameObject.GetComponent<ScaleBtnEffect>() == null)
				{
					gameObject.AddComponent<ScaleBtnEffect>();
				}
				gameObject.transform.localPosition = pos ;
			}

			if (transform.name == "Brush" && GameManager.Instance.b5) 
			{
				GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 6;
				if (gameObject.GetComponent<ScaleBtnEffect>() == null)
				{
					gameObject.AddComponent<ScaleBtnEffect>();
				}
				gameObject.transform.localPosition = pos ;
			}
		}
		
		if(Application.loadedLevel == 2)
		{
			if (transform.tag == "food") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				gameObject.AddComponent<ScaleBtnEffect>();
				gameObject.transform.localPosition = pos ;
			}
		}

		if(Application.loadedLevel == 3)
		{
			if (transform.tag == "cloth") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				gameObject.AddComponent<ScaleBtnEffect>();
				gameObject.transform.localPosition = pos ;
			}
		}

		if(Application.loadedLevel == 4)
		{
			if (transform.tag == "sport") 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				gameObject.AddComponent<ScaleBtnEffect>();
				gameObject.transform.localPosition = pos ;
			}
		}

		if (Application.loadedLevel == 5) 
		{
			// Only the active item is restored; an accepted item lost this component during the
			// drag and never gets here.
			if (transform.name == "Obj" + Bill.index) 
			{
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
				gameObject.GetComponent<tk2dSprite>().SortingOrder = 2;
				gameObject.AddComponent<ScaleBtnEffect>();
				gameObject.transform.localPosition = pos ;
			}
		}

		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
	
	
	public event System.Action ActionUpEvent;
}
