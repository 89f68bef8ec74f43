/// <summary>
/// Each frame, turns the object about each enabled local axis by speed × deltaTime degrees, so
/// speed is in degrees per second. When more than one axis is enabled, the rotations are applied
/// one after another.
/// </summary>
public class ObjectRotation : UnityEngine.MonoBehaviour
{
	public float speed;

	public bool x;

	public bool y;

	public bool z;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.x)
		{
			base.transform.Rotate(this.speed * UnityEngine.Time.deltaTime, 0f, 0f);
		}
		if (this.y)
		{
			base.transform.Rotate(0f, this.speed * UnityEngine.Time.deltaTime, 0f);
		}
		if (this.z)
		{
			base.transform.Rotate(0f, 0f, this.speed * UnityEngine.Time.deltaTime);
		}
	}
}
