using UnityEngine;

public class came : MonoBehaviour {
	public Transform hero;
// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
		/// <summary>
		/// This parameter hides the public hero field; it holds the collider that entered.
		/// </summary>
		void OnTriggerEnter (Collider hero){
		
		print("arj");
	}
}
