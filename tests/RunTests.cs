/*
 * Checks the run in level 2: the selected hero, moving and wrapping, jumps, enemies on raised
 * platforms, diamonds, death and the end panel, and leaving by Escape. Meet drops a prefab at the
 * hero's position, so the following frames bring a collision without steering. Statics such as
 * GamePlay.Score are set directly to reach score-dependent states quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Driven {
	static Hero Hero => Find<Hero>();
	static float Y(GameObject g) => g.transform.position.y;
	static float X(Component c) => c.transform.position.x;

	// An enemy (or diamond) put where the hero stands.
	static void Meet(GameObject prefab) => Object.Instantiate(prefab, Hero.transform.position, default);

	[Fact]
	public void RunStartsWithTheSelectedHero() {
		PlayerInfos.selectedSkin = 1;
		var o = Play(2, "press Space");
		Assert.Equal((2, "0", "0", 1f), (Hero.id, Text("Score"), Text("Diamonds"), Time.timeScale));
		Assert.Contains("ad: banner hidden\nad: interstitial loaded", o);
		Assert.Contains("sound s21", o);
	}

	[Fact]
	public void HoldingMovesTurnsWrapsAndStops() {
		// Each held frame moves 0.01: 50 frames right give 0.5, then 100 frames left give -0.5,
		// and the sign of the scale shows which way the hero faces.
		Play(2, "hold Right 50");
		Assert.Equal(0.5f, X(Hero), 0.001f);
		Assert.Equal((1f, false), (Hero.transform.localScale.x, Hero.GetComponent<Animator>().parameters["Move"]));
		Do("hold A 100");
		Assert.Equal(-0.5f, X(Hero), 0.001f);
		Assert.Equal((-1f, false), (Hero.transform.localScale.x, Hero.GetComponent<Animator>().parameters["Move"]));
		// Another 760 frames left would reach -8.1, but the hero comes back on the right side and
		// ends beyond 7.5.
		Do("hold Left 760");
		Assert.True(X(Hero) > 7.5f);
	}

	[Fact]
	public void JumpOnlyFromAPlatformClimbsScoresAndLands() {
		Play(2, "click Jump", "wait 3");
		var o = Do("press Space", "click Jump", "wait 60");
		Assert.DoesNotContain("sound s11", o);
		Assert.Contains("sound _win", o);
		Assert.Equal(("1", false), (Text("Score"), Named("Ground")[1].GetComponent<BoxCollider2D>().isTrigger));
		Assert.Equal(-1.225f + 0.35f, Y(Hero.gameObject), 0.001f);
		Do("press Space", "wait 80", "press Space", "wait 80");
		float cam = Y(Camera.main.gameObject);
		Assert.True(cam > 0 && cam <= Y(Hero.gameObject) + 0.01f);
		// A score of 21 is expected to raise the hero's speed to 0.03, and after the wait the
		// camera settles at the hero's height.
		GamePlay.Score = 21;
		Do("hold D 2");
		Assert.Equal(0.03f, Hero.MoveSpeed);
		Do("wait 100");
		Assert.Equal(Y(Hero.gameObject), Y(Camera.main.gameObject), 0.03f);
	}

	// Frames until the enemy turns.
	int Turn(Enemy e) {
		float dir = e.transform.localScale.x;
		int n = 0;
		// The 500-frame cap makes an enemy that never turns fail the assertion instead of hanging
		// the test.
		for (; e.transform.localScale.x == dir && n < 500; n++) Do("wait 1");
		return n;
	}

	[Fact]
	public void PlatformBehindMovesUpAndSpawnsEnemiesThatWalkTurnAndWrap() {
		Play(2);
		GamePlay.Score = 11;
		// Score 11 and two jumps must raise the platform behind, bring two enemies at height 2.5
		// moving at 0.02, and place a diamond at 2.7.
		Do("press Space", "wait 80", "press Space", "wait 80");
		var enemies = Scene.All().Select(g => g.GetComponent<Enemy>()).Where(e => e).ToArray();
		Assert.Equal(2, enemies.Length);
		Assert.All(enemies, e => Assert.Equal((0.02f, 2.5f), (e.MoveSpeed, Y(e.gameObject))));
		Assert.Equal(2.7f, Y(Named("Diamond").Single()), 0.001f);
		Assert.True(Named("Ground").First().GetComponent<BoxCollider2D>().isTrigger);
		var e0 = enemies[0];
		Assert.InRange(e0.MaxMoveTime, 3, 9);
		// The first call waits out the current leg and the second times a whole leg; for example,
		// MaxMoveTime 4 gives 4 / 0.02 = 200 frames, within one.
		Turn(e0);
		Assert.Equal(e0.MaxMoveTime / 0.02f, Turn(e0), 1f);
		float dir = e0.transform.localScale.x;
		e0.transform.position = new Vector3(0, 2.5f);
		Do("wait 10");
		// Ten frames at 0.02 starting from x 0 give 0.2 in the facing direction.
		Assert.Equal(dir * 0.2f, X(e0), 0.001f);
		e0.transform.position = new Vector3(7.99f * dir, 2.5f);
		Do("wait 1");
		// From 7.99, one step crosses 8, and the enemy reappears at -8 on the far side.
		Assert.Equal(-8 * dir, X(e0), 0.001f);
	}

	[Fact]
	public void DiamondAddsOneAndGoes() {
		Play(2);
		Meet(Find<Ground>().diamond);
		var o = Do("wait 2");
		Assert.Contains("sound _point", o);
		Assert.Equal("1", Text("Diamonds"));
		Assert.Empty(Named("Diamond"));
	}

	[Theory]
	[InlineData(10, 50, 0)]
	[InlineData(11, 5, 1)]
	[InlineData(26, 5, 2)]
	[InlineData(41, 5, 3)]
	public void DeathEndsTheRunBanksAndGivesStars(int score, int best, int stars) {
		// Expected stars: 10 gives none, 11 one, 26 two, 41 three. The saved best becomes the
		// larger of score and best, e.g. 10 against 50 keeps 50, and the 3 diamonds added to 4
		// gems make 7.
		HTSecuredPlayerPrefs.setInt(PlayerInfos.BEST_KEY, best);
		HTSecuredPlayerPrefs.setInt(PlayerInfos.TOTAL_KEY, 4);
		Play(0, "click Play", "click Play");
		GamePlay.Score = score;
		GamePlay.Diamond = 3;
		Meet(Find<Ground>().enemies[2]);
		var o = Do("wait 80");
		Assert.Contains("sound _hit\n", o);
		Assert.Contains("sound s12\n", o);
		Assert.Contains("ad: banner shown\nad: interstitial shown", o);
		Assert.Empty(Named("Hero"));
		int kept = System.Math.Max(score, best);
		Assert.Equal((0f, "" + score, "" + kept, "3", stars), (Time.timeScale, Text("EndScore"), Text("EndBest"), Text("EndDiamonds"), Named("Star1").Length + Named("Star2").Length + Named("Star3").Length));
		Play(0);
		Assert.Equal((kept, 7), (PlayerInfos.BEST_SCORE, PlayerInfos.TOTAL_GEM));
	}

	[Fact]
	public void EndPanelAgainRankAndRate() {
		HTSecuredPlayerPrefs.setInt(PlayerInfos.BEST_KEY, 30);
		Play(0, "click Play", "click Play");
		Meet(Find<Ground>().enemies[0]);
		Do("wait 80");
		var o = Do("click Rank", "click Rate");
		// Rank submits the saved best of 30, not the score of this run.
		Assert.Contains("game service: score 30 submitted to UM_LeaderBoar\ngame service: board UM_LeaderBoar: best", o);
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=taltatro.ninjajump", o);
		Do("click Again");
		// Again restarts level 2 with time running and the score back at 0.
		Assert.Equal((2, 1f, "0"), (Scene.level, Time.timeScale, Text("Score")));
		Assert.Single(Named("Hero"));
	}

	[Fact]
	public void EscapeGoesToTheShopAndBanksDiamonds() {
		Play(2);
		GamePlay.Diamond = 5;
		Do("press Escape");
		Assert.Equal((1, "5"), (Scene.level, Text("Gems")));
	}
}
