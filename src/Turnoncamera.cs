using UnityEngine;

public class Turnoncamera : MonoBehaviour {
public GameObject camera1;
	public GameObject canvas;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// When the path stops playing, enable the camera and canvas, then destroy this object.
		if (!gameObject.GetComponent<CPC_CameraPath> ().IsPlaying ()) {
			camera1.SetActive(true);
			canvas.SetActive(true);
			Destroy(gameObject);
		}
	}
}
