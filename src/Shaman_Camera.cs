/*
 * Makes this object follow the target, found by the name "Shaman", along a fixed depth offset.
 * Each LateUpdate it casts a ray down from the target and aims for a point above the ground hit.
 * It then eases toward that point with Slerp, scaled by deltaTime and speed. The "setup_cam"
 * message changes the height, the depth and an optional fixed Y. In level03 the camera also
 * freezes once the controller drops below y -6.
 */
using UnityEngine;

public class Shaman_Camera : MonoBehaviour
{

    public Transform target;
    Transform _myTransform;
    /// <summary>
    /// A value of 0 means unlocked; any other value pins the camera's Y regardless of the ground
    /// below.
    /// </summary>
    public float Y_locked;
    public float depthDistance = 13.0f;
    public float height = 4.0f;
    public float speed = 5.0f;


    void OnEnable()
    {
        Messenger<float, float, float>.AddListener("setup_cam", new Callback<float, float, float>(SetUpCam));
    }

    void OnDisable()
    {
        // A newly built delegate for the same method and instance compares equal, so this removes
        // the listener that OnEnable added.
        Messenger<float, float, float>.RemoveListener("setup_cam", new Callback<float, float, float>(SetUpCam));
    }
    // Use this for initialization
    void Start()
    {
        _myTransform = transform;
        // When no "Shaman" object exists, target keeps the value assigned in the Inspector.
        if (!GameObject.Find("Shaman"))
        {

            return;
        }
        target = GameObject.Find("Shaman").transform;

    }

    // Update is called once per frame
    void LateUpdate()
    {

			if (Application.loadedLevelName == "level03")
			{
		        if (Shaman_Controller.Instance.transform.position.y < -6.0f)
		        {
		            return;
		        }

		        Vector3 raycastHitpoint = target.position;
		        float distance_from_below = 0.0f;
				    RaycastHit below;
		        if (Physics.Raycast(target.position, -Vector3.up, out below))
		        {
		            raycastHitpoint = below.point;
		            distance_from_below = below.distance;
		        }

		        // Raises the camera only over deep drops. For example, ground 8 below the target
		        // gives an extra 5, so the camera aims for ground.y + 5 + height. Ground 4 below
		        // gives 0, so it aims for ground.y + height. With no hit, the aim point is the
		        // target itself.
		        if (distance_from_below > 6.0f)
		        {
		            distance_from_below -= 3.0f;
		        }
		        else
		        {
		            distance_from_below = 0.0f;
		        }
		        if (Y_locked == 0.0f)
		        {
		            // With a speed of 5 at 60 frames per second, t is about 0.083, so each frame
		            // covers only part of the gap.
		            _myTransform.position = Vector3.Slerp(transform.position, new Vector3(raycastHitpoint.x, raycastHitpoint.y + distance_from_below + height, raycastHitpoint.z - depthDistance), Time.deltaTime * speed);

		        }
		       else
		        {
		            _myTransform.position = Vector3.Slerp(transform.position, new Vector3(raycastHitpoint.x, Y_locked, raycastHitpoint.z - depthDistance), Time.deltaTime * speed);
		        }
		    }
		else
		{
			Vector3 raycastHitpoint = target.position;
			float distance_from_below = 0.0f;
			RaycastHit below;
			if (Physics.Raycast(target.position, -Vector3.up, out below))
			{
				raycastHitpoint = below.point;
				distance_from_below = below.distance;	
			}
			if (distance_from_below > 6.0f)
			{
				distance_from_below -= 3.0f;
			}
			else
			{
				distance_from_below = 0.0f;	
			}
			if (Y_locked == 0.0f)
			{
				_myTransform.position = Vector3.Slerp (transform.position, new Vector3(raycastHitpoint.x, raycastHitpoint.y + distance_from_below + height, raycastHitpoint.z - depthDistance), Time.deltaTime * speed);
				
			}
			else
			{
				_myTransform.position = Vector3.Slerp (transform.position, new Vector3(raycastHitpoint.x, Y_locked, raycastHitpoint.z - depthDistance), Time.deltaTime * speed);	
			}
		}
    }


    /// <summary>
    /// Handles the "setup_cam" message. The new values take effect on the next LateUpdate.
    /// </summary>
    void SetUpCam(float new_height, float new_depthDistance, float locked)
    {
        height = new_height;
        depthDistance = new_depthDistance;
        Y_locked = locked;


    }

}
