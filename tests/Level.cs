using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh level and builds the GameObjects that a scene would hold.</summary>
public abstract class Level
{
	protected const float Frame = 0.02f;

	protected Level()
	{
		Application.LoadLevel("Test");
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(Frame);
		}
	}

	protected static GameObject Body(string name, Vector3 position, float radius, string tag = "Untagged")
	{
		GameObject body = new GameObject(name) { tag = tag };
		body.transform.position = position;
		body.AddComponent<Collider>().radius = radius;
		return body;
	}

	protected static Vector3 Heading(GameObject gameObject) => gameObject.transform.TransformDirection(Vector3.forward);

	protected static Vector3 Toward(Vector3 from, Vector3 to)
	{
		Vector3 d = to - from;
		return d * (1f / System.MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z));
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.01f);
		Assert.Equal(expected.y, actual.y, 0.01f);
		Assert.Equal(expected.z, actual.z, 0.01f);
	}
}
