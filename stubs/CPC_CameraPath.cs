// Small working replacement for the CPC_CameraPath asset (an asset store camera path tool), written
// from Turnoncamera's call: from its first frame it moves its object along its points over duration seconds.
using System;
using UnityEngine;

public class CPC_CameraPath : MonoBehaviour {
	public Vector3[] points;
	public float duration = 5;
	float elapsed;

	void Update () {
		elapsed += Time.deltaTime;
		float f = Math.Min(elapsed / duration, 1) * (points.Length - 1);
		int i = Math.Min((int)f, points.Length - 2);
		transform.position = Vector3.Lerp(points[i], points[i + 1], f - i);
	}

	public bool IsPlaying () {
		return elapsed < duration;
	}
}
