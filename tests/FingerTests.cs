/*
 * Drives dragging food and the finger marker with simulated touches: a finger goes down on the
 * food's screen position, moves, then lifts, and each test checks where objects end up in world
 * units.
 */
using UnityEngine;
using Xunit;

public class FingerTests : Game {
	/// <summary>
	/// Converts world units to the screen pixels that Input.Finger takes, at 96 pixels per unit
	/// with world zero at (270, 480); world (2, 1) becomes (462, 576).
	/// </summary>
	static Vector3 Pixels (Vector3 world) { return new Vector3(world.x * 96 + 270, world.y * 96 + 480, 0); }
	
	static GameObject FoodOut () {
		Tap("MyGameController", "FeedDNA_new");
		var food = GameObject.Find("DNA_feed_new(Clone)");
		Input.Finger(true, Pixels(food.transform.position));
		Engine.Step();
		return food;
	}
	
	//the drag heads the food straight for the point the finger was clamped to
	static void Drag (GameObject food, Vector3 finger, Vector3 clamped) {
		Vector3 from = food.transform.position;
		Input.Finger(true, finger);
		Engine.Step();
		Vector3 to = food.transform.position;
		// Only the direction is checked: the food must lie on the line from its old position
		// toward the clamped point, at whatever distance it actually moved this frame.
		Assert.True(Vector3.Distance(to, Vector3.MoveTowards(from, clamped, Vector3.Distance(from, to))) < 0.001f);
	}
	
	[Fact]
	public void DraggedFoodIsEatenWhereItWasLeft () {
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40));
		var food = FoodOut();
		// A finger far beyond the top right corner should be clamped to (3.3, 5), the edge that
		// the later asserts measure against.
		Drag(food, new Vector3(2000, 2000, 0), new Vector3(3.3f, 5, 0));
		Input.Finger(false, Input.mousePosition);
		Until(() => food == null, 10);
		// Once destroyed, the food compares equal to null, but the reference still holds its last
		// transform, so its final position can still be read.
		Assert.True(Vector3.Distance(food.transform.position, new Vector3(3.3f, 5, 0)) < 0.6f);
		Assert.True(Vector3.Distance(GameObject.Find("Player").transform.position, new Vector3(3.3f, 5, 0)) < 1.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("NowDNA"));
	}
	
	[Fact]
	public void DragIsClampedAtTheEdges () {
		Launch("AEHome", ("FirstPlay", 1), ("TotalDNA", 40));
		var food = FoodOut();
		// Each far corner checks one pair of bounds, showing that x stays in -3 to 3.3 and y stays
		// in -5 to 5.
		Drag(food, new Vector3(-1000, -1000, 0), new Vector3(-3, -5, 0));
		Drag(food, new Vector3(-1000, 1000, 0), new Vector3(-3, 5, 0));
		Drag(food, new Vector3(1000, -1000, 0), new Vector3(3.3f, -5, 0));
	}
	
	[Fact]
	public void FingerMarkerFollowsAHeldFingerAndStaysWhenItLifts () {
		Launch("AEHome", ("FirstPlay", 1));
		var marker = GameObject.Find("DNA_Finger").transform;
		Input.Finger(true, Pixels(new Vector3(2, 1, 0)));
		Engine.Run(0.1f);
		Assert.Equal((2f, 1f), (marker.position.x, marker.position.y));
		Input.Finger(true, Pixels(new Vector3(-2, -1, 0)));
		Engine.Run(0.1f);
		// The finger lifts at a new point, so the marker must stay where the held finger last was
		// rather than jump to (1, 1).
		Input.Finger(false, Pixels(new Vector3(1, 1, 0)));
		Engine.Run(0.1f);
		Assert.Equal((-2f, -1f), (marker.position.x, marker.position.y));
	}
}
