using UnityEngine;

public class Splash : MonoBehaviour {
	public GameObject Logo;
	public GameObject LogoText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Public with no callers here, so it is invoked from outside, presumably when the logo display
	/// ends.
	/// </summary>
	public void loadMainMenu(){
		Application.LoadLevel ("Main Menu");
	}
}
