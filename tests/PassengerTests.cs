/*
 * Checks three passenger scripts through stub frames: PassangerScript's walk clip, Passenger's
 * isReached flag, and PassengerExitAI walking a passenger to the object tagged Hardle and then
 * removing it.
 */
using UnityEngine;
using Xunit;

public class PassengerTests : Level
{
	[Fact]
	public void PassangerScriptRunsTheWalkClipAtSpeedThreeWhileAnimationPlayIsSet()
	{
		GameObject passenger = new GameObject("Passenger");
		Animation animation = passenger.AddComponent<Animation>();
		animation.AddClip("Walk Animation");
		PassangerScript script = passenger.AddComponent<PassangerScript>();
		Frames(1);
		Assert.Equal(3f, animation["Walk Animation"].speed);
		Assert.False(animation.IsPlaying("Walk Animation"));
		script.animationPlay = true;
		Frames(1);
		Assert.True(animation.IsPlaying("Walk Animation"));
	}

	[Fact]
	public void PassengerHasNotReachedAfterStart()
	{
		Passenger passenger = new GameObject("Passenger").AddComponent<Passenger>();
		// The flag is set before the first frame, so the reset seen afterwards must come from
		// Start.
		passenger.isReached = true;
		Frames(1);
		Assert.False(passenger.isReached);
	}

	[Fact]
	public void LeavingPassengerWalksToTheHardleAndIsGoneAfterTenSeconds()
	{
		Vector3 stop = new Vector3(30f, 0f, 0f);
		new GameObject("Stop") { tag = "Hardle" }.transform.position = stop;
		GameObject passenger = new GameObject("Passenger");
		GameObject body = new GameObject("Body");
		body.transform.parent = passenger.transform;
		Animation walk = body.AddComponent<Animation>();
		walk.AddClip("Walk");
		passenger.AddComponent<PassengerExitAI>();
		// Fifty frames make one second. After it, the walk clip is expected to be playing and the
		// passenger to face the stop.
		Frames(50);
		Assert.Equal(1.5f, walk["Walk"].speed);
		Assert.True(walk.IsPlaying("Walk"));
		Vector3 before = passenger.transform.position;
		Near(Toward(before, stop), Heading(passenger));
		Frames(1);
		// One more frame at 2 units per second moves it 0.04 along that heading.
		Near(before + Toward(before, stop) * (2f * Frame), passenger.transform.position);
		Frames(445);
		Assert.True(passenger);
		// The passenger is still present after 496 frames (9.92 s) and gone after 506 (10.12 s),
		// so its removal must fall in that window.
		Frames(10);
		Assert.False(passenger);
	}
}
