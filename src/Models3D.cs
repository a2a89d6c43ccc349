/*
 * Shows one of nine scene models at a shared anchor point. Start finds Model1 to Model9 and
 * Model3DPosition by name. Init stores an ID, hides all nine recursively, then calls
 * ActiveModel3D. That method activates the model whose number matches and copies the anchor's
 * position and rotation onto it. Init relies on Start having filled the fields first.
 */
using UnityEngine;

public class Models3D : MonoBehaviour {
	
	private GameObject Model1;
	private GameObject Model2;
	private GameObject Model3;
	private GameObject Model4;
	private GameObject Model5;
	private GameObject Model6;
	private GameObject Model7;
	private GameObject Model8;
	private GameObject Model9;
	
	private GameObject Model3DPosition;
	
	private Vector3 CenterModel;
	
	/// <summary>
	/// Picks the model in ActiveModel3D; values outside 1 to 9 match no case, so Init then leaves
	/// every model hidden.
	/// </summary>
	public int ID_Model3D;
	
	void Start () {
		Model1 = GameObject.Find("Model1");
		Model2 = GameObject.Find("Model2");
		Model3 = GameObject.Find("Model3");
		Model4 = GameObject.Find("Model4");
		Model5 = GameObject.Find("Model5");
		Model6 = GameObject.Find("Model6");
		Model7 = GameObject.Find("Model7");
		Model8 = GameObject.Find("Model8");
		Model9 = GameObject.Find("Model9");
		
		Model3DPosition = GameObject.Find("Model3DPosition");
	}
	
	/// <summary>
	/// Hiding all nine first means that after switching from an earlier ID, only the new model
	/// stays visible.
	/// </summary>
	public void Init(int ID){
		ID_Model3D = ID;
		Model1.SetActiveRecursively(false);
		Model2.SetActiveRecursively(false);
		Model3.SetActiveRecursively(false);
		Model4.SetActiveRecursively(false);
		Model5.SetActiveRecursively(false);
		Model6.SetActiveRecursively(false);
		Model7.SetActiveRecursively(false);
		Model8.SetActiveRecursively(false);
		Model9.SetActiveRecursively(false);
		
		ActiveModel3D();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Called alone it only adds a model and hides none; for example, ID_Model3D 4 activates Model4
	/// and places it on the anchor.
	/// </summary>
	public void ActiveModel3D(){
		switch(ID_Model3D){
			case 1:
				Model1.SetActiveRecursively(true);
				Model1.transform.position = Model3DPosition.transform.position;
				Model1.transform.rotation = Model3DPosition.transform.rotation;
				break;
			
			case 2:
				Model2.SetActiveRecursively(true);
				Model2.transform.position = Model3DPosition.transform.position;
				Model2.transform.rotation = Model3DPosition.transform.rotation;
				break;

			case 3:
				Model3.SetActiveRecursively(true);
				Model3.transform.position = Model3DPosition.transform.position;
				Model3.transform.rotation = Model3DPosition.transform.rotation;
				break;
				
			case 4:
				Model4.SetActiveRecursively(true);
				Model4.transform.position = Model3DPosition.transform.position;
				Model4.transform.rotation = Model3DPosition.transform.rotation;
				break;
				
			case 5:
				Model5.SetActiveRecursively(true);
				Model5.transform.position = Model3DPosition.transform.position;
				Model5.transform.rotation = Model3DPosition.transform.rotation;
				break;
				
			case 6:
				Model6.SetActiveRecursively(true);
				Model6.transform.position = Model3DPosition.transform.position;
				Model6.transform.rotation = Model3DPosition.transform.rotation;
				break;
				
			case 7:
				Model7.SetActiveRecursively(true);
				Model7.transform.position = Model3DPosition.transform.position;
				Model7.transform.rotation = Model3DPosition.transform.rotation;
				break;
				
			case 8:
				Model8.SetActiveRecursively(true);
				Model8.transform.position = Model3DPosition.transform.position;
				Model8.transform.rotation = Model3DPosition.transform.rotation;
				break;
			case 9:
				Model9.SetActiveRecursively(true);
				Model9.transform.position = Model3DPosition.transform.position;
				Model9.transform.rotation = Model3DPosition.transform.rotation;
				break;
		
		}
	}
}
