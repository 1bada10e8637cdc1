using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CardDeckTests
{
	[Fact]
	public void DealsFiftyTwoDifferentCardsThenReshuffles()
	{
		Play.Start("DevScreen");
		Play.Find<Globals>().gamePick = GamePicks.Towers;
		var deck = new GameObject("Deck").AddComponent<CardDeck>();
		deck.CardsInDeck = 52;
		deck.SetupDeck(0);
		// The second pass runs through the deck shuffled anew when the first ran out.
		for (int pass = 0; pass < 2; pass++)
		{
			var seen = new HashSet<(int, int)>();
			for (int i = 0; i < 52; i++)
			{
				Assert.InRange(deck.GetValue(), 1, 13);
				Assert.InRange(deck.GetSuit(), 0, 3);
				Assert.True(seen.Add((deck.GetValue(), deck.GetSuit())));
				deck.GetNextCard();
			}
		}
	}
}
