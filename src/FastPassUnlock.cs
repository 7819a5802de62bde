/*
 * Handles a one-time per-map tutorial on this object. It stays only when the "br" marker in its
 * name matches whether the system language is Portuguese, then waits 7.5 seconds and reads the
 * current map and game mode from PlayerPrefs. In game mode 1, on maps 1, 3, 5, 7 or 9 whose
 * tutorial flag is still 0, it slides the object up, later back down, and sets the flag so this
 * runs once. It then applies that map's texture from the Portuguese or default set, whatever the
 * game mode.
 */
using UnityEngine;
using System.Collections;

public class FastPassUnlock : MonoBehaviour {

	public Texture2D texUT;

	public Texture2D texTF;

	public Texture2D texCP;

	public Texture2D texRV;

	public Texture2D texWL;

	public Texture2D texUTPT;
	
	public Texture2D texTFPT;
	
	public Texture2D texCPPT;
	
	public Texture2D texRVPT;
	
	public Texture2D texWLPT;


	public int mapKey;

	public int gameMode;

	IEnumerator Start () {

		// Objects named with "br" survive only on Portuguese systems; all others survive only
		// elsewhere.
		if(Application.systemLanguage == SystemLanguage.Portuguese){
			if(!name.Contains("br")){
				Destroy(gameObject);
			}
		}else{
			if(name.Contains("br")){
				Destroy(gameObject);
			}
		}

		yield return new WaitForSeconds (7.5f);

		// Any map key other than 1, 3, 5, 7 or 9 leaves the flags and the texture unchanged.
		mapKey = PlayerPrefs.GetInt("currentMap");
		gameMode = PlayerPrefs.GetInt ("GameMode");

		if(gameMode == 1){
			if(mapKey ==1 && PlayerPrefs.GetInt("fastUmbrellaTutorial") == 0){
				upFlag();
				PlayerPrefs.SetInt("fastUmbrellaTutorial" , 1);
			}
			if(mapKey ==3  && PlayerPrefs.GetInt("fastFarmTutorial") == 0){
				upFlag();
				PlayerPrefs.SetInt("fastFarmTutorial" , 1);
			}
			if(mapKey ==5  && PlayerPrefs.GetInt("fastParkTutorial") == 0){
				upFlag();
				PlayerPrefs.SetInt("fastParkTutorial" , 1);
			}
			if(mapKey ==7  && PlayerPrefs.GetInt("fastRiverTutorial") == 0){
				upFlag();
				PlayerPrefs.SetInt("fastRiverTutorial" , 1);
			}
			if(mapKey ==9  && PlayerPrefs.GetInt("fastWasteTutorial") == 0){
				upFlag();
				PlayerPrefs.SetInt("fastWasteTutorial" , 1);
			}
		}

		if(Application.systemLanguage == SystemLanguage.Portuguese){
			if(mapKey == 1){
				renderer.material.mainTexture = texUTPT;
			}else if(mapKey == 3){
				renderer.material.mainTexture = texTFPT;
			}else if(mapKey == 5){
				renderer.material.mainTexture = texCPPT;
			}else if(mapKey == 7){
				renderer.material.mainTexture = texRVPT;
			}else if(mapKey == 9){
				renderer.material.mainTexture = texWLPT;
			}
		}else{
			if(mapKey == 1){
				renderer.material.mainTexture = texUT;
			}else if(mapKey == 3){
				renderer.material.mainTexture = texTF;
			}else if(mapKey == 5){
				renderer.material.mainTexture = texCP;
			}else if(mapKey == 7){
				renderer.material.mainTexture = texRV;
			}else if(mapKey == 9){
				renderer.material.mainTexture = texWL;
			}
		}
	}

	void upFlag(){
		// Rises to y -300 when the aspect is below 1.4, else to -245; the second tween moves to y
		// -600 after a 4-second delay.
		if(Camera.main.aspect<1.4){
			iTween.MoveTo (gameObject, iTween.Hash ("y", -300));
		}else{
			iTween.MoveTo (gameObject, iTween.Hash ("y", -245));
		}
		iTween.MoveTo (gameObject, iTween.Hash ("y", -600, "delay", 4));
	}

}
