/*
 * Each time activo is set, Update spawns one burst of feathers along the x span from the start x
 * to distance beyond it, then clears activo so the burst runs once. Every step picks FeatherQ1 or
 * FeatherQ2 at random, places it at a random x inside a slot of width distanceFeather and a random
 * height, and sends it killSelf with 5 seconds.
 */
using UnityEngine;

public class FeathersAttack : MonoBehaviour {

    public bool activo;


    private float positionXIni;
    private float positionXEnd;
    public float distance;
    public float heightIniVariation;
    public float heightEndVariation;
    public float distanceFeather;
    private float xLocalIni;
    private float xLocalEnd;
    private float ultimatePosition;
    private bool featherType;

    public GameObject FeatherQ1;
    public GameObject FeatherQ2;

	// Use this for initialization
	void Start () {
        // The span is fixed at Start from the object's x, so moving the object later does not
        // shift it.
        positionXIni = transform.position.x;
        positionXEnd = positionXIni + distance;
	}
	
	// Update is called once per frame
	void Update () {
        if (activo)
        {
            xLocalIni = 0;
            xLocalEnd = 0;
            ultimatePosition = 0;

            // One feather per whole unit of span, e.g. distance 10 gives ten feathers; distance 0
            // or less gives none.
            for (float positionX = positionXIni; positionX < positionXEnd; positionX++)
            {
                // The integer Random.Range excludes its upper bound, so value is 1 or 2, an even
                // choice between the two prefabs.
                int value = Random.Range(1, 3);
                switch (value)
                {
                    case 1:
                        featherType = true;
                        break;
                    case 2:
                        featherType = false;
                        break;
                }

                // Slots chain end to end: the first starts at the span's start and each later one
                // at the previous slot's end. With distanceFeather 2 they are [x0, x0+2], [x0+2,
                // x0+4] and so on, independent of the loop's step of 1.
                if (ultimatePosition == 0)
                {
                    xLocalIni = positionX;
                }
                else
                {
                    xLocalIni = ultimatePosition;
                }
                xLocalEnd = xLocalIni + distanceFeather;

                ultimatePosition = xLocalEnd;

               
                // z is set to 0 in world space, whatever this object's own z is.
                Vector3 positionFeather = new Vector3(Random.Range(xLocalIni, xLocalEnd), Random.Range(heightIniVariation, heightEndVariation), 0);
                
                
                if (featherType)
                {
                    GameObject thisFeather = (GameObject)Instantiate(FeatherQ1);
					thisFeather.transform.position = positionFeather;
					thisFeather.SendMessage("killSelf",5f);
                }
                else
                {
                    GameObject thisFeather2 = (GameObject)Instantiate(FeatherQ2);
                    thisFeather2.transform.position = positionFeather;
					thisFeather2.SendMessage("killSelf",5f);

                }
                
            }

            activo = false;
        }
	}
}
