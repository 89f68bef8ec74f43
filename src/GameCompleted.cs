/*
 * Each frame casts a ray from the main camera through the mouse position, and releasing the left
 * button over one of the two assigned objects either loads the main menu scene or opens a store
 * page.
 */
using UnityEngine;

public class GameCompleted : MonoBehaviour {
	public GameObject MainMenuButton;
	public GameObject moreGamesButton;
	RaycastHit hit;
	Ray myRay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (myRay, out hit)) {
			// This is only checked while the ray hits a collider, so a release over empty space
			// does nothing.
			if (Input.GetMouseButtonUp (0)) {
				buttonUpFunctions(hit);
			}
			
		}
	}

	void buttonUpFunctions(RaycastHit mhit){
		if (mhit.collider.gameObject == MainMenuButton.gameObject) {
			Application.LoadLevel("Main Menu");
		}
		if (mhit.collider.gameObject == moreGamesButton.gameObject){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en_GB");		
		}
	}
}
