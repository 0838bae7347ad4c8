/*
 * Drives a NavMeshAgent through the waypoints, either in order or by random picks. When the agent
 * is within StoppingDistance of the current target, it moves on to the next one. Start sets the
 * first destination and the speed. Update advances while Stop is false and otherwise halts the
 * agent.
 */
using UnityEngine;

public class Patrolligpoints : MonoBehaviour {
	public GameObject[] waypoints;
	public bool sequenced;
	public float speed=1;
	public int number;
	public int StoppingDistance;
	public bool Stop;
	// Use this for initialization
	void Start () {
		if (sequenced) {
			if(waypoints.Length != 0){
				// Sequenced mode starts from the inspector-set number, which must be a valid
				// index.
				GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(waypoints[number].transform.position);
				GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = speed;
			}
		} else if (waypoints.Length != 0) {
			// Random.Range with int bounds excludes the upper bound, so number falls between 0 and
			// Length-1.
			number = Random.Range(0,(waypoints.Length));
			GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(waypoints[number].transform.position);
			GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = speed;
		}
	
	}
	
	// Update is called once per frame 
	void Update () {
		if (Stop == false) {
			if (sequenced) {
				if (waypoints.Length != 0 && Vector3.Distance (gameObject.transform.position, waypoints [number].transform.position) < StoppingDistance) {
					// This is the wrap-around: with 3 waypoints, reaching index 2 sets number to
					// -1, and the increment below makes it 0.
					if (number + 1 == waypoints.Length) {
						number = -1;	
					}
					number++;
					if (number < waypoints.Length) {
						GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(waypoints[number].transform.position);
						GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = speed;
					}
				}
			} else {
				if (waypoints.Length != 0 && Vector3.Distance (gameObject.transform.position, waypoints [number].transform.position) < StoppingDistance) {
					number = Random.Range (0, (waypoints.Length));
					GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination (waypoints [number].transform.position);
					GetComponent<UnityEngine.AI.NavMeshAgent> ().speed = speed;
				}
			}
		} else {
			GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
		}
	}
}
