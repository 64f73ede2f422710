/*
 * Static wheel-contact flags: a collision staying on coll_front_wheel or coll_rear_wheel sets its
 * flag, and any instance's Update clears both, so true means contact since the last Update.
 */
using UnityEngine;

public class CollisionTester2D : MonoBehaviour
{

    // Use this for initialization
    public static bool front_collided;
    public static bool rear_collided;
    void Start()
    {

    }

    void OnCollisionStay2D()
    {

        if (this.gameObject.name == "coll_front_wheel")
        {
            front_collided = true;
        }
        if (this.gameObject.name == "coll_rear_wheel")
        {
            rear_collided = true;
        }

    }

    void Update()
    {
        front_collided = false;
        rear_collided = false;

    }
}
