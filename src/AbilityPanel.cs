/*
 * Fills the panel once at Start from GameSettings.abilities[index]: the name, two text lines,
 * stars for the current level, and the next level's price, which is hidden at max.
 */
using UnityEngine;

 
public class AbilityPanel : MonoBehaviour {
	
	 
	public TextMesh price;
	public TextMesh name;
	public GameObject priceSymbol;
	public stars _stars;
	public int index;
	public TextMesh stringA;
	public TextMesh stringB;
	
	void UpdatePanel()	
	{
		Debug.Log("UPD");
		 Ability a= GameSettings.abilities [index];

		name.text=a.name;

		int cura=a.level;

		stringA.text=a.stringA();
		stringB.text=a.stringB();
		
		_stars.On=cura;
		 
		_stars.UpdateStars();

		if(a.isMax()){
			 
			priceSymbol.SetActive(false);
			price.text=string.Empty;
		}else{
			priceSymbol.SetActive(true);
			// price is indexed by level, so an ability at level 2 shows price[3].
			price.text=a.price[cura+1].ToString();
		}
	} 
	
	void Start () {

		UpdatePanel();
	
	}
	
	void Update () {
	
	}
}
