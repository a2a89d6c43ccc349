/*
 * Each LateUpdate moves the object a share of smooth * deltaTime of the way toward the target of
 * the LazyLookAt on the same object: 9 / 60, which is 15%, at 60 fps.
 */
using UnityEngine;

public class MoveToFollow : MonoBehaviour
{
    public LazyLookAt LookAtController;
    
    private float smooth = 9f;

    private void Start()
    {
        linkController();
        
    }

    private void Update()
    {
        
    }

    private void linkController()
    {
        LookAtController = GetComponent<LazyLookAt>();
    }

    private void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, LookAtController.lookAt.position, (smooth * Time.deltaTime));
     
    }

}
