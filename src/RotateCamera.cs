using UnityEngine;

/// <summary>
/// Drives a camera turn over duration seconds from the begin values toward the end values.
/// </summary>
public class RotateCamera : MonoBehaviour
{
    public float x_begin = 0.996474f;
    public float y_begin = 334.018f;
    public float x_end = -18.20933f;
    public float y_end = 346.0739f;
    public float z_begin;
    public float z_end;

    public float x_final;
    public float y_final;
    public float z_final;

    public float currentTime;
    public float duration = 4;

    // Use this for initialization
    private void Start()
    {
        // The countdown starts full, so progress (1 - currentTime / duration) begins at 0.
        currentTime = duration;
    }

    // Update is called once per frame
    private void Update()
    {
        currentTime -= Time.deltaTime;
        // The countdown stops at zero, so progress stays at 1 and the camera settles at the end.
        if (currentTime < 0)
            currentTime = 0;

        // Halfway through, x_final is (-18.20933 - 0.996474) x 0.5, about -9.6.
        x_final = (x_end - x_begin) * (1 - currentTime / duration);
        y_final = (y_end - y_begin) * (1 - currentTime / duration);

        // The angles are in degrees, turned from the begin values.
        transform.localRotation = Quaternion.Euler(x_begin + x_final, y_begin + y_final, z_begin);
    }
}
