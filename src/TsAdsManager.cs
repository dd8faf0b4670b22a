/*
 * Wraps AdMob, Unity Ads and Chartboost behind static calls. The first Start in a run copies
 * inspector settings into static fields and sets up all three networks. Later instances skip this
 * because FirstTimeFlag is static and stays true across scene loads. The static show and
 * initialize methods read those copied fields, so they expect that first Start to have run. The
 * class also opens store pages for rating and for more games unless the game's exit dialog is
 * showing.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class TsAdsManager : MonoBehaviour {

	//AdMob's Ad Ids
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;

	[Space(8)]
	[Header("Apple Ad Id's")]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	[Space(20)]
	public AMPosition BannerPosition;

	[Space(20)]
	public AccountName GameAccount;

	[Space(20)]
	public GameType GameGenre;

	public bool IOSBannerTest;
	
	/// <summary>
	/// Static copies of inspector values, so static methods can reach them without an instance.
	/// </summary>
	static string AMInterstitialLoc, AndroidUnityIDLoc, IOSUnityIDLoc, AppleUrlLoc, BannerPosLoc, GooglePackageLoc, AccountNameLoc, GameGenreLoc;

	static string AMBannerLoc = null;
	
	static bool BannerTestLoc;

	public static bool FirstTimeFlag;
	
	// Use this for initialization
	void Start () {

		if (!FirstTimeFlag) {
			
			FirstTimeFlag = true;

			BannerPosLoc = BannerPosition.ToString ();


			AccountNameLoc = GameAccount.ToString ();
		
			GameGenreLoc = GameGenre.ToString ();

			AMBannerLoc = PSBannerID; AMInterstitialLoc = PSInterstitialID; AndroidUnityIDLoc = PSUnityID;


			GooglePackageLoc = GooglePackage;

			InitializeAdmobBanner ();

			InitializeAdmobInterstitial();

			InitializeUnityAds();

			InitializeChartboost();
		}
	}
	
	#region AdMob
	
	public static BannerView banner;
	public static InterstitialAd interstitial;
	
	public static void InitializeAdmobBanner() {
		// Any position other than Top places the banner at the bottom. Each call builds a new
		// BannerView, stores it in banner, loads a request and shows it.
		if (BannerPosLoc.Equals ("Top")) {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} else {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd(createAdRequest());
		banner.Show ();
		
	}

	public static void InitializeAdmobInterstitial() {
				
		interstitial = new InterstitialAd (AMInterstitialLoc);

		interstitial.LoadAd (createAdRequest());
		
	}
	
	/// <summary>
	/// Shows whichever interstitial InitializeAdmobInterstitial last stored, so it needs that
	/// method to have run at least once.
	/// </summary>
	public static void ShowAdmobInterstitial() {
		
		interstitial.Show();
		
	}
	
	static AdRequest createAdRequest()
	{
		// Game2D requests are tagged as child-directed, and Game3D or any other genre gets a plain
		// request.
		if (GameGenreLoc.Equals ("Game2D")) {
			return new AdRequest.Builder ().TagForChildDirectedTreatment (true).Build ();
		}
		if (GameGenreLoc.Equals ("Game3D")) {
			return new AdRequest.Builder().Build ();
		}
		return new AdRequest.Builder().Build();
	}
	
	//For Banner
	public static void VisibleAdmob() {
		banner.Show ();
	}
	
	public static void HideAdmob() {
		banner.Hide ();
	}
	
#endregion
	
	#region UnityAds
	
	public static void InitializeUnityAds () {
		
		if (Advertisement.isSupported) Advertisement.Initialize (AndroidUnityIDLoc);
		
	}
	
	public static void ShowUnityAd() {
		
		#region With Banner Space
			// Falls back to the AdMob interstitial when no Unity ad is ready, so the caller still
			// gets an ad attempt.
			if (Advertisement.IsReady())
				Advertisement.Show ();
			else ShowAdmobInterstitial();
		#endregion
		
	}
	#endregion
	#region Chartboost
	/// <summary>
	/// This is an instance method called only from Start; it caches a default-location interstitial
	/// that ShowChartboost later displays.
	/// </summary>
	private void InitializeChartboost()
	{
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	public static void ShowChartboost(){
		
		Chartboost.showInterstitial (CBLocation.Default);
	}
	#endregion
	#region Game Functions
	
	public static void RateUs() { 
		
		// Opens the Play Store details page for the copied package name unless GameManager's exit
		// dialog flag is set.
		if (!GameManager.Instance.b_ExitDialogEnable)
  
			Application.OpenURL("market://details?id="+GooglePackageLoc); 
		
	}
	
	public static void LoadMoreFun() { 
		
		if (!GameManager.Instance.b_ExitDialogEnable) {
		
			// Picks the publisher search by account name; a name that matches none of the checks
			// opens nothing.
			if (AccountNameLoc.Equals("FortuneMobileGames"))Application.OpenURL("market://search?q=pub:Sample Publisher One");
			
			 if (AccountNameLoc.Equals ("KidsFunStudio"))Application.OpenURL ("market://search?q=pub:Sample Publisher Two");
			else if (AccountNameLoc.Equals ("DorralorStudio"))Application.OpenURL ("market://search?q=pub:Dorralor Studio");
			else if (AccountNameLoc.Equals ("DoctorsFunStudio"))Application.OpenURL ("market://search?q=pub:Sample Publisher Three");
			else if (AccountNameLoc.Equals ("LittleChampStudio")) Application.OpenURL ("market://search?q=pub:Sample Publisher Four");
			else if (AccountNameLoc.Equals ("Top3DGamers"))Application.OpenURL ("market://search?q=pub:Sample Publisher Five");
			else if (AccountNameLoc.Equals ("ExtremeLogics"))Application.OpenURL ("market://search?q=pub:Sample Publisher Six");
			else if (AccountNameLoc.Equals ("RenbeBex"))Application.OpenURL ("market://search?q=pub:RenbeBex");
			
		}
		
	}
	
	#endregion
}
