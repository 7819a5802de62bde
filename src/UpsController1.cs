/*
 * Tracks lives as six refill timestamps kept in PlayerPrefs plus a separate count of bought lives,
 * and shows the total and the countdown to the next refill on text meshes. A slot counts as a life
 * once its timestamp is in the past. Spending a life pushes a slot forward by totalMinutes, and
 * granting one moves a slot 100 minutes into the past. init must run first: it caches the text
 * meshes and starts a chain of Invoke calls that reads the six slots into dates 0.05 seconds
 * apart. In levels 0 and 11, count then recounts the slots and refreshes the display every second.
 */
using UnityEngine;
using System;

public class UpsController1 : MonoBehaviour {

    public bool checkedLives;
    public int totalMinutes = 15;
    public TimeSpan minutes20;
    public TimeSpan minutes0;
    /// <summary>
    /// vidas is one less than the number of refilled slots: -1 with none, 5 with all six.
    /// </summary>
    public int vidas;
    /// <summary>
    /// Mirrors the "VidasCompradas" pref, the bought lives added on top of vidas in the display.
    /// </summary>
    public int vidasAux;
    public bool started;
    TextMesh textW;
    TextMesh textB;
    TextMesh textWb;
    TextMesh textBb;
    public Renderer heart;
    public string[] str;
    public bool ini;
    public DateTime[] dates;
    public Vector3 pos;
    int vidasOld;

    public virtual void Start () {
		str = new string[8];
		dates = new DateTime[6];
		// Starts at -1 so that each refilled slot found by the parse chain raises it by one.
		vidas = -1;
	}
	
	void reloadValues(){
		// Rereads all six slots and the bought lives from PlayerPrefs through the same 0.05-second
		// chain that init starts.
		dates = new DateTime[6];
		vidas = -1;
		vidasAux = PlayerPrefs.GetInt("VidasCompradas");
		firstParse();
	}

	 void resetTimersPrefs(){
		// 100 minutes ago puts every slot in the past, so all six count as refilled. Slot 5 is
		// written first and the others copy its stored text.
		PlayerPrefs.SetString("VidaTimeStamp5", DateTime.Now.AddMinutes(-100).ToString());
		PlayerPrefs.SetString("VidaTimeStamp4", DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5")).ToString());
		PlayerPrefs.SetString("VidaTimeStamp3", DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5")).ToString());
		PlayerPrefs.SetString("VidaTimeStamp2", DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5")).ToString());
		PlayerPrefs.SetString("VidaTimeStamp1", DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5")).ToString());
		PlayerPrefs.SetString("VidaTimeStamp0", DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5")).ToString());
	}
	
	void firstParse(){
		dates[0] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp0"));
		// Only a time strictly earlier than now counts here, while count also accepts an equal
		// time.
		if(DateTime.Compare(dates[0], DateTime.Now) < 0){
			vidas++;
		}
		// Each step reads one slot and schedules the next 0.05 seconds later, so dates is complete
		// about 0.3 seconds after firstParse starts.
		Invoke ("firstParse0", .05f);
	}
	
	void firstParse0(){
		dates[1] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp1"));
		if(DateTime.Compare(dates[1], DateTime.Now) < 0){
			vidas++;
		}
		Invoke ("firstParse1", .05f);
	}
	
	void firstParse1(){
		dates[2] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp2"));
		if(DateTime.Compare(dates[2], DateTime.Now) < 0){
			vidas++;
		}
		Invoke ("firstParse2", .05f);
	}
	
	void firstParse2(){
		dates[3] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp3"));
		if(DateTime.Compare(dates[3], DateTime.Now) < 0){
			vidas++;
		}
		Invoke ("firstParse3", .05f);
	}
	
	void firstParse3(){
		dates[4] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp4"));
		if(DateTime.Compare(dates[4], DateTime.Now) < 0){
			vidas++;
		}
		Invoke ("firstParse4", .05f);
	}
	
	void firstParse4(){
		dates[5] = DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp5"));
		if(DateTime.Compare(dates[5], DateTime.Now) < 0){
			vidas++;
		}
		// Each slot's time is stored as text, and count later overwrites these entries with waits.
		str[0] = dates[0].ToString();
		str[1] = dates[1].ToString();
		str[2] = dates[2].ToString();
		str[3] = dates[3].ToString();
		str[4] = dates[4].ToString();
		str[5] = dates[5].ToString();
	}

    public virtual void init()
    {
		 if(PlayerPrefs.GetInt("InfiniteLives") == 0){
			if(!ini){
				ini = true;
				pos = transform.position;
				// Parked far off-screen until bringToRightPos restores pos, after 6 seconds unless
				// "FirstLoad" is 2.
				transform.position = new Vector3(-10000, 0, 0);
				Invoke ("firstParse", .05f);
				textW = GetComponent<TextMesh>();
				// textWb and textBb are shadow copies kept equal to textW and textB.
				textWb = transform.FindChild("Upsb").GetComponent<TextMesh>();
				textB = transform.GetChild(0).GetComponent<TextMesh>();
				textBb = transform.GetChild(0).GetChild(0).GetComponent<TextMesh>();
				textB.text = string.Empty;
				textBb.text = textB.text;
				started = true;
				vidasAux = PlayerPrefs.GetInt("VidasCompradas");
				minutes20 = new TimeSpan(0, totalMinutes, 0);
				minutes0 = TimeSpan.Zero;
				textW.text = string.Empty;
				textWb.text = string.Empty;
				heart.enabled = false;
				if(PlayerPrefs.GetInt("FirstLoad") != 2){
					Invoke("bringToRightPos", 6);
				}else{
					bringToRightPos();
				}
				if(Application.loadedLevel == 11 || Application.loadedLevel == 0){
					Invoke ("count", 1f);
				}
			}
		}else{
			// With infinite lives the counter object is removed altogether.
			Destroy(gameObject);
		}
    }
	
	void bringToRightPos(){
		transform.position = pos;
	}

	void count(){
		if(!heart.enabled){
			heart.enabled = true;
		}
		vidasAux = PlayerPrefs.GetInt("VidasCompradas");
		// At 5 all six slots are refilled and nothing can count down, so the recount is skipped
		// until decreaseUps lowers vidas.
		if(vidas < 5){
			vidasOld = vidas;
			vidas = -1;
			// 2048 hours is the starting maximum, and the first pending slot with a shorter wait
			// replaces it, for example one due in 7 minutes.
			TimeSpan shortestWait = new TimeSpan(2048,0,0);
			for(int i = 0; i < 6; i++){
				DateTime now = System.DateTime.Now;
				TimeSpan wait = dates[i].Subtract(now);
				str[i] = wait.ToString();
				if(DateTime.Compare(dates[i], now) <= 0){
					vidas++;
				}else{
					if(TimeSpan.Compare(wait, shortestWait) < 0){
						shortestWait = wait;
						str[7] = shortestWait.ToString();
					}
				}
			}
			// Characters 3 to 7 of "hh:mm:ss" give "mm:ss"; for example 00:12:34 shows "12:34".
			// Hours are dropped, so this assumes waits under one hour. With no life left to wait for,
			// it shows nothing.
			textB.text = vidas < 5 ? shortestWait.ToString().Substring(3,5) : string.Empty;
			textBb.text = textB.text;
		}else{
			textB.text = string.Empty;
			textBb.text = textB.text;
		}
		verifyLives();
		// Going from no refilled slot on the previous recount to one now calls increaseUps, which
		// refills a second slot for the next tick to count. vidasOld is only updated in the
		// recount branch.
		if(vidasOld == -1 && vidas == 0){
			increaseUps();
			PlayerPrefs.SetInt("ExtraLive",0);
		}
		// count reschedules itself, so once started it runs every second for as long as the object
		// exists.
		Invoke ("count", 1f);
	}
	
	void verifyLives(){
		// -1 means no refilled slot, shown as text with a half-transparent heart. Otherwise the
		// total is bought lives plus vidas.
		if(vidas == -1){
			if(Application.systemLanguage == SystemLanguage.Portuguese){
				textW.text = "Sem Vidas";
				textWb.text = "Sem Vidas";
			}else{
				textW.text = "No Lives";
				textWb.text = "No Lives";
			}
			heart.material.color = new Color(1f,1f,1f,.5f);
		}else{
			textW.text = (vidasAux + vidas).ToString();
			textWb.text = textW.text;
			heart.material.color = new Color(1f,1f,1f,1f);
		}
	}

	public virtual void increaseUps(){
		if(PlayerPrefs.GetInt("InfiniteLives") == 0)
		if(vidas < 5){
		int latestSlot = 0;
		DateTime date;
		// latestSlot marks the slot that is furthest from refilling.
		DateTime latest = dates[0];

		for(int i = 1; i < 6; i++){
			date = dates[i];
				// The strict comparison keeps the lowest index among equal times.
				if(DateTime.Compare(date, latest) > 0){
					latest = date;
					latestSlot = i;
				}
		}
		
		// Moving the latest slot into the past adds a life on the next count, and vidas itself is
		// not changed here.
		PlayerPrefs.SetString("VidaTimeStamp" + latestSlot,System.DateTime.Now.AddMinutes(-100).ToString());
		// Reading the stored text back keeps dates equal to what was saved, since ToString drops
		// fractions of a second.
		dates[latestSlot] = System.DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp" + latestSlot));
		}else{
			PlayerPrefs.SetInt("VidasCompradas", PlayerPrefs.GetInt("VidasCompradas") + 1);
			vidasAux = PlayerPrefs.GetInt("VidasCompradas");
		}
	}
	
	public void decreaseUps(){
		if(PlayerPrefs.GetInt("InfiniteLives") == 0)
		if(PlayerPrefs.GetInt("VidasCompradas") > 0){
			// A bought life goes first.
			PlayerPrefs.SetInt("VidasCompradas", PlayerPrefs.GetInt("VidasCompradas") - 1);
			vidasAux = PlayerPrefs.GetInt("VidasCompradas");
		}else{
			// Else the slot that refilled earliest waits minutes20 again, if it has refilled.
			int earliestSlot = 0;
			for(int i = 1; i < 6; i++){
				// Equal times keep the lower index.
				if(DateTime.Compare(dates[i], dates[earliestSlot]) < 0){
					earliestSlot = i;
				}
			}
			// If every slot is still pending, nothing is spent and vidas stays as it is.
			if(DateTime.Compare(dates[earliestSlot], System.DateTime.Now) < 0){
				// minutes20 is only assigned in init, from totalMinutes (15 by default), and
				// before that it is zero.
				PlayerPrefs.SetString("VidaTimeStamp" + earliestSlot, System.DateTime.Now.Add(minutes20).ToString());
				dates[earliestSlot] = System.DateTime.Parse(PlayerPrefs.GetString("VidaTimeStamp" + earliestSlot));
				vidas--;
			}
		}
	}
	
	public void pause(){
		started = false;
	}
	
	public void resume(){
		started = true;
	}

}
