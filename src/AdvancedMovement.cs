using UnityEngine;

public class AdvancedMovement : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Debug aid: logs the rotate axis whenever it is non-zero.
        if (Mathf.Abs(Input.GetAxis("Rotate Player")) > 0)
            Debug.Log("Rotate= " + Input.GetAxis("Rotate Player"));
        
    }
}
