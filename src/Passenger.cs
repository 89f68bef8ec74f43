/// <summary>
/// Carries an isReached flag that Start resets to false.
/// </summary>
public class Passenger : UnityEngine.MonoBehaviour
{
	public bool isReached;

	private void Start()
	{
		this.isReached = false;
	}

	private void Update()
	{
	}
}
