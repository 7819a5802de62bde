/*
 * Shows a star result when GameMode is 2 and records the best star count per map in PlayerPrefs.
 * Start caches two particle emitters and the carimbo sound object, removes the object in any other
 * mode, and picks the PlayerPrefs key from the loaded level index. get1, get2 and get3 run one
 * sequence: hide child 2, bounce-scale child 3, play the sound if soundOn is 1, start both
 * emitters, then save 1, 2 or 3 stars.
 */
using UnityEngine;

public class KidsStars : MonoBehaviour {
	
	ParticleEmitter ps;
	ParticleEmitter p2;
	GameObject soundCarimbo;
	public GameObject tut;
	string mapName;
	// Use this for initialization
	void Start () {
		ps = transform.FindChild("ParticleShot2").particleEmitter;
		p2 = transform.FindChild("Particle2").particleEmitter;
		soundCarimbo = GameObject.Find("carimbo");

		if(PlayerPrefs.GetInt("GameMode")!=2){
			// Destroy takes effect at the end of the frame, so checkMap below still runs.
			Destroy (gameObject);
		}

		checkMap();
	}

	void init(){

		iTween.ScaleTo(transform.GetChild(2).gameObject,iTween.Hash("x", 0.8, "y", 0.8, "z", 1, "easetype", "bounce"));

	}

	void get1(){
		transform.GetChild(2).gameObject.SetActive(false);
	 	iTween.ScaleTo(transform.GetChild(3).gameObject,iTween.Hash("x", 0.7, "y", 0.7,  "easetype", "bounce", "time", 0.4f));
		if(PlayerPrefs.GetInt("soundOn") == 1){
			soundCarimbo.audio.Play();
		}
		ps.emit = true;
		p2.emit = true;
		saveStars(1);
	}

	void get2(){
		transform.GetChild(2).gameObject.SetActive(false);
		iTween.ScaleTo(transform.GetChild(3).gameObject,iTween.Hash("x", 0.7, "y", 0.7,  "easetype", "bounce", "time", 0.4f));
		if(PlayerPrefs.GetInt("soundOn") == 1){
			soundCarimbo.audio.Play();
		}
		ps.emit = true;
		p2.emit = true;
		saveStars(2);
	}

	void get3(){
		transform.GetChild(2).gameObject.SetActive(false);
		iTween.ScaleTo(transform.GetChild(3).gameObject,iTween.Hash("x", 0.7, "y", 0.7,  "easetype", "bounce", "time", 0.4f));
		if(PlayerPrefs.GetInt("soundOn") == 1){
			soundCarimbo.audio.Play();
		}
		ps.emit = true;
		p2.emit = true;
		saveStars(3);
	}

	void tuto(){
		// Keeps x and y and sets local z to 15.
		tut.transform.localPosition = new Vector3(tut.transform.localPosition.x, tut.transform.localPosition.y, 15f);
	}

	void saveStars(int quant){

		// GetInt returns 0 for a key never set, so the first result is always stored; after that
		// only a higher count overwrites, e.g. stored 2 becomes 3 but stays 2 for quant 1.
		if(quant > PlayerPrefs.GetInt(mapName)){
			PlayerPrefs.SetInt(mapName,quant);
		}
	}

	void checkMap(){
		// Only levels 1, 3, 5, 7 and 9 set a key; any other level leaves mapName unchanged.
		switch(Application.loadedLevel){
			case(1):
				mapName = "umbrellaKidsStars";
				break;
			case(3):
				mapName = "farmKidsStars";
				break;
			case(5):
				mapName = "parkKidsStars";
				break;
			case(7):
				mapName = "riversideKidsStars";
				break;
			case(9):
				mapName = "wastelandsKidsStars";
				break;
		}
	}
}
