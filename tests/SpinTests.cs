/*
 * Adds each spin component to a fresh object, steps frames and checks the heading that results
 * against expected vectors.
 */
using UnityEngine;
using Xunit;

public class SpinTests : Level
{
	[Fact]
	public void ObjectRotationSpinsSpeedDegreesASecondAboutEachEnabledAxisXThenZ()
	{
		GameObject spun = new GameObject("Spun");
		ObjectRotation rotation = spun.AddComponent<ObjectRotation>();
		rotation.speed = 90f;
		rotation.x = true;
		rotation.z = true;
		// At 90 degrees a second for 0.5 seconds, the object turns 45 degrees about x and then 45
		// about z.
		Engine.Frame(0.5f);
		Near(new Vector3(0f, -0.707f, 0.707f), Heading(spun));
		Near(new Vector3(0.707f, 0.5f, 0.5f), spun.transform.right);
	}

	[Fact]
	public void RotateTurnsADegreeAFrameAndIsGoneAfterFiveSecondsNotBefore()
	{
		GameObject spinner = new GameObject("Spinner");
		spinner.AddComponent<rotate>();
		Frames(90);
		Near(new Vector3(1f, 0f, 0f), Heading(spinner));
		// After 90 + 155 = 245 frames the object still exists, and after 255 frames it is gone;
		// Unity's bool conversion is false for a destroyed object.
		Frames(155);
		Assert.True(spinner);
		Frames(10);
		Assert.False(spinner);
	}

	[Fact]
	public void RotateMeTurnsTheSavedSpeedAFrameAndStaysStillWithoutIt()
	{
		PlayerPrefs.SetFloat("Rotatespeed", 3f);
		GameObject spun = new GameObject("Spun");
		spun.AddComponent<rotate_me>();
		// The saved value of 3 degrees a frame over 30 frames gives the 90-degree turn checked
		// below.
		Frames(30);
		Near(new Vector3(0f, -1f, 0f), Heading(spun));
		PlayerPrefs.DeleteKey("Rotatespeed");
		Frames(10);
		Near(new Vector3(0f, -1f, 0f), Heading(spun));
	}
}
