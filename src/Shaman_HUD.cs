/*
 * Draws the player's life gems and mask charges by switching tagged HUD objects on and off. Awake
 * publishes the single Instance and collects the objects by tag before Start draws them. Each show
 * method first hides a whole set, then turns on as many entries as the current count, read from
 * Shaman_Controller or from the mask controller.
 */
using UnityEngine;

public class Shaman_HUD : MonoBehaviour {
	
	public static Shaman_HUD Instance;
	public GameObject[] lifegems;
	public GameObject[] MaskPowers;
	public GameObject[] MaskFires;
	public Renderer MaskInterface1;
	public Renderer MaskInterface2;
	public Renderer MaskInterface3;
	public Renderer MaskInterface4;
	public Renderer MaskInterface5;
	
	void Awake() {
		Instance = this;
		lifegems = GameObject.FindGameObjectsWithTag("LifeGem");
		MaskPowers = GameObject.FindGameObjectsWithTag("MaskPower");
		MaskFires = GameObject.FindGameObjectsWithTag("MaskFire");
	}
	
	void Start () {
		showLifeGems();
		showMaskPower();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void showLifeGems(){

		foreach (GameObject lifegem in lifegems) 
		{
			lifegem.SetActiveRecursively(false);
		}

		// ShamanLife must not exceed the number of LifeGem-tagged objects.
		for (int i = 0; i < Shaman_Controller.Instance.ShamanLife; i++)
		{
			lifegems[i].SetActiveRecursively(true);
		}

		MaskInterface1.enabled = false;
		MaskInterface2.enabled = false;
		MaskInterface3.enabled = false;
		MaskInterface4.enabled = false;
		MaskInterface5.enabled = false;

		// One face renderer is shown for 1 to 5 lives, in reverse order: 5 lives enables
		// MaskInterface1 and 1 life enables MaskInterface5, while 0 shows none.
		switch(Shaman_Controller.Instance.ShamanLife){
		case 1:
			MaskInterface5.enabled = true;
			break;
		case 2:
			MaskInterface4.enabled = true;
			break;
		case 3:
			MaskInterface3.enabled = true;
			break;
		case 4:
			MaskInterface2.enabled = true;
			break;
		case 5:
			MaskInterface1.enabled = true;
			break;
		case 0:
			break;
		}
	}

	public void showMaskPower(){
		
		foreach (GameObject maskPower in MaskPowers) 
		{
			maskPower.SetActiveRecursively(false);
		}

		foreach (GameObject maskFire in MaskFires) 
		{
			maskFire.SetActiveRecursively(false);
		}

		// Fire icons stay hidden here; showMaskPowerFire is the counterpart that shows them and
		// hides the basic ones.
		for (int i = 0; i < Shaman_Mesh.Instance.maskController.MaskAmmo; i++)
		{
			MaskPowers[i].SetActiveRecursively(true);
		}
	}

	public void showMaskPowerFire(){

		foreach (GameObject maskPower in MaskPowers) 
		{
			maskPower.SetActiveRecursively(false);
		}
		
		foreach (GameObject maskFire in MaskFires) 
		{
			maskFire.SetActiveRecursively(false);
		}

		for (int i = 0; i < Shaman_Mesh.Instance.maskController.MaskAmmoFire; i++)
		{
			MaskFires[i].SetActiveRecursively(true);
		}
	}
			
}
