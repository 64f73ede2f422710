/*
 * Every five seconds, starting after one, returns the object to its starting position and zeroes
 * its Rigidbody velocity.
 */
using UnityEngine;

public class createcubes : MonoBehaviour {

	private Vector3 startpos;
	// Use this for initialization
	void Start () {
		startpos=transform.position;
		InvokeRepeating("create",1f,5f);

	}
	void create(){
		transform.position = startpos;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
