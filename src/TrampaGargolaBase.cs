/*
 * Holds an integer id that other code can read and set; Start and Update do nothing.
 */
using UnityEngine;
public class TrampaGargolaBase : MonoBehaviour {

    private int damage;
    private int velocity;
    private Transform posResPawn;

   public int id {

        get;
        set;
    }

    void Start() {
       
    }

    void Update() {
        
    }
}//class
