/*
 * Draws a row of five stars under this object, rebuilding each slot from the on or off prefab
 * whenever UpdateStars runs. Start first removes any existing children.
 */
using UnityEngine;
 

public class stars : MonoBehaviour {

	 
	public GameObject starOnPrefab;
	public GameObject starOffPrefab;
	
	public float distance;
 
	private GameObject[] stars_objects=new GameObject[5];
	
	public void UpdateStars()
	{
			for(int i=0;i<5;i++){
			
				if(stars_objects[i]==null){
					
				}else{
					Destroy(stars_objects[i]);
				}
                // On counts from zero, so On=2 lights slots 0 to 2 and leaves two off, and an On
                // of 4 or more lights all five.
                if(i<On+1){
					stars_objects[i]=Instantiate(starOnPrefab) as GameObject;
				}else{
					stars_objects[i]=Instantiate(starOffPrefab) as GameObject;
				}

				stars_objects[i].transform.parent=this.transform;
				stars_objects[i].transform.localPosition=-Vector3.right*distance*i;
				stars_objects[i].transform.localRotation=Quaternion.Euler(Vector3.zero);
				stars_objects[i].transform.localScale=Vector3.one;
			}
	}	
	public int On=1;
	
	// Use this for initialization
	void Start () {
		foreach(Transform t in transform){
			Destroy(t.gameObject);
		}
		UpdateStars();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
