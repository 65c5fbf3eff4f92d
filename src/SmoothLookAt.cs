/*
 * Turns this object toward a target in every LateUpdate. It either eases the rotation with Slerp
 * or snaps it with LookAt, depending on the smooth setting.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{

    public Transform target; // object resposible for rotating the camera
    public float damping = 6.0f;
    public bool smooth = true;

    void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {
                // The Slerp fraction is Time.deltaTime times damping. With damping 6 at 60 frames
                // per second it is 0.1, so each frame closes a tenth of the remaining angle.
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                transform.LookAt(target);
            }
        }
    }

    void Start()
    {
        // Freezing rotation stops physics from turning the body against the look-at rotation.
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
