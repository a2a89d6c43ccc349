/*
 * Opens levelN.xml and finds the levelN element, then the section inside it named by the
 * difficulty. It logs the position, orientation, traslation and special attributes of every
 * platforms, items and enemies element. Nothing is built or returned, and the values only go to
 * the debug log.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// Reads a level's layout from XML.
/// </summary>
public class LoadXML : MonoBehaviour {
	
	public void loadXML(int level, string difficulty){
		
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, the loader does not fetch external entities or DTDs that the file
		// references.
		xmlDoc.XmlResolver = null;
        // The path is relative, so level 2 loads level2.xml from the working directory.
        xmlDoc.Load("level" + level + ".xml");

        XmlNodeList nodes = xmlDoc.GetElementsByTagName("level" + level);
        // Only the first matching level and difficulty elements are used. If either one is
        // missing, the indexer returns null and the next call on it throws.
        XmlNodeList listZones = ((XmlElement)nodes[0]).GetElementsByTagName(difficulty);
			
        // GetElementsByTagName searches all descendants, not only direct children.
        XmlNodeList listPlatforms = ((XmlElement)listZones[0]).GetElementsByTagName("platforms");
        XmlNodeList listItems_Stones = ((XmlElement)listZones[0]).GetElementsByTagName("items");
        XmlNodeList listEnemies = ((XmlElement)listZones[0]).GetElementsByTagName("enemies");
		
        Debug.Log ("Numero de la listaPlatforms" + listPlatforms.Count);
        Debug.Log ("Numero de la listaItems" + listItems_Stones.Count);
        Debug.Log ("Numero de la listaEnemigos" + listEnemies.Count);
        
		foreach(XmlElement itemPlatform in listPlatforms) {                 
            // GetAttribute returns an empty string for an absent attribute, so a missing attribute
            // is logged blank.
            string position = itemPlatform.GetAttribute("position");
            string orientation = itemPlatform.GetAttribute("orientation");
            string traslation = itemPlatform.GetAttribute("traslation");
			string specialFeature = itemPlatform.GetAttribute("special");
		
	       		Debug.Log("Plataforma sacada del XML Posicion =" + position + " Orientacion=" + orientation + " Traslation=" + traslation + " SpecialFeature=" + specialFeature); 
		} 
        foreach(XmlElement itemItems in listItems_Stones) {
            string position = itemItems.GetAttribute("position");
            string orientation = itemItems.GetAttribute("orientation");
            string traslation = itemItems.GetAttribute("traslation");
			string specialFeature = itemItems.GetAttribute("special");
	        		
				Debug.Log("Item sacado del XML Posicion =" + position + " Orientacion=" + orientation + " Traslation=" + traslation + " SpecialFeature=" + specialFeature); 
		}
        foreach(XmlElement itemEnemy in listEnemies) {
            string position = itemEnemy.GetAttribute("position");
            string orientation = itemEnemy.GetAttribute("orientation");
            string traslation = itemEnemy.GetAttribute("traslation");
			string specialFeature = itemEnemy.GetAttribute("special");
	        		
			Debug.Log("Enemigo sacado del XML Posicion =" + position + " Orientacion=" + orientation + " Traslation=" + traslation + " SpecialFeature=" + specialFeature); 
		}
	
	}
}
