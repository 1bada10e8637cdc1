/*
 * Keeps a shuffled deck as parallel value and suit arrays and exposes the current card through
 * theCardValue and theCardSuit. SetupDeck builds an ordered list, draws random unused positions to
 * form the shuffled order, and deals from the last entry downward. GetNextCard reshuffles after
 * index 0 is passed. Without a Globals object the scene switches to DevScreen.
 */
using UnityEngine;

[System.Serializable]
public class CardDeck : MonoBehaviour {

    public int theCardValue;
    public int theCardSuit;
    public int CardsInDeck;
    public int RandomSeed;
		private Globals theGlobalObject;
		private int NextCard;
		private int[] CardValues;
		private int[] CardSuits;
		
	public virtual void Start ()
	{
		theGlobalObject = (Globals)FindObjectOfType(typeof(Globals));
		if (theGlobalObject == null)
		{
			Application.LoadLevel("DevScreen");
		}
	}

	public virtual void SetupDeck (int Reshuffle)
	{
		int[] cardValuesArray = new int[CardsInDeck];
		int[] cardSuitsArray = new int[CardsInDeck];
		int[] cardsUsedArray = new int[CardsInDeck];

		theGlobalObject = (Globals)FindObjectOfType(typeof(Globals));
		if (theGlobalObject == null)
		{
			Application.LoadLevel("DevScreen");
			return;
		}
	
		if (theGlobalObject.gamePick == GamePicks.Towers)
		{
			// The fill writes indices 0 to 51, so it needs CardsInDeck of at least 52.
			for (int suitValue=0;suitValue<4;suitValue++)
			{
				for (int i=0;i<13;i++)
				{
					// Suit 0 gets values 1 to 13 in slots 0 to 12, suit 1 gets slots 13 to 25, and
					// so on. For example, slot 27 is value 2 of suit 2.
					cardValuesArray[i+suitValue*13] = i + 1;
					cardSuitsArray[i+suitValue*13] = suitValue;
					cardsUsedArray[i+suitValue*13] = 0;
				}
			}
		}
		else if (theGlobalObject.gamePick == GamePicks.Elevens)
		{
			for (int suitValue=0;suitValue<4;suitValue++)
			{
				for (int i=0;i<13;i++)
				{
					cardValuesArray[i+suitValue*13] = i + 1;
					cardSuitsArray[i+suitValue*13] = suitValue;
					cardsUsedArray[i+suitValue*13] = 0;
				}
			}
		}
		CardValues = new int[CardsInDeck];
		CardSuits = new int[CardsInDeck];
		int theRan = 0;
		int addedCards = 0;
		int tempCount = 0;
		// Positions already used are redrawn. tempCount stops the loop after about 10,000 draws,
		// after which any unfilled positions stay 0.
		while (true)
		{
			theRan = Random.Range(0, CardsInDeck);			
			if (cardsUsedArray[theRan] != 1)
			{
				cardsUsedArray[theRan] = 1;
				CardValues[addedCards] = cardValuesArray[theRan];
				CardSuits[addedCards] = cardSuitsArray[theRan];
				addedCards++;
				
				if (addedCards == CardsInDeck)
				{
					break;
				}
			}
			
			tempCount++;
			if (tempCount > 10000)
			{
				break;
			}
		}
		
		NextCard = CardsInDeck - 1;
		UpdateCurrentCard();
	}	

	public virtual void Update ()
	{
	}

	public virtual int GetValue ()
	{
		return theCardValue;
	}
	
	public virtual int GetSuit ()
	{
		return theCardSuit;
	}
	
	public virtual void SetValue (int setValue)
	{
		theCardValue = setValue;
	}
	
	public virtual void SetSuit (int setValue)
	{
		theCardSuit = setValue;
	}
	
	public virtual void UpdateCurrentCard ()
	{
		// Only the upper bound is checked, since GoToNextCardOrNewDeck reshuffles, which resets
		// NextCard to the top, whenever it drops below 0.
		if (NextCard < CardsInDeck)
		{
			theCardValue = CardValues[NextCard];
			theCardSuit = CardSuits[NextCard];
			return;
		}
		
		print("ERROR: UpdateCurrentCard -> NextCard invalid!");
	}
	
	public virtual void GetNextCard ()
	{
		GoToNextCardOrNewDeck();
		UpdateCurrentCard();
	}
	
	public virtual void GoToNextCardOrNewDeck ()
	{
		NextCard--;
		
		// Passing index 0 rebuilds and reshuffles the whole deck. SetupDeck already loads the new
		// top card, and GetNextCard then reads that same card again.
		if (NextCard < 0)
		{
			SetupDeck(1);
		}
	}
}
