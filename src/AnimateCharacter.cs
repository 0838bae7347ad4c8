/*
 * Plays AnimationName on start; once death is set, it plays "death", stops any NavMeshAgent, adds
 * one to the shared kill counter and plays the AudioSource on "Enviroment".
 */
using UnityEngine;

public class AnimateCharacter : MonoBehaviour {
	public string AnimationName;
	public static int kill = 0;
	public bool death; 
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Animation>().Play(AnimationName);
		kill = 0;
	}
	
	// Update is called once per frame 
	void Update () {
		if (death == true) {
			gameObject.GetComponent<Animation>().Play("death");
			// With this script disabled, Update stops being called, so the death branch runs once.
			gameObject.GetComponent<AnimateCharacter>().enabled=false;
			if (GetComponent<UnityEngine.AI.NavMeshAgent> () != null) {
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
			}
			kill++;
			print("kill");
			GameObject.Find ("Enviroment").GetComponent <AudioSource> ().Play ();
			death = false;
		}
	}
}
