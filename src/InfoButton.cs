/*
 * Each frame, loads the "Info" scene when a newly begun touch lands on a 2D collider of an object
 * named "InfoButton".
 */
using UnityEngine;

public class InfoButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		for (int x = 0; x < Input.touchCount; x++) {
			if (Input.GetTouch(x).phase == TouchPhase.Began) {
				Vector2 touchPos = new Vector2 (Input.GetTouch(x).position.x, Input.GetTouch(x).position.y);
				// A zero-direction ray hits only colliders at that point.
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (new Vector3 (touchPos.x, touchPos.y)), Vector2.zero);
				if (hit) {
					if (hit.transform.gameObject.name == "InfoButton") {
						Application.LoadLevel ("Info");
					}
				}
			}
		}
	}
}
