/*
 * Reparents the object above this trigger's parent: a "Lader" whose pingPongMove allows it carries
 * that object, other contacts in a running level return it to its holder from Start, and
 * "Wipeout_Obs" switches the bike body to 3D.
 */
using UnityEngine;

public class CheckCollider : MonoBehaviour {
    GameObject _bikeParent;
	// Use this for initialization
	void Start ()
	{
        _bikeParent = transform.parent.transform.parent.transform.gameObject;
	}
	
	void OnTriggerEnter(Collider col)
	{
        if (col.gameObject.tag == "Wipeout_Obs")
        {
            RBike.obj.ConvertBodyTo3D(0.2f);
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>??????" + col.gameObject.tag);
        }

		if (col.gameObject.tag == "Lader" && col.gameObject.GetComponent<pingPongMove> ().MakeParent) 
		{
			transform.parent.transform.parent = col.gameObject.transform;

		}
        else if ((transform.parent) && !GameController.isLevelCompleted && GameController.Instance.Gamestatus != "Levelfail" && _bikeParent != null && transform.parent != null)
		{
            transform.parent.transform.parent = _bikeParent.transform;

		}

	}

}
