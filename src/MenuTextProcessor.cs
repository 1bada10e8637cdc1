/*
 * Slides a menu board between its starting height and a per-menu lower height, shows the text
 * group for the current menu, and sways the board about the vertical axis. PrepScene records which
 * menu is current, LowerBoards uses that menu to choose the lower target height, and RaiseBoards
 * aims back at the starting height. Update moves the board each frame until it passes the target,
 * then snaps it to the target and sets the top or bottom flag.
 */
using UnityEngine;


[System.Serializable]
public class MenuTextProcessor : MonoBehaviour
{
	public GameObject MenuText_Main;
	public GameObject MenuText_Pick;
	public GameObject MenuText_Type;
	public GameObject MenuText_Help;	
	
	public float MoveSpeed;
	public float RotateSpeed;
	
	public AudioClip audioChains;
	public AudioClip audioSelect;
	
	/// <summary>
	/// The raised height, captured in Awake; RaiseBoards targets it and PrepScene snaps back to it.
	/// </summary>
	private float myStartY = 0;

	private MenuBoardState menuboardState;
	private MenuState currentState;
	
	private float targetY;
	/// <summary>
	/// Flags set to 1 or 0 by Update when a move finishes; the board counts as at the top until it
	/// is first lowered.
	/// </summary>
	private int amTop;
	private int amBottom;
	
	/// <summary>
	/// Sway direction: 0 turns toward smaller y angles, 1 toward larger ones.
	/// </summary>
	private int rotatingDirection;
	
	private Transform cacheTransform;

	public virtual MenuBoardState GetBoardState()
	{
		return menuboardState;
	}
	
	public virtual void Awake()
	{
		myStartY = transform.position.y; 
		menuboardState = MenuBoardState.Idle;
		currentState = MenuState.Main;
		
		// A zero or negative speed would never reach the target, so it falls back to 1 unit per
		// second.
		if(MoveSpeed <= 0)
			MoveSpeed = 1;

		amTop = 1;
		amBottom = 0;
		
		rotatingDirection = 0;
		
		cacheTransform = transform;
		
		audio.minDistance = 100;
		
	}
	
	/// <summary>
	/// Menus not listed here, such as Help or Online, keep whatever targetY was set last, which
	/// starts at 0.
	/// </summary>
	public virtual void LowerBoards()
	{
		if(currentState == MenuState.Main)
		{
			targetY = 19.65f;
		}
		else if(currentState == MenuState.Game_Pick)
		{
			targetY = 24.1f;
		}
		else if(currentState == MenuState.HallLegendsType)
		{
			targetY = 24.1f;
		}
		else if(currentState == MenuState.Game_Type)
		{
			targetY = 24.1f;
		}
		else if(currentState == MenuState.Options)
		{
			targetY = 21.5f;
		}

		menuboardState = MenuBoardState.MovingDown;
		
		audio.PlayOneShot(audioChains);

	}
	
	public virtual void RaiseBoards()
	{
		targetY = myStartY;
		menuboardState = MenuBoardState.MovingUp;
		
	}
	
	/// <summary>
	/// Resets the board to its raised height and hides all four text groups before showing the one
	/// for the new scene; HallLegendsType reuses the pick text, Options shows the help text, and
	/// other scenes show none.
	/// </summary>
	public virtual void PrepScene(MenuState scene)
	{
		Vector3 pos = cacheTransform.position;
		pos.y = myStartY;
		cacheTransform.position = pos;
		
		MenuText_Main.SetActiveRecursively(false);
		MenuText_Pick.SetActiveRecursively(false);
		MenuText_Type.SetActiveRecursively(false);
		MenuText_Help.SetActiveRecursively(false);
		
		if(scene == MenuState.Main)
		{
			MenuText_Main.SetActiveRecursively(true);
		}
		else if(scene == MenuState.Game_Pick)
		{
			MenuText_Pick.SetActiveRecursively(true);
		}
		else if(scene == MenuState.Game_Type)
		{
			MenuText_Type.SetActiveRecursively(true);
		}
		else if(scene == MenuState.Options)
		{
			MenuText_Help.SetActiveRecursively(true);
		}		
		else if(scene == MenuState.HallLegendsType)
		{
			MenuText_Pick.SetActiveRecursively(true);	
		}
		
		menuboardState = MenuBoardState.Idle;
		currentState = scene;
	}
	
	public virtual void Hit()
	{
		audio.PlayOneShot(audioSelect);	
	}	
	
	public virtual int isAtTop()
	{
		return amTop;
	}
	
	public virtual int isAtBottom()
	{
		return amBottom;
	}
	
	public virtual void Update()
	{
		if(menuboardState == MenuBoardState.MovingUp)
		{
			cacheTransform.Translate(0,MoveSpeed * Time.deltaTime,0, Space.World);	
			// Arrival is detected by overshoot and then snapped exactly, so a large frame step
			// cannot leave the board past its stop.
			if(cacheTransform.position.y > targetY)
			{
				menuboardState = MenuBoardState.Idle;
				Vector3 pos = cacheTransform.position;
				pos.y = myStartY;
				cacheTransform.position = pos;
				amTop = 1;
				amBottom = 0;
			}
		}	
		else if(menuboardState == MenuBoardState.MovingDown)
		{
			cacheTransform.Translate(0,(-1) * Time.deltaTime * MoveSpeed,0, Space.World);	
			if(cacheTransform.position.y < targetY)
			{
				menuboardState = MenuBoardState.Idle;
				Vector3 pos = cacheTransform.position;
				pos.y = targetY;
				cacheTransform.position = pos;
				amBottom = 1;
				amTop = 0;
			}				
		}
		
		if(rotatingDirection == 0)
		{
			cacheTransform.Rotate(0,(-1) * Time.deltaTime * RotateSpeed,0, Space.World);
			// Sways between about 178 and 182 degrees; for example, from 180 it turns down until
			// below 178, then up until above 182.
			if(cacheTransform.localEulerAngles.y < 178)
			{
				rotatingDirection = 1;
			}
		}
		else
		{
			cacheTransform.Rotate(0, Time.deltaTime * RotateSpeed,0, Space.World);
			if(cacheTransform.localEulerAngles.y > 182)
			{
				rotatingDirection = 0;
			}
		}
	}
}
