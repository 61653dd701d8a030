/*
 * Each frame, loads the "RunLevel" scene when a newly begun touch lands on a 2D collider whose
 * object is named "playbutton".
 */
using UnityEngine;

public class Play : MonoBehaviour {
	string msg;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Several touches beginning in one frame are each tested.
		for (int x = 0; x < Input.touchCount; x++) {
			if (Input.GetTouch (x).phase == TouchPhase.Began) {
				Vector2 touchPos = new Vector2 (Input.GetTouch(x).position.x, Input.GetTouch(x).position.y);
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (new Vector3 (touchPos.x, touchPos.y)), Vector2.zero);
				if (hit) {
					if (hit.transform.gameObject.name == "playbutton") {

						Application.LoadLevel ("RunLevel");

						
					}
				}
			}
		}

	}
}
