/*
 * Steps a 50-day page viewer whose position lives in the PlayerPrefs keys myText and myDay, which
 * move together. Start seeds both to 1 on first run, and tap_back and tap_next shift them by one
 * within days 1 to 50; each of these paths ends in check. check locks the back and next buttons,
 * shows an interstitial chosen by day, swaps the day and text sprites, reloads the AdMob
 * interstitial and starts unlockButtons, which restores the buttons 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameTasks : MonoBehaviour {
	public int textcount,daycount;
	public int saveText=0;
	public int saveDay=0;
	public  static int saveTextt;
	public  static int saveDayy;
	
	// Use this for initialization
	void Start () {
		Debug.Log(PlayerPrefs.GetInt("myText"));
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 marks a first launch, and both keys
		// are written as 1 before check reads them.
		if(PlayerPrefs.GetInt("myText")==0) {
			PlayerPrefs.SetInt("myText",1);
			PlayerPrefs.SetInt("myDay",1);
			saveText=PlayerPrefs.GetInt("myText");
			saveDay=PlayerPrefs.GetInt("myDay");
			Debug.Log("saveText"+PlayerPrefs.GetInt("myText"));
			Debug.Log("saveDay"+PlayerPrefs.GetInt("myDay"));
			Debug.Log("saveText"+saveText);
			Debug.Log("saveDay"+saveDay);
			check(PlayerPrefs.GetInt("myText"),PlayerPrefs.GetInt("myDay"));
		} else
			check(PlayerPrefs.GetInt("myText"),PlayerPrefs.GetInt("myDay"));
	}
	
	private void tap_back() {
		// Going back stops at day 1; for example, day 2 with text 2 becomes day 1 with text 1.
		if(PlayerPrefs.GetInt("myDay")>1) {
			int t=PlayerPrefs.GetInt("myText");
			int d=PlayerPrefs.GetInt("myDay");
			t--;
			d--;
			PlayerPrefs.SetInt("myText",t);
			PlayerPrefs.SetInt("myDay",d);
			check(t,d);
		}
	}
	
	private void tap_next() {
		// The forward limit of 50 is the last day that check still gives a text sprite.
		if(PlayerPrefs.GetInt("myDay")<50) {
			saveText++;
			saveDay++;
			int t=PlayerPrefs.GetInt("myText");
			int d=PlayerPrefs.GetInt("myDay");
			t++;
			d++;
			PlayerPrefs.SetInt("myText",t);
			PlayerPrefs.SetInt("myDay",d);
			check(t,d);
		}
	}
	
	
	
	private void check(int st,int sd) {
		// Both buttons stay hidden and disabled until unlockButtons restores them 2.5 s later, so
		// rapid taps cannot chain page changes and ads.
		GameObject.Find("backbtn").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("nextbtn").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("backbtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("nextbtn").GetComponent<tk2dButton>().enabled=false;
		st=PlayerPrefs.GetInt("myText");
		sd=PlayerPrefs.GetInt("myDay");
		// Days 1 to 25 show a Unity ad on multiples of 3 and an AdMob interstitial otherwise, and
		// later days use Chartboost instead of the Unity ad. Day 3 gives a Unity ad, day 26 (26 %
		// 3 = 2) gives AdMob, and day 27 gives Chartboost.
		if(PlayerPrefs.GetInt("myDay")<=25) {
			if(PlayerPrefs.GetInt("myDay")%3==0) {
				Debug.Log("xx");
				TsAdsManager.ShowUnityAd();
			}
			if(PlayerPrefs.GetInt("myDay")%3!=0) {
				Debug.Log("yy");
				TsAdsManager.ShowAdmobInterstitial();
			}
		}
		if(PlayerPrefs.GetInt("myDay")>25) {
			if(PlayerPrefs.GetInt("myDay")%3==0) {
				Debug.Log("aa");
				TsAdsManager.ShowChartboost();
			}
			if(PlayerPrefs.GetInt("myDay")%3!=0) {
				Debug.Log("bb");
				TsAdsManager.ShowAdmobInterstitial();
			}
		}
		// Sprite names are built from the saved values: day 7 looks up "DAY 7", and text 7 looks
		// up "text_ (7)" in each sprite's own collection.
		GameObject.Find("day").GetComponent<tk2dSprite>()
										  .SetSprite(GameObject.Find("day").GetComponent<tk2dSprite>()
										      .Collection.GetSpriteIdByName("DAY "+PlayerPrefs.GetInt("myDay")));
		
		// Only one text holder is visible at a time: ftext for days up to 25 and stext for 26 to
		// 50, with the other made fully transparent.
		if(PlayerPrefs.GetInt("myDay")<=25) {
			GameObject.Find("stext").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			GameObject.Find("ftext").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			GameObject.Find("ftext").GetComponent<tk2dSprite>()
				.SetSprite(GameObject.Find("ftext").GetComponent<tk2dSprite>()
					.Collection.GetSpriteIdByName("text_ ("+PlayerPrefs.GetInt("myText")+")"));
			GameObject.Find("ftext").GetComponent<tk2dSprite>()
				.SetSprite(GameObject.Find("ftext").GetComponent<tk2dSprite>()
					.Collection.GetSpriteIdByName("text_ ("+PlayerPrefs.GetInt("myText")+")"));
		}
		
		if(PlayerPrefs.GetInt("myDay")>25 && PlayerPrefs.GetInt("myDay")<=50) {
			GameObject.Find("ftext").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			GameObject.Find("stext").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			GameObject.Find("stext").GetComponent<tk2dSprite>()
				.SetSprite(GameObject.Find("stext").GetComponent<tk2dSprite>()
					.Collection.GetSpriteIdByName("text_ ("+PlayerPrefs.GetInt("myText")+")"));
		}
		// A new interstitial is requested after one is shown, so the shared static that
		// ShowAdmobInterstitial uses holds a fresh one for the next page.
		TsAdsManager.InitializeAdmobInterstitial();
		StartCoroutine(unlockButtons());
	}
	
	IEnumerator unlockButtons() {
		yield return new WaitForSeconds(2.5f);
		TsAdsManager.InitializeAdmobBanner();
		GameObject.Find("backbtn").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("nextbtn").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("backbtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("nextbtn").GetComponent<tk2dButton>().enabled=true;
	}
	
	// Update is called once per frame
    void Update () {
	
	}
}
