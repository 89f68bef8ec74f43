/// <summary>
/// Moves the object along a waypoint route, casting three forward rays of length 8 each Update. A
/// ray hitting a collider tagged Hardle or Truck sets state 1. Entering a trigger tagged signal
/// sets state 2 and advances WPindexPointer, wrapping past the end, so with four waypoints index 3
/// goes to 0. Any state of 1 or more runs Slow, which multiplies speed by inertia each frame and
/// returns to state 0 once speed is at or below minSpeed. Rays clear only state 1. The waypoint is
/// read at the end of Update, so Accell uses a new index from the next frame.
/// </summary>
public class WayPointsCSharp : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject targetPoints;

	public UnityEngine.Transform[] waypoints;

	public float accel = 0.8f;

	public float inertia = 0.9f;

	public float speedLimit = 10f;

	public float minSpeed = 1f;

	public float rotationDamping = 6f;

	public bool smoothRotation = true;

	private float currentSpeed;

	private int functionState;

	private UnityEngine.Transform waypoint;

	private int WPindexPointer;

	private UnityEngine.RaycastHit hit;

	private UnityEngine.Ray myRay;

	private void Start()
	{
		this.functionState = 0;
	}

	private void Update()
	{
		this.rayCastFunction();
		if (this.functionState == 0)
		{
			this.Accell();
		}
		if (this.functionState >= 1)
		{
			this.Slow();
		}
		this.waypoint = this.waypoints[this.WPindexPointer];
	}

	public void loadTargets()
	{
		for (int i = 0; i < this.waypoints.Length; i++)
		{
			this.waypoints[i] = this.targetPoints.gameObject.transform.GetChild(i);
		}
	}

	private void rayCastFunction()
	{
		UnityEngine.Vector3 direction = base.transform.TransformDirection(UnityEngine.Vector3.forward);
		// Three parallel rays sit 0.6 to the right, at centre and 0.6 to the left along the car's
		// own sideways axis, all 0.5 up.
		UnityEngine.Vector3 rightOrigin = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y + 0.5f, base.transform.position.z) + base.transform.right * 0.6f;
		UnityEngine.Vector3 centreOrigin = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y + 0.5f, base.transform.position.z);
		UnityEngine.Vector3 leftOrigin = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y + 0.5f, base.transform.position.z) - base.transform.right * 0.6f;
		bool anyRayHit = false;
		if (UnityEngine.Physics.Raycast(rightOrigin, direction, out this.hit, 8f))
		{
			UnityEngine.Debug.DrawLine(rightOrigin, this.hit.point, UnityEngine.Color.red);
			this.applyBrak(this.hit);
			anyRayHit = true;
		}
		if (UnityEngine.Physics.Raycast(centreOrigin, direction, out this.hit, 8f))
		{
			UnityEngine.Debug.DrawLine(centreOrigin, this.hit.point, UnityEngine.Color.red);
			this.applyBrak(this.hit);
			anyRayHit = true;
		}
		if (UnityEngine.Physics.Raycast(leftOrigin, direction, out this.hit, 8f))
		{
			UnityEngine.Debug.DrawLine(leftOrigin, this.hit.point, UnityEngine.Color.red);
			this.applyBrak(this.hit);
			return;
		}
		// A ray's braking (state 1) ends only when none of the three rays meets anything; a signal's
		// slowdown (state 2) runs its course in Slow.
		if (!anyRayHit && this.functionState == 1)
		{
			this.functionState = 0;
		}
	}

	private void applyBrak(UnityEngine.RaycastHit mhit)
	{
		if (mhit.collider.gameObject.tag == "Hardle")
		{
			this.functionState = 1;
		}
		if (mhit.collider.gameObject.tag == "Truck")
		{
			this.functionState = 1;
		}
	}

	private void Accell()
	{
		if (this.waypoint && this.smoothRotation)
		{
			UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(this.waypoint.position - base.transform.position);
			base.transform.rotation = UnityEngine.Quaternion.Slerp(base.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * this.rotationDamping);
		}
		this.currentSpeed += this.accel * this.accel;
		base.transform.Translate(0f, 0f, UnityEngine.Time.deltaTime * this.currentSpeed);
		if (this.currentSpeed >= this.speedLimit)
		{
			this.currentSpeed = this.speedLimit;
		}
	}

	private void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.GetComponent<UnityEngine.Collider>().gameObject.tag == "signal")
		{
			this.functionState = 2;
			this.WPindexPointer++;
			if (this.WPindexPointer >= this.waypoints.Length)
			{
				this.WPindexPointer = 0;
			}
		}
	}

	private void Slow()
	{
		this.currentSpeed *= this.inertia;
		base.transform.Translate(0f, 0f, UnityEngine.Time.deltaTime * this.currentSpeed);
		if (this.currentSpeed <= this.minSpeed)
		{
			this.currentSpeed = 0f;
			this.functionState = 0;
		}
	}

	private void Stop()
	{
		this.currentSpeed *= this.inertia;
		base.transform.Translate(0f, 0f, UnityEngine.Time.deltaTime * this.currentSpeed);
		if (this.currentSpeed <= this.minSpeed)
		{
			this.currentSpeed = 0f;
		}
	}
}
