/// <summary>
/// Moves the object forward with a two-state loop, chosen each Update after three forward rays of
/// length 8 are cast. A ray hitting a collider tagged Trafic sets state 1, a hit on anything else
/// leaves the state unchanged, and no hit sets state 0. State 0 steers toward
/// waypoints[WPindexPointer], whose index never changes here, and adds accel² per frame rather than
/// per second: starting from 0 in steps of 0.64, speed caps at 10 on the 16th frame. State 1
/// multiplies speed by inertia each frame, so 10 falls to about 0.98 after 22 frames; speed then
/// zeroes and state returns to 0. Any trigger entry deactivates the object.
/// </summary>
public class TrafficScript : UnityEngine.MonoBehaviour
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

	public string tagName = string.Empty;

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
		if (this.functionState == 1)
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
		// State returns to 0 only when none of the three rays meets anything.
		if (!anyRayHit)
		{
			this.functionState = 0;
		}
	}

	private void applyBrak(UnityEngine.RaycastHit mhit)
	{
		if (mhit.collider.gameObject.tag == "Trafic")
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
		base.transform.gameObject.SetActive(false);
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
