/// <summary>
/// Stretches x scale and x position once at startup so a layout made for 800x480 keeps its
/// proportions on other screen aspect ratios.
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
		this.render = (UnityEngine.SpriteRenderer)base.gameObject.GetComponent<UnityEngine.SpriteRenderer>().GetComponent<UnityEngine.Renderer>();
		float num = UnityEngine.Screen.width;
		float num2 = UnityEngine.Screen.height;
		float x = base.transform.localScale.x;
		// Factor is 0.6 times width over height. On 1280x720 that is 0.6 * 1280 / 720 ≈ 1.067. On
		// 800x480 it is exactly 1, so nothing changes.
		float num4 = x * 480f / 800f * num / num2;
		base.transform.localScale = new UnityEngine.Vector3(num4, base.transform.localScale.y, base.transform.localScale.z);
		float num11 = base.transform.localPosition.x * 480f / 800f * num / num2;
		base.transform.localPosition = new UnityEngine.Vector3(num11, base.transform.localPosition.y, base.transform.localPosition.z);
	}

	/// <summary>
	/// Applies the same factor as Start, to position only. Each call multiplies again, so call it
	/// once per object.
	/// </summary>
	public static void MultiScaleX(UnityEngine.GameObject obj)
	{
		float x = obj.transform.localPosition.x * 480f / 800f * (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height;
		obj.transform.localPosition = new UnityEngine.Vector3(x, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
