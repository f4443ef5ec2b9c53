/*
 * These tests drive the game's behaviours through whole engine frames and assert on what they
 * leave in the scene. Each test starts with Level, which unloads the old scene, plays one frame
 * with the pointer up and builds the shared Arrow and Task objects. Press, DragTo and Release then
 * move the pointer and play frames, so OnMouseDown, OnMouseDrag and OnMouseUp arrive in that
 * order. The scene, the clock and Bill.index are static and carry over from test to test, which is
 * why parallel runs are turned off. The checks read sprite alpha, parents, positions, scales and
 * the played flags of particles and audio.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static GameObject Make(string name, string tag, float x, float y, params Type[] types)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		foreach (Type type in types)
		{
			o.AddComponent(type);
		}
		return o;
	}

	/// <summary>
	/// A new scene of that level, the pointer up, with a dark Arrow and the Task cheer.
	/// </summary>
	static void Level(int level)
	{
		Engine.Unload();
		// Unload does not reset the engine's record of the last pointer state. This frame with the
		// pointer up clears it, so the next Press counts as a new press and sends OnMouseDown, not
		// OnMouseDrag. No OnMouseUp reaches anyone, because the pressed object was cleared by
		// Unload.
		Engine.mouseHeld = false;
		Engine.Frame();
		// The level is set before the objects are made, and their Start runs only in the next
		// frame, so Start reads the new level.
		Application.loadedLevel = level;
		// Arrow starts at alpha 0, so reading 1 later shows that a script lit it.
		Make("Arrow", "Untagged", 0, 5, typeof(tk2dSprite)).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		Make("Task", "Untagged", 0, 6, typeof(ParticleSystem), typeof(AudioSource));
	}

	static void Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.mouseHeld = true;
		// Within this frame, queued Start calls run before the press is checked, so behaviours
		// made just before get Start ahead of OnMouseDown.
		Engine.Frame();
	}

	static void DragTo(float x, float y, int frames)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Run(frames);
	}

	static void Release()
	{
		Engine.mouseHeld = false;
		// After the OnMouseUp frame, the 30 frames give 0.6 s of engine time before the checks.
		Engine.Run(30);
	}

	static float Alpha(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dSprite>().color.a;
	}

	static bool Cheered()
	{
		GameObject task = GameObject.Find("Task");
		return task.GetComponent<ParticleSystem>().played && task.GetComponent<AudioSource>().played;
	}

	/// <summary>
	/// Drags the item at (0, 0) onto the target at (5, 0), which takes it with a cheer.
	/// </summary>
	static void DropInto(GameObject target, GameObject item)
	{
		Press(0, 0);
		// Triggers are tested after the mouse messages in the same frame. An item moved during
		// OnMouseDrag is therefore checked against the target's box in this one frame.
		DragTo(5, 0, 1);
		Release();
		Assert.True(Cheered());
		Assert.Same(target.transform, item.transform.parent);
	}

	static void Near(float x, float y, Vector3 actual)
	{
		// A precision of 2 rounds both values to two decimals before comparing them, so 0.004
		// matches 0.
		Assert.Equal(x, actual.x, 2);
		Assert.Equal(y, actual.y, 2);
	}

	[Fact]
	public void WrapperDraggedOntoTheBinDropsIntoIt()
	{
		Level(1);
		GameObject bin = Make("Bin", "Untagged", 5, 0, typeof(BoxCollider), typeof(CollisionScript));
		GameObject wrap = Make("Wrap1", "wrap", 0, 0, typeof(Drag), typeof(tk2dSprite));
		Press(0, 0);
		Assert.Equal(1, Alpha("Arrow"));
		DragTo(5, 0, 1);
		Release();
		Assert.Equal(0, Alpha("Arrow"));
		Assert.True(Cheered());
		Assert.Same(bin.transform, wrap.transform.parent);
		Near(-0.01659638f, -0.1378205f, wrap.transform.localPosition);
		Assert.Null(wrap.GetComponent<Drag>());
	}

	/// <summary>
	/// Level 1 with the brush at (0, 0), the five dirt spots in their boxes and their dark arrows.
	/// </summary>
	static void BrushScene()
	{
		Level(1);
		// These are the x positions of the five spots. Each arrow sits at y 0 and its D object
		// sits below it, at y -2.3.
		float[] spots = { -2, 1, 5, 9, 12 };
		for (int i = 1; i <= 5; i++)
		{
			Make("Arrow" + i, "Untagged", spots[i - 1], 0, typeof(tk2dSprite)).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Make("D" + i, "Untagged", spots[i - 1], -2.3f, typeof(tk2dSprite));
		}
		Make("G", "Untagged", 0, -10);
		Make("Brush", "Untagged", 0, 0, typeof(Drag), typeof(tk2dSprite));
	}

	[Fact]
	public void BrushScrubsTheDirtAway()
	{
		BrushScene();
		Press(0, 0);
		Assert.Equal(1, Alpha("Arrow1"));
		// The 210 frames hold the brush over the first spot for 4.2 s of engine time.
		DragTo(-2, -2.3f, 210);
		Assert.True(Alpha("D1") <= 0);
		Assert.Equal(0, Alpha("Arrow1"));
		Assert.Same(GameObject.Find("G").transform, GameObject.Find("D1").transform.parent);
		Assert.False(GameManager.Instance.b1);
	}

	[Fact]
	public void BrushFadesOnlyTheSpotUnderItAndArrow5StaysWhileD5Fades()
	{
		BrushScene();
		Press(0, 0);
		// The point (0, 3) is above every spot, so all five are expected to keep alpha 1.
		DragTo(0, 3, 10);
		for (int i = 1; i <= 5; i++)
		{
			Assert.Equal(1, Alpha("D" + i));
		}
		DragTo(12, -2.3f, 10);
		// After 10 frames (0.2 s) over the fifth spot, its alpha is expected to be only partly
		// lowered.
		Assert.InRange(Alpha("D5"), 0.9f, 0.99f);
		Assert.Equal(1, Alpha("Arrow5"));
	}

	[Fact]
	public void FoodDraggedOntoTheTrolliLandsInIt()
	{
		Level(2);
		GameObject trolli = Make("Trolli", "Untagged", 5, 0, typeof(BoxCollider), typeof(FoodColl));
		GameObject food = Make("Apple", "food", 0, 0, typeof(Drag), typeof(tk2dSprite));
		DropInto(trolli, food);
		Assert.InRange(food.transform.localPosition.x, -0.2279188f, 1f);
		Assert.InRange(food.transform.localPosition.y, -0.05587769f, 0.3904856f);
	}

	[Fact]
	public void ClothLightsTheArrowWhileHeldAndGoesHome()
	{
		Level(3);
		GameObject cloth = Make("Shirt", "cloth", 2, 1, typeof(Drag), typeof(tk2dSprite));
		Press(2, 1);
		Assert.Equal(1, Alpha("Arrow"));
		Assert.Equal(50, cloth.GetComponent<tk2dSprite>().SortingOrder);
		DragTo(4, 4, 3);
		Near(4, 4, cloth.transform.position);
		Release();
		Assert.Equal(0, Alpha("Arrow"));
		Near(2, 1, cloth.transform.position);
	}

	[Fact]
	public void SportItemLandsInTheTrolliAndItem12Shrinks()
	{
		Level(4);
		GameObject trolli = Make("Trolli", "Untagged", 5, 0, typeof(BoxCollider), typeof(SportColl));
		GameObject item = Make("Item12", "sport", 0, 0, typeof(Drag), typeof(tk2dSprite));
		DropInto(trolli, item);
		Near(0.6f, 0.6f, item.transform.localScale);
		Near(0.2992592f, 0.2450007f, item.transform.localPosition);
	}

	[Fact]
	public void ObjectsArePlacedOnTheBillOneByOne()
	{
		Level(5);
		Make("Bill", "Untagged", -3, 1, typeof(Bill));
		GameObject first = Make("Obj1", "Untagged", 3, -3, typeof(Drag), typeof(tk2dSprite));
		Press(3, -3);
		Assert.Equal(1, Alpha("Arrow"));
		Near(-3.368867f, 1.842734f, GameObject.Find("Arrow").transform.position);
		DragTo(-3, 1, 1);
		Release();
		Assert.True(Cheered());
		Assert.Equal(0, Alpha("Arrow"));
		Near(-3.474604f, 1.408357f, first.transform.localPosition);
		Make("Obj2", "Untagged", 3, -3, typeof(Drag), typeof(tk2dSprite));
		Press(3, -3);
		Assert.Equal(1, Alpha("Arrow"));
	}

	[Fact]
	public void OnlyTheObjectsTaggedForThemAreTaken()
	{
		Level(1);
		GameObject food = Make("Apple", "food", 0, 0, typeof(BoxCollider), typeof(tk2dSprite));
		Make("Bin", "Untagged", 0, 0, typeof(BoxCollider), typeof(CollisionScript));
		// Frame order is Start, then the pointer, then triggers, so the overlap is reported in the
		// first of these two frames. An object not taken by then is expected to stay without a
		// parent.
		Engine.Run(2);
		Assert.Null(food.transform.parent);

		Level(2);
		GameObject ball = Make("Ball", "sport", 0, 0, typeof(BoxCollider), typeof(tk2dSprite));
		Make("Trolli", "Untagged", 0, 0, typeof(BoxCollider), typeof(FoodColl));
		Engine.Run(2);
		Assert.Null(ball.transform.parent);

		Level(4);
		food = Make("Apple", "food", 0, 0, typeof(BoxCollider), typeof(tk2dSprite));
		Make("Trolli", "Untagged", 0, 0, typeof(BoxCollider), typeof(SportColl));
		Engine.Run(2);
		Assert.Null(food.transform.parent);
		Assert.False(Cheered());
	}

	[Fact]
	public void OnlyObjOfTheBillIndexIsPlaced()
	{
		Level(5);
		Make("Bill", "Untagged", -3, 1, typeof(Bill));
		// Level does not reset Bill.index, so the name is built from its current value to get an
		// object that is not the next one.
		GameObject other = Make("Obj" + (Bill.index + 1), "Untagged", 3, -3, typeof(Drag), typeof(tk2dSprite));
		Press(3, -3);
		Assert.Equal(0, Alpha("Arrow"));
		DragTo(-3, 1, 1);
		Release();
		Assert.False(Cheered());
		Assert.NotNull(other.GetComponent<Drag>());
	}

	[Fact]
	public void DragEventsReachTheirListeners()
	{
		Level(0);
		Drag drag = Make("Thing", "Untagged", 0, 0, typeof(Drag)).GetComponent<Drag>();
		string heard = "";
		drag.ActionDownEvent += () => heard += "down ";
		drag.ActionMoveEvent += () => heard += "move ";
		drag.ActionUpEvent += () => heard += "up";
		Press(0, 0);
		DragTo(1, 1, 1);
		Release();
		Assert.Equal("down move up", heard);
	}

	[Fact]
	public void RotateAxixTurnsWithThePointer()
	{
		Level(0);
		GameObject wheel = Make("Wheel", "Untagged", 0, 0, typeof(BoxCollider), typeof(RotateAxix));
		// The press lands inside the box, whose half size is 0.5. Dragging to (0, 0.4) sweeps a
		// quarter turn about the centre, so right is expected to point along +y.
		Press(0.4f, 0);
		DragTo(0, 0.4f, 1);
		Near(0, 1, wheel.transform.right);
	}

	[Fact]
	public void TweenedEffectsMoveScaleAndTurn()
	{
		Level(0);
		GameObject down = Make("Down", "Untagged", 0, 0, typeof(DownArrowEffect));
		GameObject left = Make("Left", "Untagged", 0, 0, typeof(LeftArrowEffect));
		GameObject button = Make("Button", "Untagged", 0, 0, typeof(ScaleBtnEffect));
		GameObject loop = Make("Loop", "Untagged", 0, 0, typeof(LoopRotate));
		GameObject turn = Make("Turn", "Untagged", 0, 0, typeof(Rotation));
		// The 26 frames give 0.52 s of engine time for the tweens started by these effects.
		Engine.Run(26);
		Near(0, -0.2f, down.transform.position);
		Near(0.2f, 0, left.transform.position);
		Near(1.1f, 1.1f, button.transform.localScale);
		Assert.Equal(-22.5f, loop.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(-5f, turn.transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void ReadyEffectBlinks()
	{
		Level(0);
		GameObject ready = Make("Ready", "Untagged", 0, 0, typeof(tk2dSprite), typeof(ReadyEffect));
		ready.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		// At 0.02 s a frame, these runs check the sprite after 0.3 s, then again every 0.2 s.
		Engine.Run(15);
		Assert.Equal(1, Alpha("Ready"));
		Engine.Run(10);
		Assert.Equal(0, Alpha("Ready"));
		Engine.Run(10);
		Assert.Equal(1, Alpha("Ready"));
	}

	[Fact]
	public void ScrollScriptMovesLeft()
	{
		Level(0);
		GameObject strip = Make("Strip", "Untagged", 0, 0, typeof(ScrollScript));
		// The 50 frames make one second of engine time.
		Engine.Run(50);
		Near(-3, 0, strip.transform.position);
	}

	[Fact]
	public void BackgroundScrollsAndRestoresItsOffset()
	{
		Level(0);
		Make("collision", "Untagged", 0, 0, typeof(ParticleSystem), typeof(Renderer));
		Make("partical1", "Untagged", 0, 0, typeof(ParticleSystem), typeof(Renderer));
		GameObject sky = Make("Sky", "Untagged", 0, 0, typeof(Renderer), typeof(bgScrollling));
		sky.GetComponent<bgScrollling>().speed = 0.1f;
		Material material = sky.GetComponent<Renderer>().sharedMaterial;
		material.SetTextureOffset("_MainTex", new Vector2(0.25f, 0));
		// Time.time is set directly so the frame reads a known clock. Nothing restores it, so
		// later tests go on from 12.
		Time.time = 12;
		Engine.Frame();
		Assert.Equal(0.2f, material.GetTextureOffset("_MainTex").x, 4);
		foreach (string name in new[] { "collision", "partical1" })
		{
			Assert.True(GameObject.Find(name).GetComponent<ParticleSystem>().played);
			Assert.Equal(50, GameObject.Find(name).GetComponent<Renderer>().sortingOrder);
		}
		// Unload sends OnDisable, and the test expects the offset to be back at 0.25 once that has
		// happened.
		Engine.Unload();
		Assert.Equal(0.25f, material.GetTextureOffset("_MainTex").x);
	}
}
