/*
 * Circles the object around its starting position in the horizontal plane at a radius of distance,
 * one radian per second of level time, so a full lap takes about 6.28 s. It also spins the object
 * about its up axis at 60 degrees per second.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    private float base_x;
    private float base_y;
    private float base_z;

    public float distance = 20;

    // Use this for initialization
    private void Start()
    {
        base_x = transform.position.x;
        base_y = transform.position.y;
        base_z = transform.position.z;
    }

    // Update is called once per frame
    private void Update()
    {
        transform.position =
            new Vector3(base_x + distance * Mathf.Cos(Time.timeSinceLevelLoad), base_y,
                        base_z + distance * Mathf.Sin(Time.timeSinceLevelLoad));
        transform.Rotate(Vector3.up * Time.deltaTime * -1 * 60);
    }
}
