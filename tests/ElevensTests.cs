/*
 * Plays Elevens on a booted scene with chosen front-row values and checks clearing cards,
 * selecting and deselecting, and drawing from the deck.
 */
using UnityEngine;
using Xunit;

public class ElevensTests
{
	/// <summary>Boots into Elevens, takes the help away and gives the front row (Card16 on) these values.</summary>
	static GameProcess Deal(params int[] front)
	{
		Play.Boot("Elevens", GamePicks.Elevens);
		Play.Do("wait 0.1", "click Instructions", "wait 1");
		for (int i = 0; i < front.Length; i++)
			Card(16 + i).SetupCard(front[i], 0);
		return Play.Find<GameProcess>();
	}

	static Card Card(int i) { return Play.Find<Card>("Card" + i); }

	[Fact]
	public void TwoCardsMakingElevenClear()
	{
		GameProcess game = Deal(5, 6);
		// 5 + 6 = 11, so the pair clears and scores 100.
		Play.Do("click Card16", "wait 2", "click Card17", "wait 1.5");
		Assert.Null(GameObject.Find("Card16"));
		Assert.Null(GameObject.Find("Card17"));
		Assert.Equal("100", game.GameScore.text);
	}

	[Fact]
	public void ThreeTenValuedCardsClearAndTheLastBecomesThePlayCard()
	{
		GameProcess game = Deal(10, 11);
		Card(18).SetupCard(13, 2);
		Play.Do("click Card16", "wait 2", "click Card17", "wait 2", "click Card18", "wait 1.5");
		Assert.Null(GameObject.Find("Card16"));
		Assert.Null(GameObject.Find("Card17"));
		Assert.Null(GameObject.Find("Card18"));
		Assert.Equal(13, game.InPlayCard.GetValue());
		// Card18 was given suit 2, and the texture name is the value followed by a suit letter, so
		// 13 with suit 2 gives "13d".
		Assert.Equal("13d", game.InPlayCard.GetComponent<Renderer>().materials[1].mainTexture.name);
	}

	[Fact]
	public void NonMatchingPairStaysSelectedAndASecondClickDeselects()
	{
		Deal(2, 3);
		// 2 + 3 is not eleven: the first card stays selected and the second is marked red, and
		// clicking it again unmarks only that one.
		Play.Do("click Card16", "wait 2", "click Card17", "wait 2");
		Assert.Equal(1, Card(16).IsThisCardSelected());
		Assert.Equal(Color.red, Card(17).GetComponent<Renderer>().materials[1].color);
		Play.Do("click Card17", "wait 2");
		Assert.Equal(0, Card(17).IsThisCardSelected());
		Assert.Equal(Color.white, Card(17).GetComponent<Renderer>().materials[1].color);
		Assert.Equal(1, Card(16).IsThisCardSelected());
	}

	[Fact]
	public void DeckDrawCostsHealthAndClearsTheSelection()
	{
		GameProcess game = Deal(2);
		Play.Do("click Card16", "wait 2", "click Deck", "wait 0.5");
		// A deck draw leaves health at 8 and drops any card selected before it.
		Assert.Equal(8, game.PlayerHealthBar.GetCurrentHealth());
		Assert.Equal(0, Card(16).IsThisCardSelected());
	}
}
