/*
 * Spins the object one degree about local y every frame, not per second, and destroys it five
 * seconds after Start.
 */
using System.Collections;

public class rotate : UnityEngine.MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine("des");
	}

	private void Update()
	{
		base.transform.Rotate(0f, 1f, 0f);
	}

	private IEnumerator des()
	{
		yield return new UnityEngine.WaitForSeconds(5f);
		UnityEngine.Object.Destroy(base.gameObject);
		base.StopCoroutine("des");
	}
}
