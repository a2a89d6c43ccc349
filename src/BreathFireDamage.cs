/*
 * Hurts a Player-tagged collider by 1 on entering the trigger and again every currentTimeIni
 * seconds while it stays, by counting currentTime down during OnTriggerStay.
 */
using UnityEngine;

public class BreathFireDamage : MonoBehaviour {

    public float currentTimeIni = 0.5f;
    public float currentTime = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.SendMessage("ApplyDamage", 1);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            currentTime -= Time.deltaTime;
            if (currentTime < 0)
            {
			    other.SendMessage("ApplyDamage", 1);
                currentTime = currentTimeIni;
            }
            
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Leaving restarts the interval, so a later entry gets the entry hit and then a full
            // wait.
            currentTime = currentTimeIni;
        }
    }

}
