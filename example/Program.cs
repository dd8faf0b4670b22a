// Does the engine's part: builds the two levels the scripts look up, loads level 0, then reads taps
// ("playbtn") and waits ("wait 2.5") a line at a time, printing what the screen shows after each.
using System.Linq;
using UnityEngine;

public static class Levels {
	/// <summary>Builds level 0, the menu, or level 1, the daily pages; the art is sprite names only.</summary>
	public static void Build(int level) {
		if (level == 0) {
			GameObject menu = new GameObject("menu");
			menu.AddComponent<MainMenu>();
			// The ad settings sit on the menu object, so each load of level 0 makes a fresh
			// manager with these values; the ids come back in the printed ad calls, such as "AdMob
			// banner banner-id loads at Bottom".
			TsAdsManager ads = menu.AddComponent<TsAdsManager>();
			ads.PSBannerID = "banner-id";
			ads.PSInterstitialID = "interstitial-id";
			ads.PSUnityID = "unity-id";
			ads.GooglePackage = "com.example.game";
			ads.BannerPosition = AMPosition.Bottom;
			ads.GameAccount = AccountName.RenbeBex;
			ads.GameGenre = GameType.Game2D;
			Place("title", -12, 3);
			Place("fish", -8, 0);
			Button("playbtn", 0, -8, menu, "tab_OnPlay");
			Button("ratebtn", 12, -0.44f, menu, "tab_OnRate");
			Button("morebtn", 12, -2, menu, "tab_OnMore");
		} else {
			GameObject pages = new GameObject("pages");
			pages.AddComponent<GameTasks>();
			// Each page button also gets a sprite whose collection names its art, so the host can
			// print which art shows; with spriteId 0 the first name, "back" or "next", shows.
			Button("backbtn", -4, -3, pages, "tap_back").AddComponent<tk2dSprite>().Collection.spriteNames.Add("back");
			Button("nextbtn", 4, -3, pages, "tap_next").AddComponent<tk2dSprite>().Collection.spriteNames.Add("next");
			Sprite("day", "DAY {0}");
			Sprite("ftext", "text_ ({0})");
			Sprite("stext", "text_ ({0})");
		}
	}

	static GameObject Place(string name, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static GameObject Button(string name, float x, float y, GameObject target, string message) {
		GameObject o = Place(name, x, y);
		tk2dButton button = o.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return o;
	}

	static void Sprite(string name, string spriteName) {
		// Fills the collection with 50 names made from the format for i = 1 to 50, so for "DAY
		// {0}" id 0 shows "DAY 1" and id 49 shows "DAY 50".
		Place(name, 0, 0).AddComponent<tk2dSprite>().Collection.spriteNames.AddRange(Enumerable.Range(1, 50).Select(i => string.Format(spriteName, i)));
	}
}

public static class Example {
	public static void Main() {
		// Must be set before the first LoadLevel, which calls it to build the level.
		Host.levels = Levels.Build;
		Application.LoadLevel(0);
		// One second is 50 frames at the stubs' fixed 0.02 s, enough for the menu scripts' Start
		// and Update to run before the first print.
		Host.Run(1);
		Show();
		for (string line; (line = System.Console.ReadLine()) != null; Show()) {
			System.Console.WriteLine("> " + line);
			// The lookup runs before the wait check, so a line like "wait 2.5" finds no object and
			// gives null; Trim lets a name with stray spaces still match.
			tk2dButton button = GameObject.Find(line.Trim())?.GetComponent<tk2dButton>();
			// Invariant culture makes "2.5" parse the same whatever the machine's decimal
			// separator.
			if (line.StartsWith("wait ")) Host.Run(float.Parse(line.Substring(5), System.Globalization.CultureInfo.InvariantCulture));
			else if (button != null) button.Tap();
			else System.Console.WriteLine("no button named '" + line + "'");
		}
	}

	static void Show() {
		foreach (GameObject o in Host.objects) {
			tk2dSprite sprite = o.GetComponent<tk2dSprite>();
			tk2dButton button = o.GetComponent<tk2dButton>();
			// A sprite with alpha 0 prints as hidden, otherwise the name at its spriteId; an
			// object with neither sprite nor button prints only its transform.
			System.Console.WriteLine("  " + o.name + ": at " + o.transform.position + ", turned " + o.transform.localRotation.eulerAngles + ", scale " + o.transform.localScale
				+ (sprite == null ? "" : sprite.color.a == 0 ? ", hidden" : ", shows " + sprite.Collection.spriteNames[sprite.spriteId])
				+ (button == null ? "" : button.enabled ? ", enabled" : ", disabled"));
		}
	}
}
