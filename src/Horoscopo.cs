/*
 * Cycles through twelve month markers on a spinning object while the state is enabled. Start finds
 * the markers by name, hides them all and sets month to 0. Update does nothing while disabled;
 * while enabled it turns the object by speedRotate about Y each frame and, once every
 * TimeBetweenMonths seconds of real time, calls RotateON to hide the current marker and show the
 * next.
 */
using UnityEngine;

public class Horoscopo : MonoBehaviour {
	
	public enum HoroscopoState {disabled, enabled};
	public HoroscopoState State;
	
	public float speedRotate;
	
	public double TimeBetweenMonths;
	/// <summary>
	/// Real-time stamp of the last month change. It stays 0 until TimeMonth runs, so the first
	/// change comes once TimeBetweenMonths seconds have passed since startup.
	/// </summary>
	private double timeLastInterval;
	
	private int month;
	private GameObject[] MesSelection = new GameObject[12];
	
	// Use this for initialization
	void Start () {
		State = HoroscopoState.disabled;
		
		MesSelection[0] = GameObject.Find("MesSelect1");
		MesSelection[1] = GameObject.Find("MesSelect2");
		MesSelection[2] = GameObject.Find("MesSelect3");
		MesSelection[3] = GameObject.Find("MesSelect4");
		MesSelection[4] = GameObject.Find("MesSelect5");
		MesSelection[5] = GameObject.Find("MesSelect6");
		MesSelection[6] = GameObject.Find("MesSelect7");
		MesSelection[7] = GameObject.Find("MesSelect8");
		MesSelection[8] = GameObject.Find("MesSelect9");
		MesSelection[9] = GameObject.Find("MesSelect10");
		MesSelection[10] = GameObject.Find("MesSelect11");
		MesSelection[11] = GameObject.Find("MesSelect12");
		
		// Must follow all twelve lookups because TurnOff touches every slot; no marker is visible
		// until the first RotateON.
		TurnOff();
		
		month = 0;
	}
	
	public void TurnOff(){
		MesSelection[0].SetActiveRecursively(false);
		MesSelection[1].SetActiveRecursively(false);
		MesSelection[2].SetActiveRecursively(false);
		MesSelection[3].SetActiveRecursively(false);
		MesSelection[4].SetActiveRecursively(false);
		MesSelection[5].SetActiveRecursively(false);
		MesSelection[6].SetActiveRecursively(false);
		MesSelection[7].SetActiveRecursively(false);
		MesSelection[8].SetActiveRecursively(false);
		MesSelection[9].SetActiveRecursively(false);
		MesSelection[10].SetActiveRecursively(false);
		MesSelection[11].SetActiveRecursively(false);
		
	}
	
	public void TimeMonth(){
		timeLastInterval = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		switch(State){
		case HoroscopoState.enabled:
			transform.Rotate(new Vector3(0, speedRotate, 0));
			
			if(Time.realtimeSinceStartup > timeLastInterval + TimeBetweenMonths){
				RotateON();
				TimeMonth();
			}
			break;
		case HoroscopoState.disabled:
			
			break;
		}
		
	}
	
	public void RotateON(){
		MesSelection[month].SetActiveRecursively(false);
		
		// Wraps the index, so 11 goes to 0 while 4 becomes 5. Since month starts at 0, the first
		// call shows MesSelect2, and MesSelect1 appears only after MesSelect12.
		if(month == 11){
			month = 0;
		} else {
			month++;
		}
		
		MesSelection[month].SetActiveRecursively(true);
		
	}
	
}
