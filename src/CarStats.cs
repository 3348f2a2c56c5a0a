/*
 * Fills a stats panel for a car prefab from its `Parametrs` component. Agility, damage resistance
 * and handling are each drawn as a label followed by one "|" per point, and the name is copied
 * across.
 */
using UnityEngine;

public class CarStats : MonoBehaviour {
    public TextMesh Name;
    public TextMesh Agility;
    public TextMesh DamageResistance;
    public TextMesh Handling;

    public void UpdatePanel(int id)
    {
        Agility.text = "agility ";
        // Example: agility 3 gives "agility |||". Zero or a negative value leaves only the label.
        for(int i=0;i<CarPrefabsContainer.instance[id].GetComponent<Parametrs>().agility;++i)
        {
            Agility.text += "|"; 
        }

        DamageResistance.text = "armour ";
        for (int i = 0; i < CarPrefabsContainer.instance[id].GetComponent<Parametrs>().damageResistance; ++i)
        {
            DamageResistance.text += "|";
        }

        Handling.text = "handling ";
        for (int i = 0; i < CarPrefabsContainer.instance[id].GetComponent<Parametrs>().handling; ++i)
        {
            Handling.text += "|";
        }
        Name.text = CarPrefabsContainer.instance[id].GetComponent<Parametrs>().name;
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
