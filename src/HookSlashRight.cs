using UnityEngine;

public class HookSlashRight : MonoBehaviour {

/// <summary>
/// Right hook point: same as the left one, but offered while facing -x.
/// </summary>
void OnTriggerStay(Collider other)
	{
		if (other.CompareTag("Player"))
		{
		
			GameObject Shaman = GameObject.FindGameObjectWithTag("Player");
			if(!Shaman.GetComponent<Shaman_Controller>().Shaman_is_Hooking)
			{
				//Mensaje de que esta listo para Engancharse
				if(Shaman.GetComponent<Shaman_Motor>().Direction.x == -1 )//Altura y localización del Slash con Respector a la Direccion que lleva el Shaman
				{	
					
					other.SendMessage("ReadyToHook",true);  
				}	
				// Turned the other way inside the trigger, the hook is no longer offered.
				else
				{
					other.SendMessage("ReadyToHook",false);
				}
				//Si el shaman si presiona las condiciones para engancharse
				if(Shaman.GetComponent<Shaman_Controller>().Start_Hooking)
				{
					Shaman.GetComponent<Shaman_Motor>().Gravity = 0;
					Shaman.GetComponent<Shaman_Motor>().VerticalVelocity = 0;
					//Animaciones con el Slash
					Messenger<Vector3, Vector3, Vector3>.Broadcast("Shaman_Hook_Movement", transform.position , transform.parent.GetChild(1).position , transform.parent.position);
					//send message con el booliano para decir que esta engancharse					
					other.SendMessage("ShamanIsHooking" , true);

				}
			}else{
                  other.SendMessage("ReadyToHook",false);    
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{

		if (other.CompareTag("Player"))
		{
			//Manda un mensaje diciendo que el Shaman ya no cumple las condiciones para engancharse
			other.SendMessage("ReadyToHook",false);			
		}
	}
}
