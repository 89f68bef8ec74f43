/*
 * Builds a car from a body, a route of child waypoints and either TrafficScript or
 * WayPointsCSharp, then steps frames and checks what follows. Per-frame speeds are measured from
 * how far the car moves in each frame. The cases cover speeding up, the speed limit, steering to a
 * waypoint, braking for tagged objects ahead, signal triggers and the route wrapping round.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests : Level
{
	/// <summary>A car at the origin heading along z, with TrafficScript or WayPointsCSharp and its route loaded.</summary>
	private static GameObject Car(bool traffic, params Vector3[] points)
	{
		GameObject car = Body("Car", new Vector3(0f, 0f, 0f), 1f);
		GameObject route = new GameObject("Route");
		foreach (Vector3 point in points)
		{
			GameObject waypoint = new GameObject("Point");
			waypoint.transform.position = point;
			waypoint.transform.parent = route.transform;
		}
		// Casting to object lets the conditional pick either component type, and dynamic lets the
		// code below set the same-named members on whichever was chosen.
		dynamic script = traffic ? car.AddComponent<TrafficScript>() : (object)car.AddComponent<WayPointsCSharp>();
		script.targetPoints = route;
		script.waypoints = new Transform[points.Length];
		script.loadTargets();
		// Checking the last slot against the last child shows that loadTargets fills the array in
		// child order.
		Assert.Same(route.transform.GetChild(points.Length - 1), script.waypoints[points.Length - 1]);
		return car;
	}

	/// <summary>Runs frames and gives the speed in each, from how far the car moved.</summary>
	private static float[] Speeds(GameObject car, int frames) => Enumerable.Range(0, frames).Select(i =>
	{
		Vector3 before = car.transform.position;
		Frames(1);
		Vector3 moved = car.transform.position - before;
		// The length of the displacement divided by Frame gives units per second; a car that did
		// not move gives 0.
		return MathF.Sqrt(moved.x * moved.x + moved.y * moved.y + moved.z * moved.z) / Frame;
	}).ToArray();

	[Fact]
	public void TrafficCarGainsSpeedToItsLimitSteersToItsWaypointAndStopsOnATrigger()
	{
		GameObject car = Car(true, new Vector3(40f, 0f, 40f));
		float[] speeds = Speeds(car, 20);
		// 0.64 and then 1.28 show that speed rises by 0.64 each frame from rest.
		Assert.Equal(0.64f, speeds[0], 0.01f);
		Assert.Equal(1.28f, speeds[1], 0.01f);
		Assert.Equal(speeds[18], speeds[19], 0.01f);
		Assert.True(speeds[19] < 11f);
		Frames(60);
		Near(Toward(car.transform.position, new Vector3(40f, 0f, 40f)), Heading(car));
		// A trigger body placed on the car should deactivate the car within one frame.
		Body("Zone", car.transform.position, 1f).GetComponent<Collider>().isTrigger = true;
		Frames(1);
		Assert.False(car.activeSelf);
	}

	[Theory]
	[InlineData(true, "Trafic", true)]
	[InlineData(true, "Truck", false)]
	[InlineData(false, "Hardle", true)]
	[InlineData(false, "Truck", true)]
	[InlineData(false, "Trafic", false)]
	public void CarStopsShortOfABrakingObjectAheadAndGoesOnWhenClear(bool traffic, string tag, bool stops)
	{
		GameObject car = Car(traffic, new Vector3(0f, 0f, 1000f));
		GameObject ahead = Body("Ahead", new Vector3(0f, 0f, 15f), 1f, tag);
		float[] speeds = Speeds(car, 150);
		// A speed of 9 marks slowing for the object. TrafficScript stops only for "Trafic" here,
		// and WayPointsCSharp for "Hardle" and "Truck" but not "Trafic".
		Assert.Equal(stops, speeds.Any(s => MathF.Abs(s - 9f) < 0.01f));
		Assert.Equal(stops, car.transform.position.z < 14f);
		Assert.Equal(stops, speeds[149] == 0f);
		ahead.SetActive(false);
		Assert.True(Speeds(car, 1)[0] > 0f);
	}

	/// <summary>At a height of -1.5 the signal is below the rays, so none of them meets it.</summary>
	[Theory]
	[InlineData(0f)]
	[InlineData(-1.5f)]
	public void VehicleDrivesToItsWaypointAndASignalSlowsItAndMovesItOn(float signalHeight)
	{
		GameObject car = Car(false, new Vector3(0f, 0f, 8f), new Vector3(30f, 0f, 8f));
		// The signal is a trigger at the first waypoint; passing it should slow the car and send
		// it on towards (30, 0, 8).
		Body("Signal", new Vector3(0f, signalHeight, 8f), 1f, "signal").GetComponent<Collider>().isTrigger = true;
		float[] speeds = Speeds(car, 60);
		Assert.Equal(0.64f, speeds[0], 0.01f);
		Assert.Contains(speeds, s => MathF.Abs(s - 9f) < 0.01f);
		Assert.True(speeds.Skip(20).Min() < 5f);
		Frames(100);
		Assert.True(Heading(car).x > 0.95f);
	}

	[Fact]
	public void RouteWrapsToItsFirstWaypointAfterItsLast()
	{
		GameObject car = Car(false, new Vector3(-100f, 0f, 0f), new Vector3(100f, 0f, 0f));
		// Parked 50 below the path, the signal is out of the car's reach until it is moved onto
		// the car.
		GameObject signal = Body("Signal", new Vector3(0f, -50f, 0f), 1f, "signal");
		signal.GetComponent<Collider>().isTrigger = true;
		Frames(50);
		Assert.True(Heading(car).x < -0.95f);
		for (int i = 0; i < 2; i++)
		{
			// Each one-frame visit by the signal advances the route. The first moves the car on to
			// +x, and the second wraps it back to the first waypoint at -x.
			signal.transform.position = car.transform.position;
			Frames(1);
			signal.transform.position = new Vector3(0f, -50f, 0f);
			Frames(50);
			Assert.True(Heading(car).x * (i == 0 ? 1f : -1f) > 0.95f);
		}
	}

	[Theory]
	[InlineData(true, 0.7f)]
	[InlineData(true, 0f)]
	[InlineData(false, 0.7f)]
	[InlineData(false, 0f)]
	public void ObstacleMetByTheRightOrCentreRayAloneBrakes(bool traffic, float side)
	{
		GameObject car = Car(traffic, new Vector3(0f, 0f, 1000f));
		Body("Ahead", new Vector3(side, 0.5f, 15f), 0.3f, traffic ? "Trafic" : "Hardle");
		Frames(150);
		Assert.True(car.transform.position.z < 14f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HeadingAlongXAnObstacleHalfAUnitAsideBrakes(bool traffic)
	{
		GameObject car = Car(traffic, new Vector3(1000f, 0f, 0f));
		// Turning 90 degrees about y points the car along +x, so the obstacle sits 0.5 to one side
		// in z.
		car.transform.Rotate(0f, 90f, 0f);
		Body("Ahead", new Vector3(15f, 0.5f, 0.5f), 0.3f, traffic ? "Trafic" : "Hardle");
		Frames(150);
		Assert.True(car.transform.position.x < 14f);
	}
}
