/*
 * Builds and animates a grid of license-plate buttons. The object flagged I_AM_FIRST_BUTTON is a
 * template: its Start clones it once per plate and then hides it. Each clone loads its plate by
 * id, tilts up after a staggered delay if the plate is owned or is a shop plate, and listens to
 * LicensePlatesManager events. The chosen plate wobbles until another plate is chosen. Touching a
 * locked plate shows the first matching unlock hint and flicks the plate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChangeLicensePlateButton : MenuButton {

	// Использовать для инициализации
	public LicensePlateEntity myPlate;
	void Start () {
		if(I_AM_FIRST_BUTTON){
			SetOtherButtons();
		}else{
			SetMyself();
			// A clone's first OnEnable ran inside Instantiate while it still carried the
			// template's I_AM_FIRST_BUTTON=true, so it only hid the info. This call runs it again
			// as a real plate button.
			OnEnable();
		}
	}
	
	public Quaternion inactiveRotation;
	public Quaternion activeRotation;
	public GameObject anchor01;
	public GameObject anchor02;
	public bool I_AM_FIRST_BUTTON=true;
	public int id=-1;
	private List<ChangeLicensePlateButton> ListOfButtons=new List<ChangeLicensePlateButton>();
	
	bool I_M_SHAKING;
	
	public TextMesh info;
	public StarsInMenu starsIfNeeded;
	public GameObject likeFo;
	public GameObject likeAf;
	void SetOtherButtons(){
		
		int id=0;
		// Fills rows of five, with at most 25 buttons. Once id reaches the plate count, setting i
		// and j to 666 ends both loops; 7 plates, for example, give one full row and two buttons
		// in the next.
		for(int i=0;i<5;i++){
			for(int j=0;j<5;j++){

				// Column spacing is the template's distance to anchor01 and row spacing its
				// distance to anchor02, with rows going down. Every clone is also raised 200
				// units.
				Vector3 pos=gameObject.transform.localPosition+new Vector3(Vector3.Distance(anchor01.transform.localPosition,transform.localPosition)*j,
			                                                               -Vector3.Distance(anchor02.transform.localPosition,transform.localPosition)*i,0)
					+200 * Vector3.up;

				ChangeLicensePlateButton button=((GameObject)Instantiate(gameObject,gameObject.transform.position,inactiveRotation)).GetComponent<ChangeLicensePlateButton>();
				
				button.gameObject.transform.parent=transform.parent;
				button.gameObject.transform.localScale=transform.localScale;
				button.gameObject.transform.localPosition=pos;
				
				// Row 0 leans 20 degrees, row 1 17, and so on. The 2% blend toward a random
				// rotation gives each plate a slight tilt of its own.
				button.inactiveRotation=Quaternion.Lerp(Quaternion.Euler(new Vector3(20-i*3,180,0)),UnityEngine.Random.rotation,0.02f);
				button.activeRotation=Quaternion.Lerp(Quaternion.Euler(new Vector3(90,180,0)),UnityEngine.Random.rotation,0.02f);
				
				button.I_AM_FIRST_BUTTON=false;
				button.id=id;
				ListOfButtons.Add(button);
				id++;
				if(LicensePlatesManager.ListOfLicensePlates.Count==id){
					i=j=666;
				}
			}
		}
		// Hiding the template's renderer and collider leaves only the clones visible and
		// touchable.
		gameObject.GetComponent<Renderer>().enabled=false;
		gameObject.GetComponent<BoxCollider>().enabled=false;


	}
	
	void OnEnable(){
		
		Enable(true);
	}
	
	void Enable(bool delay){
		if(!I_AM_FIRST_BUTTON){



			// Spreads 3 units of delay across all plates and adds 1.6. With 10 plates, id 4 gets
			// 0.3*4+1.6=2.8, which Activate turns into 0.7 s of waiting.
			float delayPerPlate=3f/SingletonBehaviour<LicensePlatesManager>.instance.numberOfAvailablePlates;
			
			
			float delayEval=delayPerPlate*id+1.6f;
			SetTexture();
			// ActivateIfPlateAcquired passes false, so a change of owner turns the plate at once.
			if(!delay)delayEval=0;
			// Stops any running turn or wobble, so two coroutines never drive the rotation at the
			// same time.
			StopAllCoroutines();
			
			
			if(myPlate.acces){
				
				StartCoroutine(Activate(delayEval));
			}else{
				if(myPlate.type==LicensePlateEnum.SHOP){
					StartCoroutine(Activate(delayEval));
				}else{
					// Plates that are neither owned nor in the shop turn back down to
					// inactiveRotation.
					StartCoroutine(LossPosesion());
				}
				
			}
			
			// Removed before subscribing, since a rebuild on a change of owner runs this again while
			// enabled; OnDisable removes them.
			LicensePlatesManager.OnChangePlateEvent-=On_ChangePlate;
			LicensePlatesManager.OnChangePlateEvent+=On_ChangePlate;
			
			LicensePlatesManager.OnChangePossesionEvent-=ActivateIfPlateAcquired;
			LicensePlatesManager.OnChangePossesionEvent+=ActivateIfPlateAcquired;
			if(LicensePlatesManager.currentPlate==myPlate){
				LicensePlate.ChangePlate(myPlate);
			}
		}else{
			HideAllInfo();
		}
	}
	
	void HideAllInfo(){
		likeAf.SetActive(false);
		likeFo.SetActive(false);
		info.gameObject.SetActive(false);
		starsIfNeeded.gameObject.SetActive(false);
	}
	
	void OnDisable(){
		LicensePlatesManager.OnChangePlateEvent-=On_ChangePlate;
		I_M_SHAKING=false;
		LicensePlatesManager.OnChangePossesionEvent-=ActivateIfPlateAcquired;
		
	}
	
	/// <summary>
	/// Reacts only to this button's own plate, and only while its object is active, rebuilding the
	/// texture and turn with no delay.
	/// </summary>
	void ActivateIfPlateAcquired(LicensePlateEntity plate){
		
		if(gameObject.activeSelf){
			
			if(myPlate==plate){
				
				Enable(false);
			}
		}
	}
	
	bool I_AM_STILL=true;
	private void On_ChangePlate (LicensePlateEntity plate) {

		
		// The previously chosen plate stops wobbling and snaps face-up. I_AM_STILL is set here
		// because a stopped Activate never reaches the line that sets it back.
		if(I_M_SHAKING){
			StopAllCoroutines();
			I_AM_STILL=true;
			I_M_SHAKING=false;
			this.transform.localRotation=activeRotation;
		}

		if(plate==myPlate){
			HideAllInfo();
			likeAf.SetActive(false);
			likeFo.SetActive(false);
			info.gameObject.SetActive(false);
			starsIfNeeded.gameObject.SetActive(false);

			StartCoroutine(ShakeChosenPlate());
		}
	}
	
	void 	SetTexture(){
		// A shop plate that is not yet owned shows the mystery texture instead of its own.
		if(myPlate.type==LicensePlateEnum.SHOP && !myPlate.acces){
			myPlate.ChangeTextureToMystery(this.gameObject);
			
		}else{
			myPlate.ChangeTexture(this.gameObject);
		}
		
	}
	
	void SetMyself(){
		gameObject.transform.localRotation=inactiveRotation;
		
		myPlate=LicensePlatesManager.Get(id);
	}
	
	
	IEnumerator ShakeChosenPlate(){
		I_M_SHAKING=true;
		while(true){
			// Waits until Activate has finished turning the plate up, so the wobble starts from
			// activeRotation.
			while(!I_AM_STILL){
				yield return new WaitForEndOfFrame();
			}
			
			// Swings up to 40 degrees either way about x around activeRotation, repeating about
			// every 1.57 s. The loop ends only through StopAllCoroutines or deactivation of the
			// object.
			this.transform.localRotation=activeRotation* Quaternion.Euler(40*Vector3.right*Mathf.Sin(4*Time.time));
			yield return new WaitForEndOfFrame();
		}
	}
	
	public override void OnTouch(){
		
		
		if(myPlate.acces){
			LicensePlatesManager.currentPlate=myPlate;
			
		}else{

			HideAllInfo();
			// Shows a single hint, in this priority: stars needed, then likeFo, then likeAf, then
			// the plate's info text.
			if(myPlate.starsNeeded>0){
				starsIfNeeded.gameObject.SetActive(true);
				starsIfNeeded.TurnOn(myPlate.starsNeeded);
			}else if(myPlate.likeFo){
				
				likeFo.SetActive(true);
				
			}else if(myPlate.likeAf){
				
				likeAf.SetActive(true);
				
			}else{
				info.gameObject.SetActive(true);
				info.text=myPlate.info;
				
			}
			
			StopAllCoroutines();
			// Shop plates stay face-up; other locked plates flick up and fall back.
			if(myPlate.type!=LicensePlateEnum.SHOP)	
				StartCoroutine(Disactivate(0));
		}
	}
	
	/// <summary>
	/// Parameterless overload: when the plate is owned, it swaps the texture and turns the plate
	/// face-up with no delay.
	/// </summary>
	void ActivateIfPlateAcquired(){
		if(myPlate.acces){
			SetTexture();
			StopAllCoroutines();
			StartCoroutine(Activate(0));
		}
		
	}
	
	
	/// <summary>
	/// A negative start turns delayTime into a wait; the turn then takes a quarter second.
	/// </summary>
	IEnumerator Activate(float delayTime){
		I_AM_STILL=false;
		float timeOfSmoothing=-delayTime;
		while(timeOfSmoothing<1){
			timeOfSmoothing+=Time.deltaTime*4f;
			gameObject.transform.localRotation=Quaternion.Lerp(inactiveRotation,activeRotation,timeOfSmoothing);
			yield return new WaitForEndOfFrame();
		}
		I_AM_STILL=true;
	}
	
	IEnumerator Disactivate(float delayTime){
		float timeOfSmoothing=-delayTime;
		while(timeOfSmoothing<1){
			timeOfSmoothing+=Time.deltaTime*2f;
			// t runs from 0 to 1 in half a second, and sin(t·π) rises and then falls. The fourth
			// root keeps the plate near the top for longer; for example, t=0.1 gives sin 0.31 and
			// root 0.75.
			gameObject.transform.localRotation=Quaternion.Lerp(inactiveRotation,activeRotation,Mathf.Pow(Mathf.Clamp01(Mathf.Sin(Mathf.Clamp01(timeOfSmoothing)*Mathf.PI)),1/4f));
			yield return new WaitForEndOfFrame();
		}
	}
	
	IEnumerator LossPosesion(){
		I_AM_STILL=false;
		float timeOfSmoothing=0;
		while(timeOfSmoothing<1){
			timeOfSmoothing+=Time.deltaTime*4f;
			// Turns from active to inactive in a quarter second with no delay.
			gameObject.transform.localRotation=Quaternion.Lerp(activeRotation,inactiveRotation,timeOfSmoothing);
			
			yield return new WaitForEndOfFrame();
		}
		I_AM_STILL=true;
	}
}
