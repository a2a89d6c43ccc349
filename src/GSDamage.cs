/*
 * While the parent's GSIA is neither DIE nor UNSET, this trigger deals Damage to Player-tagged
 * colliders and puts the stone into its die state when it touches lava.
 */
using UnityEngine;

public class GSDamage : MonoBehaviour
{
    public GSIA GSIAController;
    public int Damage = 2;
    
    // Use this for initialization
    void Start()
    {
        // The controller is taken from the parent object, replacing any value set in the
        // Inspector.
        GSIAController = transform.parent.gameObject.GetComponent<GSIA>();        
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (GSIAController.state != GSIA.GuardianStoneStates.DIE && GSIAController.state != GSIA.GuardianStoneStates.UNSET) {
            if(other.CompareTag("Player"))
            {
                other.SendMessage("ApplyDamage", Damage);
            }
            if(other.CompareTag("lava"))
            {
                GSIAController.setDieState();
            }
        }
    }
}
