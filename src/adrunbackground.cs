/*
 * Shows an ad every interval seconds, with each wait growing by increment, because the coroutine
 * restarts itself after each ad.
 */
using UnityEngine;
using System.Collections;

public class adrunbackground : MonoBehaviour {
	public float interval=60f;
	public  bool adDisplay=true;
	public float increment;
	public unityAdManager adScript;
	// Use this for initialization
	void Start () {
		StartCoroutine(showad());
		adScript = GameObject.Find("AdsManager").GetComponent<unityAdManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator showad(){
		
		yield return new WaitForSeconds(interval);
		adScript.ShowAd();
		// With interval 60 and increment 10, ads come at 60s, 130s and 210s.
		interval = interval + increment;
		StartCoroutine(showad());
	}
}
