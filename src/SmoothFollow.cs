using UnityEngine;

/// <summary>
/// Puts the camera behind the target at a fixed world height, then looks at the target.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 angle;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    bool stopFollow = true;

    void LateUpdate()
    {
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(angle);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The offset is target.forward rotated by angle and scaled by distance. With angle zero
        // the camera sits straight behind. y is then overwritten with height as a world value,
        // ignoring the target's height.
        transform.position -= currentRotation * target.forward * distance;
        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, height, transform.position.z);
        // Always look at the target
        transform.LookAt(target);
    }
}
