/// <summary>
/// Stretches the object's local x scale and x position by 480 / 800 × screen width / height, so a
/// layout built for an 800 × 480 screen keeps its horizontal spread. At 800 × 480 the factor is 1,
/// and at 1920 × 1080 it is 0.6 × 1.778 ≈ 1.067. Start first forces landscape-left orientation and
/// overwrites x and y with 800 and 480. MultiScaleX applies the same factor to another object's
/// position only.
/// </summary>
public class MultiresolutionObject : UnityEngine.MonoBehaviour
{
	public float x;
	public float y;

	private UnityEngine.SpriteRenderer render;

	private void Start()
	{
		this.x = 800f;
		this.y = 480f;
		UnityEngine.Screen.orientation = UnityEngine.ScreenOrientation.LandscapeLeft;
		this.render = base.gameObject.GetComponent<UnityEngine.SpriteRenderer>();
		float width = UnityEngine.Screen.width;
		float height = UnityEngine.Screen.height;
		float scaleX = base.transform.localScale.x * this.y / this.x * width / height;
		base.transform.localScale = new UnityEngine.Vector3(scaleX, base.transform.localScale.y, base.transform.localScale.z);
		float positionX = base.transform.localPosition.x * this.y / this.x * width / height;
		base.transform.localPosition = new UnityEngine.Vector3(positionX, base.transform.localPosition.y, base.transform.localPosition.z);
	}

	public static void MultiScaleX(UnityEngine.GameObject obj)
	{
		float x = obj.transform.localPosition.x * 480f / 800f * UnityEngine.Screen.width / UnityEngine.Screen.height;
		obj.transform.localPosition = new UnityEngine.Vector3(x, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
