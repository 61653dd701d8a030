using UnityEngine;

public class Showads : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Build index 2 is the only scene that shows the banner; reordering scenes changes which one.
	if (Application.loadedLevel == 2) {
			GoogleMobileAdsPlugin.ShowBannerView ();
			Debug.Log ("Showing Banner");
		} else {
			GoogleMobileAdsPlugin.HideBannerView ();
			Debug.Log ("Hiding Banner");
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
