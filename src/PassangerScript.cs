/// <summary>
/// Sets the Walk Animation clip to three times normal speed, then calls Play on it every frame
/// while animationPlay is true.
/// </summary>
public class PassangerScript : UnityEngine.MonoBehaviour
{
	public bool animationPlay;

	private void Start()
	{
		base.GetComponent<UnityEngine.Animation>()["Walk Animation"].speed = 3f;
	}

	private void Update()
	{
		if (this.animationPlay)
		{
			base.transform.GetComponent<UnityEngine.Animation>().Play("Walk Animation");
		}
	}
}
