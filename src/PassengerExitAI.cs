/// <summary>
/// Walks the object toward the first GameObject tagged Hardle and removes it after ten seconds.
/// Awake and Start overwrite inspector values, leaving speed at 2 and that tag, and an object with
/// the tag must exist when Start runs. Start plays the first child's Walk clip at 1.5× speed. Each
/// Update turns toward the target by Slerp with factor deltaTime × 6, moves speed units per second
/// along local z, and schedules destruction 10 s ahead. The first Update's timer fires first.
/// </summary>
public class PassengerExitAI : UnityEngine.MonoBehaviour
{
	public float speed;

	public string targetTagName;

	private UnityEngine.Transform target;

	private UnityEngine.GameObject tempObj;

	private void Awake()
	{
		this.speed = 1f;
		this.targetTagName = "Hardle";
	}

	private void Start()
	{
		this.speed = 2f;
		this.tempObj = UnityEngine.GameObject.FindGameObjectWithTag(this.targetTagName);
		this.target = this.tempObj.transform;
		base.transform.GetChild(0).transform.GetComponent<UnityEngine.Animation>()["Walk"].speed = 1.5f;
		base.transform.GetChild(0).transform.GetComponent<UnityEngine.Animation>().Play("Walk");
	}

	private void Update()
	{
		UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(this.target.position - base.transform.position);
		base.transform.rotation = UnityEngine.Quaternion.Slerp(base.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 6f);
		base.transform.Translate(0f, 0f, UnityEngine.Time.deltaTime * this.speed);
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}
}
