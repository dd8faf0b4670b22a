// One test for each thing the game does, through its scripts on the levels that example/ builds, then
// the rules they rest on. The stand-ins keep static state, so all tests stand in this one class and
// run one at a time.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with output captured, no
	/// stored prefs, the exit dialog down and level 0 run for one frame.
	/// </summary>
	public GameTests() {
		System.Console.SetOut(output);
		// PlayerPrefs live in this file, so deleting it makes every GetInt return 0, as on a first
		// run.
		File.Delete("PlayerPrefs.txt");
		GameManager.Instance.b_ExitDialogEnable = false;
		Host.levels = Levels.Build;
		StartMenu(ads => { });
	}

	/// <summary>Loads level 0 as a first start, with its TsAdsManager set as the test's inspector would, and lets one frame pass.</summary>
	static void StartMenu(System.Action<TsAdsManager> inspector) {
		// Cleared before the load so the new manager sets the ads up again; a load without this,
		// as later in AdsTakeTheFirstManagersSettings, prints no AdMob line.
		TsAdsManager.FirstTimeFlag = false;
		Application.LoadLevel(0);
		// Runs after the level is built but before any frame, so the test's settings are in place
		// when the manager's Start runs.
		inspector(GameObject.Find("menu").GetComponent<TsAdsManager>());
		// 0.02 s is one frame at the fixed deltaTime, so every behaviour gets its Start and one
		// Update.
		Host.Run(0.02f);
	}

	string Said() {
		string said = output.ToString();
		// Clearing the buffer makes each call return only what was printed since the last one.
		output.GetStringBuilder().Clear();
		return said;
	}

	static void Tap(string name) { GameObject.Find(name).GetComponent<tk2dButton>().Tap(); }

	static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }

	static string Shows(string name) {
		tk2dSprite sprite = GameObject.Find(name).GetComponent<tk2dSprite>();
		return sprite.color.a == 0 ? "hidden" : sprite.Collection.spriteNames[sprite.spriteId];
	}

	/// <summary>Opens the daily pages at a stored day (0 for a first run) and lets the lock pass.</summary>
	void OpenPages(int day) {
		if (day > 0) {
			PlayerPrefs.SetInt("myText", day);
			PlayerPrefs.SetInt("myDay", day);
		}
		Application.LoadLevel(1);
		// 2.6 s outlasts the lock after a turn: in PagesTurnFromDayOneWithAnAdAndALockEachTime a
		// tap 2.4 s after a turn is ignored and the buttons show again by 2.6 s.
		Host.Run(2.6f);
	}

	[Fact]
	public void MenuSlidesInThenGivesButtonsTheirEffect() {
		// 1.1 s of frames lets the menu's slide-in tweens reach their targets, where these
		// positions are read.
		Host.Run(1.1f);
		Assert.Equal(-2.18f, Position("title").x, 3);
		Assert.Equal(-2f, Position("playbtn").y, 3);
		Assert.Equal(1.02f, Position("ratebtn").x, 3);
		Assert.Equal(-0.4378f, Position("ratebtn").y, 3);
		Assert.Equal(4f, Position("morebtn").x, 3);
		Assert.NotNull(GameObject.Find("playbtn").GetComponent<ButtonEffect>());
		Assert.NotNull(GameObject.Find("ratebtn").GetComponent<ButtonEffect>());
	}

	[Fact]
	public void PlayLocksTheButtonsSwimsTheFishAndLoadsLevelOne() {
		Host.Run(1.1f);
		Tap("playbtn");
		// The first tap has disabled all three buttons, so Tap sends nothing this time and
		// tab_OnPlay is printed once.
		Tap("playbtn");
		Assert.Single(Regex.Matches(Said(), "tab_OnPlay"));
		Assert.All(new[] { "playbtn", "ratebtn", "morebtn" }, b => Assert.False(GameObject.Find(b).GetComponent<tk2dButton>().enabled));
		Host.Run(2.9f);
		// Times add up from the tap: no turn at 2.9 s, turned 180 degrees by 3.1 s, the fish still
		// there at 3.4 s and gone once level 1 is built by 3.5 s.
		Assert.Equal(0, GameObject.Find("fish").transform.localRotation.eulerAngles.y);
		Host.Run(0.2f);
		Assert.Equal(180, GameObject.Find("fish").transform.localRotation.eulerAngles.y);
		Host.Run(0.3f);
		Assert.NotNull(GameObject.Find("fish"));
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("fish"));
		Assert.NotNull(GameObject.Find("day"));
	}

	[Fact]
	public void RateOpensTheStorePageUnlessTheExitDialogIsUp() {
		Tap("ratebtn");
		Assert.Contains("OpenURL market://details?id=com.example.game", Said());
		// The flag is static on the shared instance, which is why the constructor sets it back to
		// false for the other tests.
		GameManager.Instance.b_ExitDialogEnable = true;
		Tap("ratebtn");
		Tap("morebtn");
		Assert.DoesNotContain("OpenURL", Said());
	}

	[Fact]
	public void MoreOpensThePublisherPageOfANamedAccountOnly() {
		Tap("morebtn");
		Assert.Contains("OpenURL market://search?q=pub:RenbeBex", Said());
		StartMenu(ads => ads.GameAccount = AccountName.SeldaTor);
		Tap("morebtn");
		Assert.DoesNotContain("OpenURL", Said());
	}

	[Fact]
	public void AdsTakeTheFirstManagersSettings() {
		string said = Said();
		Assert.Contains("AdMob banner banner-id loads at Bottom, child-directed request", said);
		Assert.Contains("AdMob interstitial interstitial-id loads, child-directed request", said);
		Assert.Contains("Unity Ads initialized with 'unity-id'", said);
		Assert.Contains("Chartboost interstitial cached at Default", said);
		StartMenu(ads => { ads.BannerPosition = AMPosition.Top; ads.GameGenre = GameType.Game3D; });
		Assert.Contains("AdMob banner banner-id loads at Top, request", Said());
		// Loading without clearing FirstTimeFlag keeps the ads from being set up again, so the
		// Bottom set here prints nothing; InitializeAdmobBanner called directly still loads at
		// Top, the first manager's position.
		Application.LoadLevel(0);
		GameObject.Find("menu").GetComponent<TsAdsManager>().BannerPosition = AMPosition.Bottom;
		Host.Run(0.02f);
		Assert.DoesNotContain("AdMob", Said());
		TsAdsManager.InitializeAdmobBanner();
		Assert.Contains("loads at Top", Said());
	}

	[Fact]
	public void BannerShowsAndHidesAndUnityAdsFallBackToAdMob() {
		Said();
		TsAdsManager.HideAdmob();
		TsAdsManager.VisibleAdmob();
		Assert.Equal("AdMob banner hidden\nAdMob banner shown at Bottom\n", Said());
		TsAdsManager.ShowUnityAd();
		Assert.Contains("Unity Ads ad shown", Said());
		// An empty Unity id leaves the stub's Advertisement not ready, so ShowUnityAd falls back
		// to the AdMob interstitial.
		StartMenu(ads => ads.PSUnityID = "");
		Said();
		TsAdsManager.ShowUnityAd();
		Assert.Equal("AdMob interstitial interstitial-id shown\n", Said());
	}

	[Fact]
	public void PagesTurnFromDayOneWithAnAdAndALockEachTime() {
		OpenPages(0);
		Assert.Equal(new[] { "DAY 1", "text_ (1)", "hidden" }, new[] { Shows("day"), Shows("ftext"), Shows("stext") });
		Tap("nextbtn");
		Assert.Equal(new[] { "DAY 2", "text_ (2)", "hidden", "hidden" }, new[] { Shows("day"), Shows("ftext"), Shows("backbtn"), Shows("nextbtn") });
		Assert.Contains("AdMob interstitial interstitial-id shown", Said());
		Tap("nextbtn");
		// The second next falls inside the lock and is ignored, so the day stays 2; 2.4 s later
		// back is still ignored, and 0.2 s after that the buttons show their art again.
		Host.Run(2.4f);
		Tap("backbtn");
		Assert.Equal("DAY 2", Shows("day"));
		Host.Run(0.2f);
		Assert.Equal("next", Shows("nextbtn"));
		Tap("backbtn");
		// The second back comes within the lock of the first, so the day stays at 1.
		Tap("backbtn");
		Assert.Equal("DAY 1", Shows("day"));
		Host.Run(2.6f);
		Tap("backbtn");
		Assert.Equal("DAY 1", Shows("day"));
		// Day 1 is the lower bound: back there keeps the day, and the stored text index stays 1.
		Assert.Equal(1, PlayerPrefs.GetInt("myText"));
	}

	[Fact]
	public void PagesPastDayTwentyFiveUseTheSecondTextAndTheirOwnAds() {
		OpenPages(26);
		// Past day 25 the first text is hidden and the second shows the day's text.
		Assert.Equal(new[] { "DAY 26", "hidden", "text_ (26)" }, new[] { Shows("day"), Shows("ftext"), Shows("stext") });
		Said();
		Tap("nextbtn");
		// Turning from day 26 shows a Chartboost interstitial, and from day 27 an AdMob one.
		Assert.Contains("Chartboost interstitial shown", Said());
		Host.Run(2.6f);
		Tap("nextbtn");
		Assert.Contains("AdMob interstitial interstitial-id shown", Said());
		OpenPages(3);
		// Opening at day 3 shows a Unity Ads ad.
		Assert.Contains("Unity Ads ad shown", Said());
		OpenPages(49);
		Tap("nextbtn");
		// Day 50 is the last of the 50 names; the next tap after the lock keeps it and the stored
		// day stays 50.
		Assert.Equal(new[] { "DAY 50", "text_ (50)" }, new[] { Shows("day"), Shows("stext") });
		Host.Run(2.6f);
		Tap("nextbtn");
		Assert.Equal("DAY 50", Shows("day"));
		Assert.Equal(50, PlayerPrefs.GetInt("myDay"));
	}

	[Fact]
	public void PagesResumeAtTheStoredDayOnANewStart() {
		OpenPages(0);
		Tap("nextbtn");
		// Reopening without writing prefs reads the day that the earlier tap stored.
		OpenPages(0);
		Assert.Equal("DAY 2", Shows("day"));
	}

	[Fact]
	public void EffectsPlayTheirParticlesAndOneVoice() {
		// The static effects find their objects by these names, so the objects are made with them
		// here.
		ParticleSystem[] task = Enumerable.Range(1, 6).Select(i => new GameObject("particle" + i).AddComponent<ParticleSystem>()).ToArray();
		ParticleSystem[] final = Enumerable.Range(1, 6).Select(i => new GameObject("finaltaskparticles" + i).AddComponent<ParticleSystem>()).ToArray();
		ParticleSystem stars = new GameObject("scene_stars").AddComponent<ParticleSystem>();
		AudioSource[] voices = Enumerable.Range(1, 5).Select(i => new GameObject("voice" + i).AddComponent<AudioSource>()).ToArray();
		MainMenu.taskParticle();
		Assert.All(task, p => Assert.True(p.isPlaying));
		// Exactly one of the five voices plays; which one is random.
		Assert.Single(voices, v => v.isPlaying);
		MainMenu.taskCompleteParticle();
		Assert.All(final, p => Assert.True(p.isPlaying));
		MainMenu.taskafterattachParts();
		Assert.True(stars.isPlaying);
	}

	[Fact]
	public void DaresGoBeforeTheirScoresAndARandomOneIsLogged() {
		// The dares are read from this path, so the test writes it first, one line for each of the
		// 50 scores.
		File.WriteAllLines(@"C:\100 dares.txt", Enumerable.Range(1, 50).Select(i => "dare " + i));
		Test test = new GameObject("dares").AddComponent<Test>();
		test.puntaje = Enumerable.Range(1, 50).Select(i => ":" + i).ToArray();
		Host.Run(0.02f);
		// After one frame each score has the dare of the same index in front of it.
		Assert.Equal(Enumerable.Range(1, 50).Select(i => "dare " + i + ":" + i), test.puntaje);
		test.gameObject.SendMessage("callRandomLine");
		Match logged = Regex.Match(Said(), @"First: \{(\d+)\}dare (\d+)");
		// The number in braces is one less than the dare's own number, so the logged index counts
		// from 0.
		Assert.Equal(int.Parse(logged.Groups[1].Value) + 1, int.Parse(logged.Groups[2].Value));
	}
}
