using UnityEngine;

public class TestStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Mouse input only, so this logs clicks in the editor rather than touches.
		if (Input.GetMouseButtonDown (0)) {
			Debug.Log ("Clicked");

			Vector2 pos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

			// Logs the top 2D collider under the cursor, if any.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(pos), Vector2.zero, Mathf.Infinity);
			if(hit){
				Debug.Log(hit.transform.gameObject.name);
			}
	}
}

}
