using UnityEngine;

/// <summary>
/// Tags a selectable object; its type decides what choosing it does.
/// </summary>
public class Identification : MonoBehaviour {

	public int ID;
	public enum Type{picture, link, model3D, menu};
	public Type TypeSelection;
	
	public Transform Forward;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
