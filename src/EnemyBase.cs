using UnityEngine;

/// <summary>
/// Spawn data for an enemy; zone and respawn are stored as strings.
/// </summary>
public class EnemyBase : MonoBehaviour {
	
	public string zone;//Numero de Zona a la que pertenece
	public string respawn;//decide si resphawnear (true/false)
	public string typeEnemy;//define el comportamiento de las entidades enemigas
	public Vector3 position;//indica la coordenada en la que aparece la entidad
	public int orientation;//Donde mira la entidad cuarteada
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
