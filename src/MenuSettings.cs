/*
 * Declares the shared enumerations for menu screens, difficulty, menu-board motion, game picks,
 * game modes, card suits and card colours.
 */
using UnityEngine;

[System.Serializable]
public enum MenuState
{
	Main,
	Game_Pick,
	Game_Type,
	Help,
	Online,
	HallLegendsType,
	NewGame,
	NoState,
	Options,
	Settings,
	HallLegends
}
[System.Serializable]
public enum DifficultyLevel
{
	Easy,
	Normal,
	Hard,
}

/// <summary>
/// MenuTextProcessor reports this value to tell whether its boards are resting or sliding up or
/// down.
/// </summary>
[System.Serializable]
public enum MenuBoardState
{
	Idle,
	MovingUp,
	MovingDown
}

[System.Serializable]
public enum GamePicks
{
	Towers,
	Elevens,
	Solitaire,
	TwentyOnes
}

[System.Serializable]
public enum GameTypes
{
	Casual,
	Combat,
}

[System.Serializable]
public enum CardSuit
{
	Hearts,
	Spades,
	Diamonds,
	Clubs,
	Joker,
}

[System.Serializable]
public enum CardColor
{
	Red,
	Black,
}
