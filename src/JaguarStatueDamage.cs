/*
 * Damage trigger on a child of a jaguar statue. While the parent JSIA is neither dead nor unset,
 * any player touching it receives ApplyDamage with Damage.
 */
using UnityEngine;

public class JaguarStatueDamage : MonoBehaviour {

    public JSIA JSIAController;

    public int Damage = 1;
	// Use this for initialization
	void Start () {
	    JSIAController =  transform.parent.gameObject.GetComponent<JSIA>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (JSIAController.state != JSIA.JaguarStatueStates.DIE && JSIAController.state != JSIA.JaguarStatueStates.UNSET && other.CompareTag("Player"))
        {
            other.SendMessage("ApplyDamage", Damage);
        }
    }    
}
