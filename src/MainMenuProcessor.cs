using UnityEngine;

/// <summary>
/// Drives the main menu: a click chooses nextState and raises the boards, and the state is applied
/// once they are idle at the top.
/// </summary>
[System.Serializable]
public class MainMenuProcessor : MonoBehaviour 
{
	/// <summary>
	/// This is a reference to the two MenuBoards that are moveable
	/// </summary>
	public MenuTextProcessor MenuBoards;
	
	/// <summary>
	/// The global information created from the intro scene of the application
	/// </summary>
	public Globals theGlobalObject;
	
	/// <summary>
	/// The text reference to the name on the main menu
	/// </summary>
	public TextMesh theName;
	
	/// <summary>
	/// Stores the current state of the Menu, Passed in from Menu Text Processor
	/// </summary>
	private MenuState currentState;
	
	/// <summary>
	/// Stores the next state of the Menu, Passed in from Menu Text Processor
	/// </summary>
	private MenuState nextState;
	
	/// <summary>
	/// Used for Mouse and Tap Screen Clicks
	/// </summary>
	private RaycastHit hit;
	
	/// <summary>
	///  The Ray that is cast from the mouse or tap screen
	/// </summary>
	private Ray ray;
	
	/// <summary>
	/// Stores the object that was clicked
	/// </summary>
	private GameObject ButtonHit;
	
	private int TimeTillCanHitAgain;
	private int i;
	
	private Touch touch;
	private Touch touch2;
	
	// Title / login
	private string inputEmail = "Not Logged In";
	
	public void Awake()
	{
		
		theGlobalObject = (Globals)GameObject.FindObjectOfType(typeof(Globals));
		if(theGlobalObject == null)
			Application.LoadLevel("DevScreen");
		else
		{
			// Set the current state to main menu
			currentState = MenuState.Main;
			
			// set out name from prods
			theName.text = theGlobalObject.playerName;
		}
	}
	
	public void Start()
	{
		theGlobalObject = (Globals)GameObject.FindObjectOfType(typeof(Globals));
		if(theGlobalObject == null)
			Application.LoadLevel("DevScreen");
		else
			currentState = MenuState.Main;
	}
	
	public void Update()
	{
		
		// Scene changes and menu swaps wait until the boards finish rising, so the new menu is
		// never swapped in mid-motion.
		if( MenuBoards.GetBoardState() == MenuBoardState.Idle && MenuBoards.isAtTop() == 1)
		{
			if( nextState == MenuState.NewGame)
			{
				
				// Only Towers and Elevens load scenes; any other pick leaves nextState as NewGame,
				// so this branch runs again every frame.
				if( theGlobalObject.gamePick == GamePicks.Towers)
					Application.LoadLevel("TowerAttack");
				else if( theGlobalObject.gamePick == GamePicks.Elevens)
					Application.LoadLevel("Elevens");
				
			}else if (nextState == MenuState.HallLegendsType)
			{
				currentState = MenuState.HallLegendsType;
				nextState = MenuState.NoState;
			}else if ( nextState == MenuState.HallLegends)
			{
				Application.LoadLevel("HallLegends");
			}else if ( nextState == MenuState.Settings )
			{
				// Settings and Main fall back to the main menu; Options shows its own board.
				currentState = MenuState.Main;
				nextState = MenuState.NoState;
			}else if ( nextState == MenuState.Help)
			{
				// Opens the help page outside the app and returns to the main menu.
				Application.OpenURL("http://www.cardstudio.example/help.htm");
				currentState = MenuState.Main;
				nextState = MenuState.NoState;
			}else if ( nextState == MenuState.Online )
			{
				print ("ONLINE!!!");
				currentState = MenuState.Main;
				nextState = MenuState.NoState;
			}else if (nextState == MenuState.Game_Pick)
			{
				currentState = MenuState.Game_Pick;
				nextState = MenuState.NoState;
			}else if (nextState == MenuState.Game_Type)
			{
				currentState = MenuState.Game_Type;
				nextState = MenuState.NoState;
			}else if ( nextState == MenuState.Options )
			{
				currentState = MenuState.Options;
				nextState = MenuState.NoState;
			}else if ( nextState == MenuState.Main )
			{
				currentState = MenuState.Main;
				nextState = MenuState.NoState;
			}else
			{
				MenuBoards.PrepScene(currentState);
				MenuBoards.LowerBoards();
			}
		}
		
		// Look for mouse clicks, the apps way handling buttons is messy but works..
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton (0))
		{
			// Clicks are ignored while the boards move, so one press cannot queue two transitions.
			if( MenuBoards.GetBoardState() == MenuBoardState.Idle)
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);		
				if (Physics.Raycast (ray, out hit, Mathf.Infinity))
				{
					ButtonHit = hit.transform.gameObject;
					
					if( ButtonHit != null )
					{
						if( currentState == MenuState.Main)
						{
							// If State is main then the Menu is the main one
			
							if(ButtonHit.name == "Text_NewGame")
							{
								MenuBoards.Hit();
								
								// Choose Game Pick
								nextState = MenuState.Game_Pick;
								
								// hit the boards
								MenuBoards.RaiseBoards();
								
							}else if(ButtonHit.name == "Text_Help")
							{
								print ("---------help");
								MenuBoards.Hit();
								nextState = MenuState.Help;
								MenuBoards.RaiseBoards();
							}else if(ButtonHit.name == "Text_Online")
							{
								MenuBoards.Hit();
								nextState = MenuState.Online;
								
								MenuBoards.RaiseBoards();
								
							}else if (ButtonHit.name == "Text_Quit")
							{
								// Quits immediately without raising the boards.
								MenuBoards.Hit();
								Application.Quit();
							}else if(ButtonHit.name == "Text_Options")
							{
								MenuBoards.Hit();
								
								nextState = MenuState.Options;
								MenuBoards.RaiseBoards();
								
							}else if (ButtonHit.name == "Text_HallLegends")
							{
								MenuBoards.Hit();	
								nextState = MenuState.HallLegendsType;
								MenuBoards.RaiseBoards();
								
							}
							
						}else if(currentState == MenuState.Game_Pick)
						{
							// Picking a game here always sets Combat, so the Game_Type menu is
							// never reached from this path.
							if(ButtonHit.name == "Text_Tower")
							{
								// sound
								MenuBoards.Hit();

								nextState = MenuState.NewGame;
					
								theGlobalObject.gameType = GameTypes.Combat;
								theGlobalObject.gamePick = GamePicks.Towers;
								
								MenuBoards.RaiseBoards();
								
								
							}else if(ButtonHit.name == "Text_Elevens")
							{
								// sound
								MenuBoards.Hit();

								nextState = MenuState.NewGame;
								
								theGlobalObject.gameType = GameTypes.Combat;
								theGlobalObject.gamePick = GamePicks.Elevens;
								
								MenuBoards.RaiseBoards();
								
							}else if(ButtonHit.name == "Text_Back1")
							{
								MenuBoards.Hit();
								nextState = MenuState.Main;
								MenuBoards.RaiseBoards();
							}
						}else if(currentState == MenuState.HallLegendsType)
						{
							// Sets gamePick so the gallery scene shows that game's achievements.
							if(ButtonHit.name == "Text_Tower")
							{
								MenuBoards.Hit();
								nextState = MenuState.HallLegends;
								theGlobalObject.gamePick = GamePicks.Towers;
								MenuBoards.RaiseBoards();
							}else if(ButtonHit.name == "Text_Elevens")
							{
								MenuBoards.Hit();
								nextState = MenuState.HallLegends;
								theGlobalObject.gamePick = GamePicks.Elevens;
								MenuBoards.RaiseBoards();
							}else if(ButtonHit.name == "Text_Back1")
							{
								MenuBoards.Hit();
								nextState = MenuState.Main;
								MenuBoards.RaiseBoards();
							}
						}else if(currentState == MenuState.Game_Type)
						{
							if(ButtonHit.name == "Text_Casual")
							{
								// sound
								MenuBoards.Hit();

								nextState = MenuState.NewGame;
					
								theGlobalObject.gameType = GameTypes.Casual;
								
								MenuBoards.RaiseBoards();
								
								
							}else if(ButtonHit.name == "Text_Combat")
							{
								// sound
								MenuBoards.Hit();

								nextState = MenuState.NewGame;
								
								theGlobalObject.gameType = GameTypes.Combat;
								
								MenuBoards.RaiseBoards();
								
							}else if(ButtonHit.name == "Text_Back2")
							{
								MenuBoards.Hit();
								nextState = MenuState.Game_Pick;
								MenuBoards.RaiseBoards();
							}
						}else if (currentState == MenuState.Options)
						{
							if(ButtonHit.name == "Text_Settings")
							{
								MenuBoards.Hit();
								nextState = MenuState.Settings;
								MenuBoards.RaiseBoards();
								
							}else if(ButtonHit.name == "Text_Back3")
							{
								MenuBoards.Hit();
								nextState = MenuState.Main;
								MenuBoards.RaiseBoards();
								
							}
						}
					}
				}
			}
		}
	}
	
	public void OnGUI()
	{
	}
}
