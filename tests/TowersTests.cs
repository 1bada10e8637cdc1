/*
 * Plays the tower attack game on a booted TowerAttack scene with chosen card values. The tests
 * check matches, misses, deck draws, pausing, clearing layouts level after level, losing and
 * giving up. ClearLayout deals and clicks a whole layout so each card is one above the last,
 * letting tests win rounds on demand.
 */
using UnityEngine;
using Xunit;

public class TowersTests
{
	/// <summary>Boots into TowerAttack and waits for the front row to turn up; the help is still showing.</summary>
	static GameProcess Deal()
	{
		Play.Boot("TowerAttack", GamePicks.Towers);
		Play.Do("wait 1");
		return Play.Find<GameProcess>();
	}

	static Card Card(int i) { return Play.Find<Card>("Card" + i); }

	[Fact]
	public void MatchingCardPlaysAndScores()
	{
		GameProcess game = Deal();
		// 13 then 1 matches, as kings wrap to aces.
		game.InPlayCard.SetupCard(13, 0);
		Card(18).SetupCard(1, 1);
		// The first click only takes the help away.
		Play.Do("click Card18", "wait 0.5");
		Assert.Equal(13, game.InPlayCard.GetValue());
		Play.Do("click Card18", "wait 1.5");
		Assert.Null(GameObject.Find("Card18"));
		Assert.Equal(1, game.InPlayCard.GetValue());
		Assert.Equal(13, game.MonsterHealthBar.GetCurrentHealth());
		Assert.Equal("100", game.GameScore.text);
		Assert.Null(GameObject.Find("HitParticles(Clone)"));
	}

	[Fact]
	public void PauseHoldsOffTheMonstersAttack()
	{
		GameProcess game = Deal();
		// The first Player click pauses and the second resumes; no attack lands in the eight
		// paused seconds, and one costing 2 health lands within five and a half seconds of
		// resuming.
		Play.Do("click Instructions", "click Player", "wait 8", "click Player", "wait 0.5");
		Assert.Equal(10, game.PlayerHealthBar.GetCurrentHealth());
		Play.Do("wait 5");
		Assert.Equal(8, game.PlayerHealthBar.GetCurrentHealth());
	}

	[Fact]
	public void NonMatchingCardCostsHealthAndTheCombo()
	{
		GameProcess game = Deal();
		game.InPlayCard.SetupCard(5, 0);
		Card(18).SetupCard(6, 0);
		Card(19).SetupCard(9, 0);
		// 5 then 6 matches and shows the Bonus; 9 on 6 does not, which costs 2 health and the
		// Bonus while Card19 stays.
		Play.Do("click Instructions", "click Card18", "wait 0.5");
		Assert.NotNull(GameObject.Find("Bonus"));
		Play.Do("click Card19", "wait 0.5");
		Assert.Equal(8, game.PlayerHealthBar.GetCurrentHealth());
		Assert.NotNull(GameObject.Find("Card19"));
		Assert.Null(GameObject.Find("Bonus"));
	}

	[Fact]
	public void DrawingFromTheDeckCostsHealthAndChangesTheInPlayCard()
	{
		GameProcess game = Deal();
		int value = game.theCardDeck.GetValue(), suit = game.theCardDeck.GetSuit();
		Play.Do("click Instructions", "click Deck", "wait 2");
		Assert.Equal(8, game.PlayerHealthBar.GetCurrentHealth());
		Assert.Equal(value, game.InPlayCard.GetValue());
		// Texture name is the value plus "hsdc"[suit]; value 7 with suit 1 gives "7s".
		Assert.Equal(value + "hsdc"[suit].ToString(), game.InPlayCard.GetComponent<Renderer>().materials[1].mainTexture.name);
	}

	/// <summary>Deals the layout so that it clears from the front row to the peaks, then clears it.</summary>
	static void ClearLayout(GameProcess game)
	{
		// Each card one above the last, kings wrapping to aces.
		int[][] rows = { new[] { 18, 28 }, new[] { 9, 18 }, new[] { 3, 9 }, new[] { 0, 3 } };
		// Play card 1, then Card18..27 get 2..11, Card9..17 get 12, 13, 1..7, Card3..8 get 8..13
		// and Card0..2 get 1..3: 28 cards, each one above the card before.
		int value = 1;
		game.InPlayCard.SetupCard(value, 0);
		foreach (int[] row in rows)
			for (int i = row[0]; i < row[1]; i++)
				Card(i).SetupCard(value = value % 13 + 1, 0);
		foreach (int[] row in rows)
		{
			for (int i = row[0]; i < row[1]; i++)
				Play.Do("click Card" + i);
			// A row's clicks go in with no waits between them, then a pause before the row behind
			// it.
			Play.Do("wait 1.2");
		}
		Play.Do("wait 7");
	}

	[Fact]
	public void ClearingTheLayoutWinsTheRoundAndStartsLevelTwo()
	{
		GameProcess game = Deal();
		Play.Do("click Instructions");
		ClearLayout(game);
		Assert.Equal("Level 2", game.GameLevel.text);
		// Clearing level 1 sets only achievement index 0.
		Assert.Equal(1, PlayerPrefs.GetInt("ach_towers_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("ach_towers_1"));
		Assert.True(PlayerPrefs.GetInt("score_towers_0") > 1000);
		Assert.NotNull(GameObject.Find("Monster2"));
		Assert.Null(GameObject.Find("Monster1"));
		Assert.NotNull(GameObject.Find("Card0"));
	}

	[Fact]
	public void PlayGoesOnPastTheFourteenthLevel()
	{
		GameProcess game = Deal();
		Play.Do("click Instructions");
		for (int level = 1; level <= 15; level++)
			ClearLayout(game);
		Assert.Equal("Level 16", game.GameLevel.text);
		// Index 13 follows from the fourteenth clear, and a layout is still dealt after the
		// fifteenth.
		Assert.Equal(1, PlayerPrefs.GetInt("ach_towers_13"));
		Assert.NotNull(GameObject.Find("Card0"));
	}

	[Fact]
	public void LosingAllHealthBringsThePlateAndBringItRestartsAtLevelOne()
	{
		GameProcess game = Deal();
		game.InPlayCard.SetupCard(5, 0);
		Card(18).SetupCard(6, 0);
		Play.Do("click Instructions", "click Card18", "wait 2");
		// Five draws at 2 health each take health from 10 to 0.
		for (int i = 0; i < 5; i++)
			Play.Do("click Deck", "wait 2");
		Assert.Equal(0, game.PlayerHealthBar.GetCurrentHealth());
		Play.Do("wait 7");
		Assert.Equal(1, game.theMenuPlate.IsMenuPresented());
		Assert.Equal(0, game.theMenuPlate.IsMenuGone());
		Play.Do("click TryAgain_BringIt", "wait 2");
		Assert.Equal(1, game.theMenuPlate.IsMenuGone());
		Assert.Equal(0, game.theMenuPlate.IsMenuPresented());
		Assert.Equal("Level 1", game.GameLevel.text);
		Assert.Equal("0", game.GameScore.text);
		Assert.Equal(10, game.PlayerHealthBar.GetCurrentHealth());
	}

	[Fact]
	public void GivingUpWhileThePlateComesDownLoadsTheMainMenu()
	{
		Deal();
		// Escape brings the plate down; Give Up is clicked at 6.5 seconds, while it is still
		// coming down.
		Play.Do("click Instructions", "key Escape", "wait 6.5", "click TryAgain_GiveUp", "wait 10");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
