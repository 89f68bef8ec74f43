/// <summary>
/// Each frame, turns the object about local x by the Rotatespeed preference in degrees, which is 0
/// when unset.
/// </summary>
public class rotate_me : UnityEngine.MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(UnityEngine.PlayerPrefs.GetFloat("Rotatespeed"), 0f, 0f);
	}
}
