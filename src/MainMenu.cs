/*
 * Runs the title screen: Start animates the title and buttons into place, and when the morebtn
 * tween ends, start_Animation adds ButtonEffect and looping spin and scale tweens. Play disables
 * all three buttons, sends the fish swimming back and forth and loads scene 1 after 3.5 seconds,
 * while rate and more hand off to TsAdsManager. The static helpers let other scripts play particle
 * bursts and a random voice clip, each found by name in the loaded scene.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Shared random pick from 1 to 5, because Random.Range with int bounds excludes the upper one;
	/// it names the voice object, so 3 finds "voice3".
	/// </summary>
	public static float t;
	public bool fishDirestion;
	
	void Start () {
		t = 0;
		t = Random.Range(1,6);
		Screen.fullScreen = false;
		objects_ComeInside ();
	}
	void objects_ComeInside ()
	{
		Debug.Log("objects_ComeInside");
		iTween.MoveTo (GameObject.Find ("title"),iTween.Hash ("x",-2.18f,"time",1.0f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("playbtn"),iTween.Hash ("y",-2.0f,"time",1.0f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("ratebtn"),iTween.Hash ("x",1.020f,"y",-0.4377885f,"time",1.0f,"easetype",iTween.EaseType.spring));
		// Only this last tween carries oncomplete, so start_Animation runs once, when the entry
		// moves finish.
		iTween.MoveTo (GameObject.Find ("morebtn"),iTween.Hash ("x",4.0f,"time",1.0f,"easetype",iTween.EaseType.spring,"oncomplete",
			"start_Animation","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Alternates the fish between facing 180 and 0 degrees about y, and fishDirestion records
	/// which way it currently faces.
	/// </summary>
	void changFish1Direction () {
		if(!fishDirestion) {
			GameObject.Find("fish").transform.localRotation=Quaternion.Euler(0,180,0);
			fishDirestion=!fishDirestion;
		} else {
			GameObject.Find("fish").transform.localRotation=Quaternion.Euler(0,0,0);
			fishDirestion=!fishDirestion;
		}
	}

	void start_Animation() {
		GameObject.Find("playbtn").AddComponent<ButtonEffect>();
		GameObject.Find("ratebtn").AddComponent<ButtonEffect>();
		iTween.RotateTo(GameObject.Find("ratebtn"),iTween.Hash("z",1080f,"time",5f,"delay",.1f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find("playbtn"),iTween.Hash("x",1f,"y",1f,"time",5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find("title"),iTween.Hash("x",1f,"y",1.06f,"time",1f,"delay",1f,"easetype",iTween.EaseType.easeInOutBack,"loopType",iTween.LoopType.pingPong));
	}
	
	void  tab_OnPlay() {
		Debug.Log("tab_OnPlay");
		// The buttons are disabled first so that play, rate and more cannot be tapped during the
		// 3.5-second wait before the scene loads.
		GameObject.Find("playbtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("ratebtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("morebtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo (GameObject.Find ("fish"),iTween.Hash ("x",8.0f,"time",3.0f,"islocal",true,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong
			,"oncomplete","changFish1Direction","oncompletetarget",gameObject));
		StartCoroutine(loadScene());
	}
	
	IEnumerator loadScene() {
		yield return new WaitForSeconds(3.5f);
		Application.LoadLevel(1);
	}
	
	void  tab_OnRate() {
		Debug.Log("tab_Onrate");
		TsAdsManager.RateUs();
	}
	
	void  tab_OnMore() {
		Debug.Log("tab_OnMore");
		TsAdsManager.LoadMoreFun();
	}

	public static void taskParticle() {
		t=Random.Range(1,6);
		for(int i=1;i<=6;i++) {
			GameObject.Find("particle"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("voice"+t).GetComponent<AudioSource>().Play();
	}

	public static void taskCompleteParticle() {
		t=Random.Range(1,6);
		GameObject.Find("voice"+t).GetComponent<AudioSource>().Play();
		for(int i=1;i<=6;i++) {
			GameObject.Find("finaltaskparticles"+i).GetComponent<ParticleSystem>().Play();
		}
	}

	public static void taskafterattachParts() {
		t=Random.Range(1,6);
		GameObject.Find("voice"+t).GetComponent<AudioSource>().Play();
		GameObject.Find("scene_stars").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Rerolls t every frame and re-applies LandscapeLeft each frame, so the orientation is held as
	/// long as this object is alive.
	/// </summary>
	void Update () {
		t=Random.Range(1,6);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
