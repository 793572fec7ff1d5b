using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : Driven {
	void Loaded() => WaitFor(() => Named("Refresh").Length == 1);

	[Fact]
	public void FreeGemsListsOffersBySttAndRefreshes() {
		Play(0, "click FreeGems");
		// Right after opening, only Loading shows; Refresh appears when the offers arrive.
		Assert.Equal((1, 0), (Named("Loading").Length, Named("Refresh").Length));
		Loaded();
		Assert.Equal(new[] { "Try our other game", "Follow us" }, System.Array.ConvertAll(Named("Description"), g => g.GetComponent<Text>().text));
		Assert.Equal(new[] { "50", "20" }, System.Array.ConvertAll(Named("Value"), g => g.GetComponent<Text>().text));
		var list = Find<HTFreeGems>().panel;
		Assert.Equal((3, 160f), (list.childCount, list.GetComponent<RectTransform>().sizeDelta.y));
		Assert.Empty(Named("Loading"));
		var old = list.GetChild(1).gameObject;
		Do("click Refresh");
		Loaded();
		// A destroyed Unity object converts to false, so Refresh must have removed the old row.
		Assert.False(old);
		Assert.Equal(3, list.childCount);
		Do("click Back");
		Assert.Empty(Named("Back"));
		Do("click FreeGems", "press Escape");
		Assert.Empty(Named("Back"));
		// With PARSE_DATA set to offline, a refresh must still end with Loading gone.
		Environment.SetEnvironmentVariable("PARSE_DATA", "offline");
		Do("click FreeGems", "click Refresh");
		Loaded();
		Assert.Empty(Named("Loading"));
	}

	[Fact]
	public void OfferIsMarkedGotAndStaysGot() {
		Play(0, "click FreeGems");
		Loaded();
		Assert.Empty(Named("Got"));
		Assert.Contains("open URL https://example.com/follow/android", Do("click Gem 2"));
		// Taking the offer stores 99 under its key; after a reload the row must show as Got, and a
		// second click must leave the value as it is.
		Assert.Equal(99, HTSecuredPlayerPrefs.getInt("gemOfferB"));
		Play(0, "click FreeGems");
		Loaded();
		Do("wait 1");
		Assert.Single(Named("Got"));
		Do("click Gem 2");
		Assert.Equal(99, HTSecuredPlayerPrefs.getInt("gemOfferB"));
	}

	[Fact]
	public void PopupsRunTheirActionsAndHide() {
		Play(0);
		string said = "";
		HTW.Instance().addWarning("Sure?", () => said += "yes", () => said += "no");
		Assert.Equal("Sure?", Text("Warning"));
		// OK runs the first action and Close runs the second, and each hides the window, so said
		// ends as yesno.
		Do("click OK");
		HTW.Instance().addWarning("Sure?", () => said += "yes", () => said += "no");
		Do("click Close");
		Assert.Equal(("yesno", 0), (said, Named("YesNo").Length));
		HTW.Instance().addInput("Name?", s => said = s, () => said = "closed");
		Assert.Equal("Name?", Text("Question"));
		Find<HTWInput>().inputName.text = "Ann";
		Do("click OK");
		Assert.Equal(("Ann", 0), (said, Named("Input").Length));
		HTW.Instance().addInput("Name?", s => said = s, () => said = "closed");
		Do("click Close");
		Assert.Equal(("closed", 0), (said, Named("Input").Length));
		HTW.Instance().addInput("Name?", s => said = s, () => { });
		HTW.Instance().hideAll();
		Assert.Empty(Named("Input"));
	}

	[Fact]
	public void LoadingWindowLoadsTheLevelAsItFills() {
		Play(0);
		HTW.Instance().loadLevel(1);
		var loading = Find<HTWLoading>();
		Assert.Equal(1, loading.Level);
		Assert.Contains("sound 79_SfxTransition", Do());
		loading.showAnimFinished();
		// After showAnimFinished and two waits, the level is still 0 and the bar is part filled;
		// two more waits load level 1.
		Do("wait 2");
		Assert.Equal(0, Scene.level);
		Assert.InRange(loading.progressImg.fillAmount, 0.1f, 0.9f);
		Do("wait 2");
		Assert.Equal(1, Scene.level);
	}

	[Fact]
	public void MusicIsOneInstanceThatOutlivesLevels() {
		Play(0);
		var music = HTMusic.Instance;
		Assert.Single(music.audios);
		// Do with no commands consumes what has been printed so far, so the next Do holds only the
		// music lines; the second Play adds no line.
		Do();
		music.Play();
		music.Play();
		music.Pause();
		music.Stop();
		Assert.Equal("music play Music\nmusic pause Music\nmusic stop Music\n", Do());
		// Going to the shop and back must keep the same instance and a single Music object.
		Do("click Play", "press Escape");
		Assert.Equal(0, Scene.level);
		Assert.Same(music, HTMusic.Instance);
		Assert.Single(Named("Music"));
	}
}
