/*
 * Runs one scene of a card battle: taps on cards are judged by the rules of the mode picked in
 * Globals, and good plays damage the monster while bad ones let it strike back. Towers wants a
 * card one above or below the play card, with ace and king wrapping; Elevens wants selected cards
 * that total 11 or 30. Update is a per-frame state machine over int flags (pause, help, combat
 * phase, round won, game over, which splashes have shown, menu wait), and only one stage of it
 * runs per frame. ProcessInput raycasts the tap and calls PlayerHitsMonster or PlayerGetsHit,
 * which set the flags that Update then plays out. NewRound resets those flags and needs the
 * Globals object and the card list that Start gathers first.
 */
using UnityEngine;

[System.Serializable]
public class GameProcess : MonoBehaviour {

	/// <summary>
	/// The card that taps are compared with; after a match it takes the matched card's value and
	/// suit.
	/// </summary>
	public Card InPlayCard;	
	
	public CardDeck theCardDeck;
	public GameObject thePlayer;
	public GameObject theMonster;
	
	public GameObject attackSplash;
	public GameObject hitSplash;
	public GameObject defeatSplash;
	public GameObject winSplash;
	
	/// <summary>
	/// Prefab copied onto cards and the play card on hits and draws; each copy is destroyed after
	/// one second.
	/// </summary>
	public ParticleEmitter hitParticles;
		
	public GameObject throwingAxe;
	
	public MenuPlateScript theMenuPlate;
	
	public SkullScript Skull_L;
	public SkullScript Skull_M;
	public SkullScript Skull_R;

	public GameObject BonusObject;
	/// <summary>
	/// Seconds a combo level lasts: GiveBonus restarts this timer, and UpdateBonus drops one level
	/// each time it runs out.
	/// </summary>
	public float BonusTimerPerLevel;
	
	public TextMesh GameScore;	
	public TextMesh GameLevel;
	
	/// <summary>
	/// One monster per level, indexed by CharacterLevel - 1; levels past the end of the array reuse
	/// the last one.
	/// </summary>
	public GameObject[] Monsters;

	// Sound Effects
	public AudioClip cardGood;
	public AudioClip cardNext;
	public AudioClip victory;
	public AudioClip defeat;
	
	// Pause messages
	public GameObject objHitToPause;
	public GameObject objHitToUnPause;

    private Globals theGlobalObject;
	
	/// <summary>
	/// Nonzero showParticles enables hit particles in PlayerHitsMonster, but showAxesFly must be
	/// exactly 1 for the axe.
	/// </summary>
	public int showAxesFly = 1;
	public int showParticles = 1;
	
	/// <summary>
	/// Seconds the monster waits before attacking an idle player. NewRound lowers it by one each
	/// round down to 2, and Try Again puts it back to 5.
	/// </summary>
	public float timeBetweenAttacks = 5;
	public int Monster_HitPointsMax = 15;
	public int Player_HitPointsMax = 10;
	/// <summary>
	/// Damage taken off the monster's bar per match; the round itself is won by clearing cards, not
	/// by this bar.
	/// </summary>
	public int Player_AttacksHitFor = 2;
	public int Monster_AttacksHitFor = 2;
	/// <summary>
	/// Whole-second lockout after most taps, so a mouse button held across frames doesn't repeat
	/// the action.
	/// </summary>
	public int TimeBetweenNextCard = 1;
	
	public HealthBar PlayerHealthBar;
	public HealthBar MonsterHealthBar;

	private Card hitcardScript;
	/// <summary>
	/// Twelve slots for the Elevens selection; a null slot is free, and PlayerHitsMonster, deck
	/// draws and NewRound empty them.
	/// </summary>
	private Card[] selectedCardScripts;
	
	private CardDeck deckScript;
	private Monster_Player playerScript;
	
	private int compareValue;
	private int theValue;
	
	private RaycastHit hit;
	private Ray ray;
	
	private GameObject ButtonHit;
	
	/// <summary>
	/// Deadlines here and in the other int timers are Time.time truncated to whole seconds.
	/// </summary>
	private int TimeTillCanHitAgain;
	
	/// <summary>
	/// Time after which a tap during play hides the "hit to pause" hint.
	/// </summary>
	private int HidePauseMessage;
	
	private int i;
	private Touch touch = new Touch();
	private Touch touch2 = new Touch();
	
	/// <summary>
	/// Deadline that ProcessCombat waits on in phases 1 and 3.
	/// </summary>
	private int timeForCombat = 0;
	/// <summary>
	/// Combat phase: 0 idle, 1 attack shown, 2 play hit reaction, 3 wait, 4 finish.
	/// </summary>
	private int combatActive = 0;
	
	/// <summary>
	/// Who started the current combat: 0 player, 1 monster.
	/// </summary>
	private int initiator = 0;
	
	/// <summary>
	/// When the monster next attacks if the player stays idle; ProcessCombat and unpausing push it
	/// later.
	/// </summary>
	private int timeTillMonsterAttack;
	
	/// <summary>
	/// Round and game-end flags; Update's else-if chain reads them in order to play the death,
	/// splash and menu steps once each.
	/// </summary>
	private int roundWon = 0;
	private int GameOver = 0;
	private int showedMonsterDie = 0;
	private int showedPlayerDie = 0;
	private int showedDefeat = 0;
	private int showedVictory = 0;

	/// <summary>
	/// Cards still to clear this round; reaching zero wins it.
	/// </summary>
	private int cardsLeft;
	
	private int GameOverTime;
	private int RoundOverTime;
	private int DefeatTime;
	private int VictoryTime;
	
	/// <summary>
	/// 1 while the defeat menu is shown, so taps on its buttons are accepted.
	/// </summary>
	private int showedMenu = 0;
	/// <summary>
	/// 1 restarts from level 1 and 2 loads the main menu, each once the menu plate reports it is
	/// gone.
	/// </summary>
	private int waitForMenu = 0;
	
    private Card[] gos;
	
	private BonusScript BonusObjectScript;
	
	private int BonusTimer = 0;
	/// <summary>
	/// Combo multiplier: each match scores 100 times this value.
	/// </summary>
	private int BonusLevel = 0;
	
	private int iGameScore = 0;
	/// <summary>
	/// Score for the current level only, reported to Globals when the next level starts.
	/// </summary>
	private int iLevelScore = 0;
	/// <summary>
	/// Score on screen, which UpdateScore moves toward iGameScore a step at a time.
	/// </summary>
	private int iGameScoreShown = 0;
	
	private float GameScoreTimer = 0;
	
	private string tempString;
	
	private int iScoreCalc;
	
	public GameObject helpGameObject;
	
	/// <summary>
	/// While 1, the help overlay is up and Update does nothing but route taps.
	/// </summary>
	private int bShowHelp = 0;
	private int iPauseGame = 0;
	/// <summary>
	/// Whole second the pause began, used to push the deadlines back on resume.
	/// </summary>
	private int pausedAt;
	private float helpTimer = 0;
	
	// used for timing
	private float cacheTime;
	
	/// <summary>
	/// Count of non-play cards in the current Elevens selection.
	/// </summary>
	private int elevensCardsSelected = 0;
	/// <summary>
	/// Elevens sum of selected cards, with face cards counted as 10.
	/// </summary>
	private int elevensTotalCount = 0;
	private int countLeft;
	
	/// <summary>
	/// Bit mask of the four layers the tap raycast may hit.
	/// </summary>
	private int layerMask;
	
	/// <summary>
	/// Set to max each round; the health that decides defeat is read from PlayerHealthBar.
	/// </summary>
	private int P_HitPointsCurrent;
	private int M_HitPointsCurrent;
	
	/// <summary>
	/// Level number: 0 before the first round, and NewRound raises it to 1 and up.
	/// </summary>
	private int CharacterLevel;
	
	
	
	// Use this for initialization
	public virtual void Awake()
	{
		// Sets the AudioSource's minDistance, the range within which 3D attenuation keeps it at
		// full volume.
		audio.minDistance = 100;
		
        // Without a Globals object the scene can't tell which mode is picked, so it loads
        // DevScreen instead; Start checks again.
        theGlobalObject = (Globals)FindObjectOfType(typeof(Globals));
        
        if(!theGlobalObject)
        {
            Application.LoadLevel("DevScreen");
        }
	}
	
	public virtual void Start ()
	{
		
		// The pause hint stays through taps for the first five seconds.
		HidePauseMessage = (int)(Time.time + 5);
		
		iPauseGame = 0;
		objHitToPause.SetActive(true);
		objHitToUnPause.SetActive(false);
		
		// The help overlay closes on its own after 30 seconds, or sooner when Instructions is
		// tapped.
		bShowHelp = 1;
		helpTimer = Time.time + 30;
		helpGameObject.SetActive(true);
		
		theGlobalObject = (Globals)FindObjectOfType(typeof(Globals));
        
        if(!theGlobalObject)
        {
            Application.LoadLevel("DevScreen");
        }
		else
		{
			// Cards are collected once here and re-dealt by each NewRound.
			gos = FindObjectsOfType(typeof(Card)) as Card[];
			
			// Shifts each layer's index into one bit and ORs them, so the raycast ignores every
			// other layer.
			layerMask = 1 << LayerMask.NameToLayer("Cards") | 1 << LayerMask.NameToLayer("MenuPlate") | 1 << LayerMask.NameToLayer("Instructions") | 1 << LayerMask.NameToLayer("Monster");
			
			CharacterLevel = 0;
			
			iGameScore = 0;
			iGameScoreShown = 0;
			
			selectedCardScripts = new Card[12];
			
			// CharacterLevel is 0 here, so NewRound starts level 1 and reports no achievement.
			NewRound();
		}
	}
	
	public virtual void NewRound()
	{
		
		// NewRound serves both the first round and each later level, so it re-arms everything
		// Start set up.
		HidePauseMessage = (int)(Time.time + 5);
		objHitToPause.SetActive(true);
		objHitToUnPause.SetActive(false);
		
		
		// Fetches the bonus display each round and drops the combo to 0.
		BonusObjectScript = (BonusScript)BonusObject.GetComponent(typeof(BonusScript));
		BonusTimer = 0;
		BonusLevel = 0;

		BonusObjectScript.Reset();

		combatActive = 0;
        initiator = 0;
        // This deadline uses the interval before the decrement below: with the default 5, level 1
        // gets 5 seconds, then the interval becomes 4.
        timeTillMonsterAttack = (int)(Time.time + timeBetweenAttacks);
		
		P_HitPointsCurrent = Player_HitPointsMax;
		
		PlayerHealthBar.SetHealthMax(Player_HitPointsMax);
		MonsterHealthBar.SetHealthMax(Monster_HitPointsMax);
		
		CharacterLevel++;
		
		// check for achievements
		
		if(CharacterLevel > 1)
		{
			// iLevelScore still holds the finished level's score here, and it is cleared only
			// afterwards: starting level 3 reports index 1 with level 2's score.
			theGlobalObject.SetAchievement(CharacterLevel - 2);
			theGlobalObject.SetScore(CharacterLevel - 2, iLevelScore);
		}
		
		iLevelScore = 0;
		
		// Hides every monster so that only the one for this level is shown.
		foreach (GameObject go in Monsters)
		{
			go.SetActiveRecursively(false);
		}
		
		
		// setup new monster
		
		if(CharacterLevel > Monsters.Length)
		{
			// Example: with 5 monsters, level 7 uses Monsters[4].
			theMonster = Monsters[Monsters.Length - 1];
		}
		else
		{
			theMonster = Monsters[CharacterLevel  - 1];
		}
		
		theMonster.SetActiveRecursively(true);
		
		// override the times
		
		timeBetweenAttacks = timeBetweenAttacks - 1;
		// Floor of 2: with the default 5, levels 1, 2 and 3+ use 4, 3 and 2 seconds.
		if(timeBetweenAttacks < 2)
			timeBetweenAttacks = 2;
			
		// Monster damage by level: 3 for levels 4–9, 4 for 10–12, 5 from 13 on; below level 4 it
		// keeps its current value.
		if(CharacterLevel >= 4 && CharacterLevel <= 9)
		{
			Monster_AttacksHitFor = 3;
		}
		else if(CharacterLevel >= 10 && CharacterLevel <= 12)
		{
			Monster_AttacksHitFor = 4;
		}
		else if(CharacterLevel >= 13)
		{
			Monster_AttacksHitFor = 5;
		}
		
		PlayerHealthBar.ResetBar();
		MonsterHealthBar.ResetBar();
		
		
		roundWon = 0;
		
		GameOver = 0;
		showedMonsterDie = 0;
		showedPlayerDie = 0;
		
		showedDefeat = 0;
		showedMenu = 0;
		
		showedVictory = 0;
		
		waitForMenu = 0;
		
		if(theGlobalObject.gamePick == GamePicks.Towers)
		{
			// Towers starts with 28 cards to clear and Elevens with 22; any other pick keeps the
			// previous count.
			cardsLeft = 28;
		}
		else if(theGlobalObject.gamePick == GamePicks.Elevens)
		{
			cardsLeft = 22;
		}
		
		thePlayer.SendMessage("ResetEntity");
		theMonster.SendMessage("ResetEntity");
		
		thePlayer.SendMessage("ShowIdle");
		theMonster.SendMessage("ShowIdle");
		
		// Each card reads the deck's current value and suit before GetNextCard advances it, so no
		// two cards share one draw.
		theCardDeck.SetupDeck(0);
		
		foreach (Card go in gos)
		{
			go.Revive();
			go.DeselectCard();
			go.SetupCard(theCardDeck.GetValue(), theCardDeck.GetSuit());
			theCardDeck.GetNextCard();
		}
		
		// SetFacingAway runs first, then RotateCard starts whenever FacingForward reads 0.
		InPlayCard.SetFacingAway();
		
		if(InPlayCard.FacingForward == 0)
			InPlayCard.RotateCard();
		
		// Clears the tap lockout so the new round accepts taps at once.
		TimeTillCanHitAgain = (int)(Time.time + 0);
		
		elevensCardsSelected = 0;
		elevensTotalCount = 0;
		
		Skull_L.ResetSkull();
		Skull_M.ResetSkull();
		Skull_R.ResetSkull();
		
		GameScoreTimer = Time.time + 0.25f;
		
		UpdateScore();
		
		GameLevel.text = "Level " + CharacterLevel.ToString("n0");
		
		// Empties any Elevens selection left over, so the new round starts with all 12 slots free.
		if(theGlobalObject.gamePick == GamePicks.Elevens)
		{
			for (int j = 0; j < selectedCardScripts.Length; j++)
			{
				if(selectedCardScripts[j] != null)
				{
					selectedCardScripts[j].DeselectCard();
					selectedCardScripts[j] = null;
				}
			}
		}
		
	}

		
	/// <summary>
	/// Ends the game at once, the same way a fatal monster hit does; Update then plays the player's
	/// death, the defeat splash after 3 s and the menu 3 s later.
	/// </summary>
	public virtual void ForceGameOver()
	{
		objHitToPause.SetActive(false);
		objHitToUnPause.SetActive(false);
		
		GameOver = 1;
		iGameScoreShown = iGameScore;
		
		GameOverTime = (int)(Time.time + 3);
		
		Skull_L.Drop();
		Skull_M.Drop();
		Skull_R.Drop();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// GetKey is true on every frame the key is held, so each of those frames calls
		// ForceGameOver again and moves GameOverTime forward.
		if(Input.GetKey(KeyCode.Escape))
			ForceGameOver();
		else if(Input.GetKey(KeyCode.Menu))
			ForceGameOver();
		else if(iPauseGame == 1)
		{
			// While paused only taps are handled; the monster timer, combat, combo decay and score
			// display all stand still.
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButton(0))
			{
				ProcessInput();
			}
		}
		else
		{
			// While help is up the frame returns early, so no combat or timers run.
			if(bShowHelp == 1)
			{
				if(helpTimer < Time.time)
				{
					bShowHelp = 0;
					helpGameObject.SetActive(false);
				}
				else
				{
					if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButton(0))
					{
						ProcessInput();
					}
					
					return;
				}
			}
			
			// Reads the clock once so every check in this frame, ProcessCombat included, uses the
			// same time.
			cacheTime = Time.time;
			
			if(waitForMenu == 1)
			{
				// Try Again: once the plate has left, restarts from level 1 with the default
				// interval and damage, so NewRound again reports no achievement.
				if(theMenuPlate.IsMenuGone() == 1)
				{
					waitForMenu = 0;
					
					CharacterLevel = 0;
					
					iGameScore = 0;
					iGameScoreShown = 0;
					
					timeBetweenAttacks = 5;
					Monster_AttacksHitFor = 2;
					
					NewRound();
					
				}
				UpdateScore();
			}
			else if(waitForMenu == 2)
			{
				// Give Up: keeps the score animating until the plate has left, then loads the main
				// menu.
				UpdateScore();
				
				if(theMenuPlate.IsMenuGone() == 1)
				{
					waitForMenu = 0;
					Application.LoadLevel("MainMenu");
				}
			}
			else if(roundWon == 1 && showedMonsterDie == 0)
			{
				// Each death animation is sent once, guarded by its showed flag.
				theMonster.SendMessage("ShowDeath");
				showedMonsterDie = 1;
				
				UpdateScore();
			}
			else if(GameOver == 1 && showedPlayerDie == 0)
			{
				thePlayer.SendMessage("ShowDeath");
				showedPlayerDie = 1;
				
				UpdateScore();
			}
			else if(roundWon == 1 && showedMonsterDie == 1 && showedVictory == 0)
			{
				// Victory splash 3 s after the win; 3 s after that, the next stage calls NewRound.
				if(cacheTime > RoundOverTime)
				{
					winSplash.SendMessage("ShowVictory");
					showedVictory = 1;
					
					showedMenu = 0;
					
					VictoryTime = (int)(Time.time + 3);
					
					if(victory != null)
						audio.PlayOneShot(victory);
				}
				
				UpdateScore();
			}
			else if(roundWon == 1 && showedMonsterDie == 1 && showedVictory == 1)
			{
				if(cacheTime > VictoryTime)
					NewRound();
				
				UpdateScore();
			}
			else if(GameOver == 1 && showedPlayerDie == 1 && showedDefeat == 0)
			{
				// Defeat splash once GameOverTime passes; the next stage shows the menu 3 s later.
				if(cacheTime > GameOverTime)
				{
					defeatSplash.SendMessage("ShowDefeat");
					showedDefeat = 1;
					
					showedMenu = 0;
					
					DefeatTime = (int)(Time.time + 3);
					
					if(defeat != null)
						audio.PlayOneShot(defeat);
				}
				
				UpdateScore();
			}
			else if(GameOver == 1 && showedMenu == 0 && showedDefeat == 1)
			{
				if(cacheTime > DefeatTime)
				{
					theMenuPlate.Present();
					showedMenu = 1;
				}
				
				UpdateScore();
			}
			else
			
			{
				// Normal play. GetMouseButton is true on every frame the button is held, so
				// repeats are held off only by the lockout timers.
				if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButton(0))
				{
					if(InPlayCard.GetNeedNewNumber() == 0)
						ProcessInput();
					
					if(Time.time > HidePauseMessage)
						objHitToPause.SetActive(false);
				}
				
				// Once the play card is flagged for a new number and has stopped rotating, it
				// takes the number and turns again; taps are ignored until then.
				if(InPlayCard.GetNeedNewNumber() == 1 && InPlayCard.GetRotating() == 0)
				{
					InPlayCard.SetTexture();
					InPlayCard.TakeNewNumber();
					InPlayCard.RotateCard();
				}
			
				// While combat runs, ProcessCombat keeps pushing the monster deadline back; once
				// idle, the monster attacks when the deadline passes, otherwise the combo decays.
				if(combatActive != 0 && GameOver != 1 && roundWon != 1)
				{
					ProcessCombat();
				}
				else
				{
					if(GameOver != 1 && roundWon != 1)
					{
						
						if(cacheTime > timeTillMonsterAttack && roundWon == 0)
						{
							PlayerGetsHit();
							ResetBonus();
						}
						else
							UpdateBonus();
					}
				}
				
				
				UpdateScore();
			}
		}
		
	}	
	
	
	
	public virtual void ProcessInput()
	{	
		// get time
		cacheTime = Time.time;
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// A tap that hits nothing on the masked layers does nothing.
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask))
		{
			ButtonHit = hit.transform.gameObject;
			// Any of these lookups can be null, and each branch below checks the one it needs.
			hitcardScript = (Card)ButtonHit.GetComponent(typeof(Card));
			deckScript = (CardDeck)ButtonHit.GetComponent(typeof(CardDeck));
			
			playerScript = (Monster_Player)ButtonHit.GetComponent(typeof(Monster_Player));
			
			if(ButtonHit.name == "Instructions")
			{
				bShowHelp = 0;
				helpGameObject.SetActive(false);
			}
			else
			{
				// touched on a menu
				if(ButtonHit != null && showedMenu == 1 && GameOver == 1 && showedDefeat == 1)
				{
					// The menu buttons answer only after the defeat menu has been presented.
					if(ButtonHit.name == "TryAgain_BringIt")
					{
						TryAgain();
						return;
					}
					else if(ButtonHit.name == "TryAgain_GiveUp")
					{
						GiveUp();
						return;
					}
				}			
					
				// quit game
				if(hitcardScript == null && deckScript == null && GameOver != 1 && roundWon != 1)
				{
					// Objects that are neither card nor deck: the score box quits the game, and
					// the player figure toggles pause.
					if(ButtonHit.name == "Background_ScoreBox")
					{	
						ForceGameOver();
						return;
					}
					// Pause Game
					else if(ButtonHit.name == "Player" && cacheTime > TimeTillCanHitAgain)
					{
						// Pausing is blocked by the lockout too, so a held mouse button can't flip
						// it on and off every frame.
						if(iPauseGame == 0)
						{
							iPauseGame = 1;
							pausedAt = (int)cacheTime;
							objHitToPause.SetActive(false);
							objHitToUnPause.SetActive(true);
						}
						else
						{
							// Example: paused at second 20 and resumed at 27, a monster deadline
							// of 23 moves to 30.
							iPauseGame = 0;
							// The monster's attack and the combo's decay wait out the pause.
							timeTillMonsterAttack += (int)cacheTime - pausedAt;
							BonusTimer += (int)cacheTime - pausedAt;
							objHitToPause.SetActive(true);
							objHitToUnPause.SetActive(false);
							HidePauseMessage = (int)(Time.time + 5);
						}
						
						TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
					
						return;
					}
				}
			
				
				// touched an actual card
				if(hitcardScript != null && GameOver != 1 && roundWon != 1 && iPauseGame != 1 && bShowHelp != 1)
				{
					// Card taps count only while play is live: not over, not won, not paused, no
					// help.
					if(theGlobalObject.gamePick == GamePicks.Towers)
					{		
						// Towers code
						// touched card if it's not the playcard, is not dead, matches
						if(hitcardScript.IsThisThePlayCard() == 0 && hitcardScript.IsThisCardDead() == 0 && cacheTime > TimeTillCanHitAgain)
						{
							// Blocked cards are ignored in Towers without any penalty.
							if(hitcardScript.CheckBlocked() == false)
							{
								theValue = hitcardScript.GetValue();
								compareValue = InPlayCard.GetValue();
								
								// Example: play card 5 accepts 4 or 6, and play card 13 accepts 12
								// or 1.
								if(Mathf.Abs(theValue - compareValue) == 1 || (theValue == 1 && compareValue == 13) || (theValue == 13 && compareValue == 1)) // is 1 off
								{
									PlayerHitsMonster(ButtonHit);
									GiveBonus();

									// GiveBonus runs first, so consecutive matches score 100, then
									// 200, then 300.
									iGameScore = iGameScore + 100 * BonusLevel;
									iLevelScore = iLevelScore + 100 * BonusLevel;
									
									if(cardGood != null)
										audio.PlayOneShot(cardGood);
								}
								else // is not 1 off
								{
									// A wrong card costs health, ends the combo and starts the
									// lockout.
									PlayerGetsHit();
									ResetBonus();
									TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
								}
							}
						}
						else if(GameOver != 1 && roundWon != 1)
						{
							// Reached for the play card, a dead card or a tap inside the lockout;
							// only a live card past the lockout acts, drawing the next deck card
							// onto the play card at the cost of a monster hit.
							if(hitcardScript.IsThisCardDead() == 0 && cacheTime > TimeTillCanHitAgain)
							{
								PlayerGetsHit();
								InPlayCard.SetupCard(theCardDeck.GetValue(), theCardDeck.GetSuit());
								InPlayCard.flagNeedNumber();
								InPlayCard.RotateCard();
								theCardDeck.GetNextCard();
								
								TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
								
								ResetBonus();
								
								
								if(cardNext != null)
									audio.PlayOneShot(cardNext);
							}
						}
					}
					
					// Elevens Code
					
				
					if(theGlobalObject.gamePick == GamePicks.Elevens)
					{
						// This is a separate if rather than an else, but only one mode is active,
						// so only one branch runs.
						if(hitcardScript.IsThisCardDead() == 0)
						{
							if(hitcardScript.CheckBlocked() == false && cacheTime > TimeTillCanHitAgain &&
								hitcardScript.IsThisCardSelected() == 0)
							{
								// Re-sums the selection on every tap; for example a selected 7 and
								// queen give 17.
								elevensTotalCount = 0;
								
								for (int j = 0; j < selectedCardScripts.Length; j++)
								{
									if(selectedCardScripts[j] != null)
										if(selectedCardScripts[j].IsThisCardSelected() == 1)
											if(selectedCardScripts[j].GetValue() <= 10)
												elevensTotalCount = elevensTotalCount + selectedCardScripts[j].GetValue();
											else
												elevensTotalCount = elevensTotalCount + 10;
								}
								
								// Amount still needed to reach 11; it goes negative once the
								// selection passes 11.
								countLeft = 11 - elevensTotalCount;
								
								theValue = hitcardScript.GetValue();
								if(theValue > 10)
									theValue = 10;
								
								// The card doesn't complete a set, so it is stored in the first
								// free slot; if all 12 slots are full, it is neither stored nor
								// selected.
								if(theValue != countLeft && (elevensTotalCount + theValue != 30))
								{
									for (int j = 0; j < selectedCardScripts.Length; j++)
									{
										if(selectedCardScripts[j] == null)
										{
											selectedCardScripts[j] = hitcardScript;
											
											hitcardScript.SelectCard();
											
											break;
										}
									}
									
									if(hitcardScript.IsThisThePlayCard() == 0)
										elevensCardsSelected++;
										
									elevensTotalCount = elevensTotalCount + theValue;
								}
								else if(theValue == countLeft || (elevensTotalCount + theValue == 30))
								{
									// got match
									for (int j = 0; j < selectedCardScripts.Length; j++)
									{
										// Completes a set, either a sum of 11 (4 selected, 7
										// tapped) or 30 (10 and king selected, jack tapped); the
										// card is stored first so PlayerHitsMonster clears it
										// along with the rest.
										if(selectedCardScripts[j] == null)
										{
											selectedCardScripts[j] = hitcardScript;
											
											hitcardScript.SelectCard();
											
											break;
										}
									}
									
									if(hitcardScript.IsThisThePlayCard() == 0)
										elevensCardsSelected++;
										
									elevensTotalCount = elevensTotalCount + theValue;
									
									PlayerHitsMonster(ButtonHit);
									GiveBonus();

									iGameScore = iGameScore + 100 * BonusLevel;
									iLevelScore = iLevelScore + 100 * BonusLevel;
									
									if(cardGood != null)
										audio.PlayOneShot(cardGood);
								}
								
								// Every accepted new selection starts the lockout, match or not.
								TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
							}
							// else if already selected
							else if(hitcardScript.CheckBlocked() == false && hitcardScript.IsThisCardSelected() == 1 && cacheTime > TimeTillCanHitAgain)
							{
								// deselect this card
								for (int j = 0; j < selectedCardScripts.Length; j++)
								{
									// Tapping a selected card frees its slot; removing a non-play
									// card sets the count to 0.
									if(selectedCardScripts[j] == hitcardScript)
									{
										selectedCardScripts[j].DeselectCard();
										
										if(selectedCardScripts[j].IsThisThePlayCard() == 0)
											elevensCardsSelected = 0;
										
										selectedCardScripts[j] = null;
										
										break;
									}
								}
								
								
								TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
							}
						}
					}
				}
				else if(deckScript != null && GameOver != 1 && roundWon != 1 && cacheTime > TimeTillCanHitAgain && iPauseGame != 1 && bShowHelp != 1)
				{
					// touched deck
					elevensCardsSelected = 0;
					// A deck tap draws a new play card at the cost of a monster hit and the combo.
					// Its particles appear whatever showParticles says.
					elevensTotalCount = 0;
						
					PlayerGetsHit();
					InPlayCard.SetupCard(theCardDeck.GetValue(), theCardDeck.GetSuit());
					InPlayCard.flagNeedNumber();
					InPlayCard.RotateCard();
					theCardDeck.GetNextCard();
					
					ResetBonus();
					
					
					if(cardNext != null)
						audio.PlayOneShot(cardNext);
					
					ParticleEmitter go = (ParticleEmitter)Instantiate(hitParticles, InPlayCard.transform.position, InPlayCard.transform.rotation);
					Destroy(go.gameObject, 1);
					

					if(theGlobalObject.gamePick == GamePicks.Elevens)
					{
						for (int j = 0; j < selectedCardScripts.Length; j++)
						{
							if(selectedCardScripts[j] != null)
							{
								selectedCardScripts[j].DeselectCard();
								selectedCardScripts[j] = null;
							}
						}
					}
					
					TimeTillCanHitAgain = (int)(cacheTime + TimeBetweenNextCard);
				}
			}
		}
	}
	
	public virtual void UpdateScore()
	{
		// The score text is rewritten at most every quarter second, although the value behind it
		// changes every call.
		if(Time.time > GameScoreTimer)
		{
			tempString =  iGameScoreShown.ToString("n0");
			GameScore.text = tempString;
			
			GameScoreTimer = Time.time + 0.25f;
		}
		
		// Gaps of 100 or less close at once, and larger ones close by a fifth per call: shown 0
		// against 1000 goes 200, 360, 488, 590…
		if(iGameScoreShown < iGameScore)
		{
			iScoreCalc = iGameScore - iGameScoreShown;
			
			if(iScoreCalc <= 100)
				iGameScoreShown = iGameScore;
			else
				iGameScoreShown = iGameScoreShown + (iScoreCalc / 5);
		}
	
	}
	
	/// <summary>
	/// Sets the combo to 0 and updates its display.
	/// </summary>
	public virtual void ResetBonus()
	{
		BonusLevel = 0;
		BonusObjectScript.ShowBonus(BonusLevel);
	}
	
	/// <summary>
	/// The first match turns the bonus object on; every match adds a level and restarts the decay
	/// timer.
	/// </summary>
	public virtual void GiveBonus()
	{
		if(BonusLevel == 0)
		{
			BonusLevel = 1;
			
			BonusObject.active = true;
			BonusObjectScript.ShowBonus(BonusLevel);
		}
		else
		{
			BonusLevel++;
			BonusObjectScript.ShowBonus(BonusLevel);
		}
		
		BonusTimer = (int)(Time.time + BonusTimerPerLevel);
	}
	
	/// <summary>
	/// Runs only on idle frames: with 2 s per level, a combo of 3 falls to 0 about 6 s after the
	/// last match.
	/// </summary>
	public virtual void UpdateBonus()
	{
		if(BonusLevel > 0 && Time.time > BonusTimer)
		{
			BonusTimer = (int)(Time.time + BonusTimerPerLevel);
			
			BonusLevel--;
			BonusObjectScript.ShowBonus(BonusLevel);
		}
	}
	
	/// <summary>
	/// Sends the menu plate away; Update restarts the game from level 1 once IsMenuGone returns 1.
	/// </summary>
	public virtual void TryAgain()
	{
		theMenuPlate.GoBackHome();
		waitForMenu = 1;
	}
	
	/// <summary>
	/// Sends the menu plate away; Update loads MainMenu once IsMenuGone returns 1.
	/// </summary>
	public virtual void GiveUp()
	{
		theMenuPlate.GoBackHome();
		waitForMenu = 2;
	}
			
	/// <summary>
	/// Works from the hitcardScript and ButtonHit that ProcessInput set for this tap, so it must
	/// run straight after that tap is handled.
	/// </summary>
	public virtual void PlayerHitsMonster(GameObject theCardHit)
	{
	
		ParticleEmitter go = null;
			
		if(showParticles != 0)
		{
			go = (ParticleEmitter)Instantiate(hitParticles, hitcardScript.transform.position, hitcardScript.transform.rotation);
			Destroy(go.gameObject, 1);
		}
			
		// The thrown axe only appears in Towers, aimed at the tapped object and destroyed after 2
		// s.
		if(showAxesFly == 1 && theGlobalObject.gamePick == GamePicks.Towers)
		{
			GameObject flyingGO = (GameObject)Instantiate(throwingAxe);
		
			ThrowingAxeScript sc_ThrowingAxeScript = (ThrowingAxeScript)flyingGO.GetComponent(typeof(ThrowingAxeScript));
		
			sc_ThrowingAxeScript.ThrowWeapon(ButtonHit);
		
			Destroy(flyingGO, 2);
		}
		
		int skulls = 0;
		
		// WhichTopCard values 1, 2 and 3 drop the left, middle and right skull; 0 drops none.
		if(theGlobalObject.gamePick == GamePicks.Towers)
		{
			skulls = hitcardScript.WhichTopCard();
		
			if(skulls > 0)
			{
				if(skulls == 1)
					Skull_L.Drop();
				else if(skulls == 2)
					Skull_M.Drop();
				else if(skulls == 3)
					Skull_R.Drop();
			}
		}
		else if(theGlobalObject.gamePick == GamePicks.Elevens)
		{
			// In Elevens each selected non-play card can drop its own skull.
			for (int j = 0; j < selectedCardScripts.Length; j++)
			{
				if(selectedCardScripts[j] != null)
				if(selectedCardScripts[j].IsThisCardSelected() == 1 && selectedCardScripts[j].IsThisThePlayCard() == 0)
				{
					skulls = selectedCardScripts[j].WhichTopCard();
				
					if(skulls > 0)
					{
						if(skulls == 1)
							Skull_L.Drop();
						else if(skulls == 2)
							Skull_M.Drop();
						else if(skulls == 3)
							Skull_R.Drop();
					}
				}
			}
		}
		
		// start animation for attack
		timeForCombat = (int)(Time.time + 500);
		
		// Phase 1 holds until cacheTime passes timeForCombat, which StoreCombatTime can overwrite.
		thePlayer.SendMessage("ShowAttack");
		combatActive = 1;
		
		initiator = 0; // it is the player
		
		// The matched card becomes the new play card, with its own value and suit.
		InPlayCard.SendMessage("SetValue", hitcardScript.GetValue());
		InPlayCard.SendMessage("SetSuit", (int)hitcardScript.GetSuit());
		InPlayCard.SendMessage("SetTexture");

		attackSplash.SendMessage("ShowPlayerMessage");
		
		// Clears the lockout so the next Towers match can follow at once; Elevens sets it again
		// below.
		TimeTillCanHitAgain = 0;
			
		MonsterHealthBar.TakeHealth(Player_AttacksHitFor);
		
		if(theGlobalObject.gamePick == GamePicks.Towers)
		{
			hitcardScript.Hit();
			cardsLeft--;
		
			// Clearing the last card wins the round with a bonus of 1000 × level (3000 at level
			// 3), and the victory splash is due 3 s later.
			if(cardsLeft == 0)
			{
				objHitToPause.SetActive(false);
				objHitToUnPause.SetActive(false);
				
				roundWon = 1;
				RoundOverTime = (int)(Time.time + 3);
				showedVictory = 0;
			
				iGameScore = iGameScore + (CharacterLevel * 1000);
				iLevelScore = iLevelScore + (CharacterLevel * 1000);
			
				// set achievement
				theGlobalObject.SetAchievement(CharacterLevel - 1);
			}
		}
		else if(theGlobalObject.gamePick == GamePicks.Elevens)
		{
			// Selected non-play cards are cleared and counted off cardsLeft. Any other stored
			// card, such as the play card, is deselected and the play card is redrawn from the
			// deck.
			for (int j = 0; j < selectedCardScripts.Length; j++)
			{
				if(selectedCardScripts[j] != null)
				if(selectedCardScripts[j].IsThisCardSelected() == 1 && selectedCardScripts[j].IsThisThePlayCard() == 0)
				{
					go = (ParticleEmitter)Instantiate(hitParticles, selectedCardScripts[j].transform.position, selectedCardScripts[j].transform.rotation);
					Destroy(go.gameObject, 1);
					
					cardsLeft--;
					
					selectedCardScripts[j].Hit();
					selectedCardScripts[j] = null;
					
				}
				else
				{
					selectedCardScripts[j].DeselectCard();
					
					InPlayCard.SetupCard(theCardDeck.GetValue(), theCardDeck.GetSuit());
					InPlayCard.flagNeedNumber();
					InPlayCard.RotateCard();
					theCardDeck.GetNextCard();
					
					go = (ParticleEmitter)Instantiate(hitParticles, InPlayCard.transform.position, InPlayCard.transform.rotation);
					Destroy(go.gameObject, 1);
					
					selectedCardScripts[j] = null;
				}
			}
			
			// check for win
			elevensCardsSelected = 0;
			// Both Elevens counters restart for the next set.
			elevensTotalCount = 0;
			
			if(cardsLeft == 0)
			{
				roundWon = 1;
				RoundOverTime = (int)(Time.time + 3);
				showedVictory = 0;
					
				iGameScore = iGameScore + (CharacterLevel * 1000);
				iLevelScore = iLevelScore + (CharacterLevel * 1000);
			
				// set achievement
				theGlobalObject.SetAchievement(CharacterLevel - 1);
			}
			else
			{
			
				// The combo is reset here and ProcessInput calls GiveBonus right after, so every
				// Elevens match leaves the combo at 1 and scores 100.
				TimeTillCanHitAgain = (int)(Time.time + TimeBetweenNextCard);
				ResetBonus();
			}
		}
	}
	
	/// <summary>
	/// Monster strike, used for wrong cards, draws and the idle timer; when the bar reads 0 it ends
	/// the game the same way ForceGameOver does.
	/// </summary>
	public virtual void PlayerGetsHit()
	{
		// start animation for attack
		timeForCombat = (int)(Time.time + 500);
		
		theMonster.SendMessage("ShowAttack");
		
		attackSplash.SendMessage("ShowMonsterMessage");
		combatActive = 1;
		
		initiator = 1; // it is the monster
		
		PlayerHealthBar.TakeHealth(Monster_AttacksHitFor);
		
		// Defeat is decided by the health bar's own value, not by P_HitPointsCurrent.
		if(PlayerHealthBar.GetCurrentHealth() == 0)
		{
			objHitToPause.SetActive(false);
			objHitToUnPause.SetActive(false);
			
			GameOver = 1;
			iGameScoreShown = iGameScore;
			
			GameOverTime = (int)(Time.time + 3);
			
			Skull_L.Drop();
			Skull_M.Drop();
			Skull_R.Drop();
		}
	}
	
	public virtual void ProcessCombat()
	{
		// both are processed together as one way
		if(initiator == 0)
		{
			// Player-started combat: wait, play the monster's hit reaction (skipped if the round
			// is over), wait again, then go idle.
			if(combatActive == 1)
			{
				if(cacheTime > timeForCombat)
					combatActive = 2;
			}
			else if(combatActive == 2)
			{
				if(roundWon != 1 && GameOver != 1)
				{
					theMonster.SendMessage("ShowHit");
					hitSplash.SendMessage("ShowMonsterMessage");
					combatActive = 3;
				}
				else
					combatActive = 0;
			}
			else if(combatActive == 3)
			{
				if(cacheTime > timeForCombat)
					combatActive = 4;
			}
			else if(combatActive == 4)
			{
				combatActive = 0;
			}
		}
		else if(initiator == 1)
		{
			// Monster-started combat mirrors the player branch, with the player taking the hit.
			if(combatActive == 1)
			{
				if(cacheTime > timeForCombat)
					combatActive = 2;
			}
			else if(combatActive == 2)
			{
				if(roundWon != 1 && GameOver != 1)
				{
					thePlayer.SendMessage("ShowHit");
					hitSplash.SendMessage("ShowPlayerMessage");
					combatActive = 3;
				}
				else
					combatActive = 0;
			}
			else if(combatActive == 3)
			{
				if(cacheTime > timeForCombat)
					combatActive = 4;
			}
			else if(combatActive == 4)
			{
				combatActive = 0;
			}
		}
		
		// Runs on every combat frame, so the monster gets a full interval after combat ends before
		// it can strike again.
		timeTillMonsterAttack = (int)(Time.time + timeBetweenAttacks);
	}
	
	/// <summary>
	/// Replaces the combat deadline, in whole seconds, that phases 1 and 3 wait on.
	/// </summary>
	public virtual void StoreCombatTime(int storetime)
	{
		timeForCombat = storetime;
	}
}
