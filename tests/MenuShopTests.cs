/*
 * Checks the menu (level 0) and the shop (level 1) through Driven's console commands: values that
 * survive a reload, moves between levels, store and leaderboard output, skin prices and selection,
 * and the sound cache. Each test gets a new Driven and so its own new temporary prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuShopTests : Driven {
	[Fact]
	public void MenuLoadsWhatTheShopSavedAndShowsTheBanner() {
		// Two F1 presses give 200 gems, as the shop test shows; after the Skin0 click, the
		// reloaded menu must read 100 gems, with Skin0 unlocked and Skin1 still at -1.
		Play(1, "press F1", "press F1", "click Skin0");
		var o = Play(0);
		Assert.Equal((100, -1), (PlayerInfos.TOTAL_GEM, PlayerInfos.SKIN[1]));
		Assert.NotEqual(-1, PlayerInfos.SKIN[0]);
		Assert.Contains("ad: banner loaded\nad: banner shown", o);
		// The key name must not appear in the saved file, so keys are written encoded.
		Assert.DoesNotContain(PlayerInfos.TOTAL_KEY, File.ReadAllText(prefs));
	}

	[Fact]
	public void SavedIntsRoundTripEncoded() {
		HTSecuredPlayerPrefs.setInt("k", -42);
		Assert.Equal(-42, HTSecuredPlayerPrefs.getInt("k"));
		Assert.Equal(7, HTSecuredPlayerPrefs.getInt("missing", 7));
		// Applying crypt twice gives back the input, so one call both encodes and decodes.
		Assert.Equal("ab", HTSecuredPlayerPrefs.crypt(HTSecuredPlayerPrefs.crypt("ab")));
		Assert.NotEqual("ab", HTSecuredPlayerPrefs.crypt("ab"));
	}

	[Fact]
	public void PlayGoesToTheShopEscapeBackAndShopPlayToTheRun() {
		Assert.Contains("sound _click", Play(0, "click Play"));
		Assert.Equal(1, Scene.level);
		Do("press Escape");
		Assert.Equal(0, Scene.level);
		Do("click Play", "click Play");
		Assert.Equal(2, Scene.level);
	}

	[Fact]
	public void RateOpensTheStore() {
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=taltatro.ninjajump", Play(0, "click Rate"));
	}

	[Fact]
	public void TopSubmitsTheSavedBestAndShowsTheBoard() {
		HTSecuredPlayerPrefs.setInt(PlayerInfos.BEST_KEY, 9);
		var o = Play(0, "click Top");
		Assert.Contains("game service: connected\ngame service: score 9 submitted to UM_LeaderBoar\ngame service: board UM_LeaderBoar: best", o);
	}

	[Fact]
	public void ShopUnlocksOnlyWithMoreGemsThanThePriceThenSelects() {
		Play(1, "press F1", "press F1");
		Assert.Equal(("200", "Unlock", "200"), (Text("Gems"), Text("Label1"), Text("Price1")));
		// Exactly 200 gems against a price of 200 is not enough, so nothing is spent or unlocked.
		Do("click Skin1");
		Assert.Equal((200, -1), (PlayerInfos.TOTAL_GEM, PlayerInfos.SKIN[1]));
		// A third F1 makes 300, and the unlock spends 200; the wait lets the labels refresh.
		Do("press F1", "click Skin1", "wait 1");
		Assert.Equal(("100", "Use"), (Text("Gems"), Text("Label1")));
		Assert.Empty(Named("Price1"));
		Assert.Single(Named("Selected0"));
		Do("click Skin1");
		Assert.Single(Named("Selected1"));
		Assert.Empty(Named("Selected0"));
		Play(1);
		Assert.Equal(("100", "Use", "Unlock"), (Text("Gems"), Text("Label1"), Text("Label2")));
	}

	[Fact]
	public void EachNamedEffectFindsItsCachedClipAndSourcesTakeTurns() {
		Play(0);
		var s = HTSoundEffect.Instance();
		int first = s.audio_index;
		for (int i = 0; i < 40; i++) {
			s.PlayBloodEffect();
			s.PlayYellEffect();
			s.PlayThanksEffect();
			s.PlayReloadEffect(i % 3);
		}
		s.PlaySkillRealdy();
		s.PlayBtnClick();
		Assert.Equal(7 + 7 + 4 + 3 + 2, s.AudioList.Count);
		Assert.DoesNotContain(null, s.AudioList.Values);
		// There are 162 plays (40 × 4 + 2), each moving audio_index one step around three sources;
		// 162 is a multiple of 3, so the index ends where it began, e.g. 1 → 163 % 3 = 1.
		Assert.Equal((first + 162) % 3, s.audio_index);
		var clip = s.getAudio("_click");
		Assert.Same(clip, s.getAudio("_click"));
	}
}
