/*
 * Shows the ability at index: its name, two text lines, stars for the level, and the next level's
 * price, or no price at max. UpdatePanel runs at Start and again from BuyAbillity after a
 * purchase.
 */
using UnityEngine;

 
public class AbillityPanel : MonoBehaviour {
	
	 
	public TextMesh price;
	public TextMesh name;
	public GameObject priceSymbol;
	public stars _stars;
	public int index;
	public TextMesh stringA;
	public TextMesh stringB;
	
	
	/// <summary>
	/// True until the ability reaches max.
	/// </summary>
	public bool isNext()
	{
		Ability a= GameSettings.abilities [index];
		if(!a.isMax()){
				 
			return true;

		}else{

			return false;
		}
			
	}
	
	public void UpdatePanel()	
	{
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
			price.text=a.price[cura+1].ToString();
		}
	} 
	
	void Start () {

		UpdatePanel();
	
	}
	
	void Update () {
	
	}
}
