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

        // Progress reaches 1 after duration seconds and keeps growing afterwards, because nothing
        // stops the countdown. Halfway through, x_final is (-18.20933 - 0.996474) x 0.5, about
        // -9.6.
        x_final = (x_end - x_begin) * (1 - currentTime / duration);
        y_final = (y_end - y_begin) * (1 - currentTime / duration);

        transform.localRotation = new Quaternion(transform.localRotation.x + x_final,
                                                  transform.localRotation.y + y_final,
                                                  transform.localRotation.z,
                                                  transform.localRotation.w);
    }
}
