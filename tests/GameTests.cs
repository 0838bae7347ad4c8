/*
 * Drives the shop and game scenes through Program.Do as typed lines would, and checks saved
 * PlayerPrefs values, Text contents, object positions and lines the stubs print. The constructor
 * sends console output to a writer owned by the test, clears PlayerPrefs, loads the shop and runs
 * one frame, so each test starts in a freshly built shop with no cash. The helpers look objects up
 * among active ones only, so On doubles as a visibility check.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so the tests share the engine's static state one at a time.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests () {
		System.Console.SetOut(output);
		Program.Register();
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene("Shop");
		Engine.Run(Time.deltaTime);
	}

	static void Do (params string[] lines) { foreach (var line in lines) Program.Do(line); }
	static bool On (string name) { return GameObject.Find(name) != null; }
	static string Text (string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	static float X (string name) { return GameObject.Find(name).transform.position.x; }
	/// <summary>
	/// Counts whole printed lines since this test began, such as each "ad: video" from the
	/// Advertisement stub.
	/// </summary>
	int Count (string line) { return output.ToString().Split('\n').Count(l => l == line); }

	[Fact]
	public void OpenShop () {
		Assert.Equal(1, PlayerPrefs.GetInt("itemPistol"));
		Assert.Equal("0", Text("Price"));
		Assert.Equal("0", Text("Cash"));
		Assert.Equal(0, X("Camera"));
	}

	[Fact]
	public void Browse () {
		Do("Shop.PreviousItem", "Shop.NextItem");
		Assert.Equal("100", Text("Price"));
		Assert.True(On("BuyButton") && !On("PlayButton"));
		// After the two clicks and their frames, the camera is on its way from the pistol at x 0
		// to the rifle at x 10. Two seconds later it has arrived.
		Assert.InRange(X("Camera"), 0.1f, 9);
		Do("2");
		Assert.Equal(10, X("Camera"));
		Do("Shop.NextItem", "Shop.NextItem", "Shop.PreviousItem", "Shop.PreviousItem", "2");
		Assert.Equal("0", Text("Price"));
		Assert.True(On("PlayButton") && !On("BuyButton"));
		Assert.Equal(0, X("Camera"));
	}

	[Fact]
	public void Buy () {
		// 199 is one short of the shotgun's price of 200, so nothing is bought and the cash stays.
		// With 200, the purchase leaves 0.
		PlayerPrefs.SetInt("cash", 199);
		Do("Shop.NextItem", "Shop.NextItem", "Shop.Buy");
		Assert.True(On("BuyCanvas") && On("BuyButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("itemShotgun"));
		Assert.Equal("199", Text("Cash"));
		PlayerPrefs.SetInt("cash", 200);
		Do("Shop.HideBuy", "Shop.Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("itemShotgun"));
		Assert.Equal("0", Text("Cash"));
		Assert.True(On("PlayButton") && !On("BuyButton") && !On("BuyCanvas"));
	}

	[Fact]
	public void WatchVideo () {
		Do("Shop.NextItem", "Shop.Buy", "Shop.WatchVideo");
		Assert.Equal(1, Count("ad: rewardedVideo"));
		Assert.Equal("100", Text("Cash"));
		Assert.False(On("BuyCanvas"));
	}

	[Fact]
	public void PlayLaunchesLastOwnedItem () {
		PlayerPrefs.SetInt("cash", 100);
		// The shotgun is not owned when Play is clicked. The rifle at index 1, bought with exactly
		// 100, is the one expected in play.
		Do("Shop.NextItem", "Shop.Buy", "Shop.PreviousItem", "Shop.NextItem", "Shop.NextItem", "Shop.Play");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentItemInPlay"));
		Assert.Equal("Game", SceneManager.current);
		Assert.True(On("Rifle") && !On("Pistol") && !On("Shotgun"));
	}

	[Fact]
	public void Reset () {
		PlayerPrefs.SetInt("cash", 100);
		Do("Shop.NextItem", "Shop.Buy", "Shop.Reset");
		Assert.Equal("0", Text("Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("itemRifle"));
	}

	[Fact]
	public void Home () {
		Do("Shop.Home");
		Assert.Equal(1, Count("ad: video"));
		Assert.Equal("MainMenu", SceneManager.current);
		Assert.Empty(GameObject.scene);
	}

	[Fact]
	public void Patrol () {
		Do("Shop.Play");
		var guard = GameObject.Find("Guard").GetComponent<Patrolligpoints>();
		var wanderer = GameObject.Find("Wanderer").GetComponent<Patrolligpoints>();
		var route = new List<int> { guard.number };
		var picked = new HashSet<int>();
		// Runs 200 seconds of frames. The sequenced guard must visit 0, 1, 2, 0 and so on in
		// order, and the wanderer must stay within the three waypoints yet pick each of them.
		for (int frame = 0; frame < 200 * 32; frame++) {
			Engine.Run(Time.deltaTime);
			if (guard.number != route.Last()) route.Add(guard.number);
			Assert.InRange(wanderer.number, 0, 2);
			picked.Add(wanderer.number);
		}
		Assert.True(route.Count > 4);
		Assert.Equal(Enumerable.Range(0, route.Count).Select(i => i % 3), route);
		Assert.Equal(3, picked.Count);
		Do("Guard.Stop=true");
		float x = X("Guard");
		Do("2");
		Assert.Equal(x, X("Guard"));
	}

	[Fact]
	public void Death () {
		Do("Shop.Play", "1", "Guard.death=true");
		float x = X("Guard");
		Do("3", "Guard.death=true", "1");
		Assert.Equal(1, AnimateCharacter.kill);
		Assert.Equal(1, Count("Guard plays death"));
		Assert.Equal(1, Count("Enviroment sound plays"));
		Assert.Equal(x, X("Guard"));
		Assert.NotEqual(x, X("Wanderer"));
	}

	[Fact]
	public void IntroCamera () {
		Do("Shop.Play", "4.5");
		Assert.True(On("Intro") && !On("MainCamera") && !On("Canvas"));
		Assert.InRange(GameObject.Find("Intro").transform.position.y, 2.1f, 19);
		Do("1");
		Assert.True(!On("Intro") && On("MainCamera") && On("Canvas"));
	}

	[Fact]
	public void BackgroundAds () {
		Do("Shop.Play");
		// The steps are cumulative, so ads are expected just after 60, 150 and 270 seconds. That
		// gives gaps of 60, then 90, then 120, each checked 0.2 s before and after.
		foreach (var (seconds, ads) in new[] { (59.8f, 0), (0.4f, 1), (89.6f, 1), (0.4f, 2), (119.6f, 2), (0.4f, 3) }) {
			Engine.Run(seconds);
			Assert.Equal(ads, Count("ad: video"));
		}
	}
}
