using UnityEngine;
public class TezcatlipocaBase : MonoBehaviour {

   private int damage;
   private int velocity;
   public int zone;
   public bool respawn;
   private Transform posResPawn;
   public int life = 5;
   public float currentTime = 5f;
   public TDIA TDIAController;   

   public int id {

       get;set;
   }

   void Start() {
      TDIAController=GetComponent<TDIA>();      
   }

   void Update() {
   }

    /// <summary>
    /// The hit always lands when eulerAngles.y is below 160 with the Shaman at lower x, or at 160
    /// or above with the Shaman at higher x. Otherwise, DAMAGE and ATTACK states block it. Life
    /// below 1 means death, and each death is counted once with addEnemyKill.
    /// </summary>
    public void ApplyDamage(int damage) {

       // A dead warrior takes no more hits, so its kill is counted once.
       if (life < 1)
          return;
       if (transform.eulerAngles.y<160) {
          // GameObject.Find runs on every hit, and this throws if no object named Shaman exists.
          if (GameObject.Find("Shaman").transform.position.x<transform.position.x) {
             life -= damage;
             if (life < 1) {
                CoreManager.Gamedata.addEnemyKill();
                TDIAController.setDieState();
             }
             else {
                TDIAController.setDamageState();
             }
          }
          else if(TDIAController.state != TDIA.TezcatlipocaStates.DAMAGE
             && TDIAController.state != TDIA.TezcatlipocaStates.ATTACK) {
             life-= damage;
             if (life < 1) {
                CoreManager.Gamedata.addEnemyKill();
                TDIAController.setDieState();
             }
             else {
                TDIAController.setDamageState();
             }
          }
       }
       else if (GameObject.Find("Shaman").transform.position.x>transform.position.x){
          life-= damage;
          if (life < 1) {
             CoreManager.Gamedata.addEnemyKill();
             TDIAController.setDieState();            
          }
          else {
             TDIAController.setDamageState();
          }
       }
       else if(TDIAController.state != TDIA.TezcatlipocaStates.DAMAGE
          && TDIAController.state != TDIA.TezcatlipocaStates.ATTACK) {
          life-= damage;
          if (life < 1)
          {
             CoreManager.Gamedata.addEnemyKill();
             TDIAController.setDieState();
          }
          else
          {
             TDIAController.setDamageState();
          }
       }
    }

    public void goToSleep() {
       TDIAController.walkingDead();       
    }

    public void goToAwake() {
       TDIAController.riseWalkingDead();
    }
}//class
