/*
 * Turns the object smoothly toward a target. FixedUpdate computes a goal rotation that faces the
 * target and uses the target's own up direction as up. LateUpdate then slerps a kept rotation
 * toward that goal.
 */
using UnityEngine;

public class LazyLookAt : MonoBehaviour  
{
    public Transform lookAt;
    public float smooth = 5f;
    public float lookAhead;
    public Q_Movement Q_MovementController;
    public CameraMovement CameraMovementController;
    private Quaternion lastRotation;
    private Quaternion goalRotation;
    private float nearRange = 0.005f;
  
    private void FixedUpdate()
    {
        if (lookAt != null)
        {
            Debug.DrawLine(lookAt.position, transform.position, Color.gray);
            Vector3 lookForward = lookAt.TransformPoint(Vector3.zero) - transform.position;
            Vector3 lookUp = lookAt.position - lookAt.TransformPoint(Vector3.down);
            goalRotation = Quaternion.LookRotation(lookForward, lookUp);
        }
           
    }
    
    private void Awake()
    {
        lastRotation = transform.rotation;
        goalRotation = lastRotation;
        
    }

    private void LateUpdate()
    {
        
        // With no target the rotation is left as it is, as in FixedUpdate.
        if (lookAt != null && (Vector3.Distance(transform.position, lookAt.position)) > nearRange)
        {
            // Each frame the rotation moves a share of smooth * deltaTime of the remaining angle:
            // 5 / 60, about 8%, at 60 fps, so the turn eases out. Within nearRange of the target
            // it stops turning.
            lastRotation = Quaternion.Slerp(lastRotation, goalRotation, (smooth * Time.deltaTime));
            transform.rotation = lastRotation;
        }
    }
   

}
