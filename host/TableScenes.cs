// The card table of Towers and Elevens: one table, two layouts.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Towers: three peaks of 28 cards in rows of 3, 6, 9 and 10.</summary>
	static void TowerAttack()
	{
		Table(new[] { new float[] { -3, 0, 3 }, new[] { -3.5f, -2.5f, -0.5f, 0.5f, 2.5f, 3.5f }, Row(9, -4), Row(10, -4.5f) });
	}

	/// <summary>Elevens: 22 cards in rows of 3, 6, 7 and 6.</summary>
	static void Elevens()
	{
		Table(new[] { new float[] { -2, 0, 2 }, Row(6, -2.5f), Row(7, -3), Row(6, -2.5f) });
	}

	/// <summary>The x of each card in a row of cards side by side.</summary>
	static float[] Row(int count, float first)
	{
		var xs = new float[count];
		for (int i = 0; i < count; i++) xs[i] = first + i;
		return xs;
	}

	/// <summary>
	/// The table, with the layout's rows given from the back (the three top cards) to the front. Each
	/// row lies lower and nearer the camera than the one behind; a card is blocked by the cards half a
	/// card to either side of it in the row in front.
	/// </summary>
	static void Table(float[][] rows)
	{
		MainCamera(0, 0, -10);
		GameObject table = Make("GameProcess", 0, 0, 0);
		table.AddComponent<AudioSource>();
		// The health, hits and attack times keep the values the script gives them.
		var game = table.AddComponent<GameProcess>();
		game.cardGood = Sound("card_good");
		game.cardNext = Sound("card_next");
		game.victory = Sound("victory");
		game.defeat = Sound("defeat");

		var layout = new List<Card[]>();
		int count = 0;
		for (int r = 0; r < rows.Length; r++)
		{
			layout.Add(new Card[rows[r].Length]);
			for (int i = 0; i < rows[r].Length; i++)
			{
				Card card = MakeCard("Card" + count++, rows[r][i], 2.4f - 0.8f * r, 0.3f - 0.1f * r);
				card.topCard = r == 0 ? i + 1 : 0;
				layout[r][i] = card;
			}
		}
		for (int r = 0; r + 1 < rows.Length; r++)
			foreach (Card card in layout[r])
				foreach (Card front in layout[r + 1])
					if (Mathf.Abs(front.transform.position.x - card.transform.position.x) < 0.6f)
					{
						if (card.CardBlocking1 == null) card.CardBlocking1 = front.gameObject;
						else card.CardBlocking2 = front.gameObject;
					}
		game.InPlayCard = MakeCard("InPlayCard", 0.7f, -2.2f, 0);
		game.InPlayCard.IsTheInPlayCard = 1;
		GameObject deck = Make("Deck", -0.7f, -2.2f, 0);
		deck.layer = LayerMask.NameToLayer("Cards");
		Look(deck, "card_back");
		Box(deck, 0.9f, 1.2f, 0.05f);
		game.theCardDeck = deck.AddComponent<CardDeck>();
		game.theCardDeck.CardsInDeck = 52;

		game.thePlayer = Creature("Player", -5.5f, table);
		Box(game.thePlayer, 1.5f, 2, 0.5f);
		game.Monsters = new GameObject[3];
		for (int m = 0; m < 3; m++)
			game.Monsters[m] = Creature("Monster" + (m + 1), 5.5f, table);
		game.theMonster = game.Monsters[0];
		game.PlayerHealthBar = Health("PlayerHealth", -5.5f);
		game.MonsterHealthBar = Health("MonsterHealth", 5.5f);
		game.objHitToPause = Text("HitToPause", "Tap the hero to pause", -5.5f, -4.4f, 0).gameObject;
		game.objHitToUnPause = Text("HitToUnPause", "Tap the hero to play on", -5.5f, -4.4f, 0).gameObject;

		game.throwingAxe = Make("ThrowingAxe", -4.8f, -2, -0.5f);
		Look(game.throwingAxe, "axe");
		game.throwingAxe.AddComponent<ThrowingAxeScript>();
		game.hitParticles = Make("HitParticles", 0, 0, 0).AddComponent<ParticleEmitter>();
		game.attackSplash = Splash("AttackSplash", 1);
		game.hitSplash = Splash("HitSplash", 0);
		game.defeatSplash = Splash("DefeatSplash", 0.5f);
		game.winSplash = Splash("WinSplash", 0.5f);
		var skulls = new SkullScript[3];
		for (int s = 0; s < 3; s++)
		{
			GameObject skull = Make("Skull_" + "LMR"[s], rows[0][s], 3.4f, 0.3f);
			Look(skull, "skull");
			skulls[s] = skull.AddComponent<SkullScript>();
		}
		game.Skull_L = skulls[0];
		game.Skull_M = skulls[1];
		game.Skull_R = skulls[2];

		game.BonusObject = Make("Bonus", -3.2f, -2.2f, -0.5f);
		game.BonusObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		Look(game.BonusObject, "bonus1");
		var bonus = game.BonusObject.AddComponent<BonusScript>();
		bonus.LevelOne = (Texture)Resources.Load("bonus1");
		bonus.LevelTwo = (Texture)Resources.Load("bonus2");
		bonus.LevelThree = (Texture)Resources.Load("bonus3");
		bonus.RotateSpeed = 5;
		game.BonusTimerPerLevel = 3;

		GameObject scoreBox = Make("Background_ScoreBox", -5.5f, 4.2f, 0.5f);
		scoreBox.layer = LayerMask.NameToLayer("Cards");
		Look(scoreBox, "scorebox");
		Box(scoreBox, 3, 1.5f, 0.05f);
		game.GameScore = Text("GameScore", "0", -5.5f, 4.5f, 0.4f);
		game.GameLevel = Text("GameLevel", "Level 1", -5.5f, 3.9f, 0.4f);

		game.helpGameObject = Make("Instructions", 0, 0, -3);
		game.helpGameObject.layer = LayerMask.NameToLayer("Instructions");
		Look(game.helpGameObject, "instructions");
		Box(game.helpGameObject, 16, 12, 0.1f);

		GameObject plate = Make("MenuPlate", 0, 10, -1);
		plate.transform.rotation = Quaternion.Euler(0, 180, 0);
		plate.AddComponent<AudioSource>();
		Look(plate, "menu_plate");
		game.theMenuPlate = plate.AddComponent<MenuPlateScript>();
		game.theMenuPlate.Speed = 10;
		game.theMenuPlate.MoveToY = 0;
		game.theMenuPlate.RotateSpeed = 2;
		game.theMenuPlate.audioChains = Sound("chains");
		game.theMenuPlate.audioSelect = Sound("select");
		string[] buttons = { "TryAgain_BringIt", "Bring it on", "TryAgain_GiveUp", "Give up" };
		for (int b = 0; b < 2; b++)
		{
			// The plate faces back: its local +x shows on the left and its local +z comes toward the camera.
			GameObject button = Text(buttons[2 * b], buttons[2 * b + 1], 1.2f - 2.4f * b, -0.5f, 0.1f, plate.transform).gameObject;
			button.layer = LayerMask.NameToLayer("MenuPlate");
			Box(button, 2, 0.8f, 0.1f);
		}
	}

	/// <summary>A card lying face down: its back and its face (material 1) on one renderer, in layer Cards.</summary>
	static Card MakeCard(string name, float x, float y, float z)
	{
		GameObject go = Make(name, x, y, z);
		go.layer = LayerMask.NameToLayer("Cards");
		Look(go, "card_back", null);
		Box(go, 0.9f, 1.2f, 0.05f);
		return go.AddComponent<Card>();
	}

	/// <summary>The hero (named Player) or a monster, standing at x below the table, with its clips and sounds.</summary>
	static GameObject Creature(string name, float x, GameObject table)
	{
		GameObject go = Make(name, x, -2.5f, 0);
		go.layer = LayerMask.NameToLayer("Monster");
		Look(go, name.ToLower());
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		ParticleSystem sparks = Make("HitSparks", 0, 0, -0.5f, go.transform).AddComponent<ParticleSystem>();
		AnimationClip attack1 = Clip("attack1", 1), attack2 = Clip("attack2", 1.2f), idle1 = Clip("idle1", 2), idle2 = Clip("idle2", 2.5f);
		AnimationClip hit1 = Clip("hit1", 0.8f), hit2 = Clip("hit2", 0.8f), death1 = Clip("death1", 1.5f), death2 = Clip("death2", 1.5f);
		if (name == "Player")
		{
			var hero = go.AddComponent<Monster_Player>();
			hero.theMainGameObject = table;
			hero.AttackClip1 = attack1; hero.AttackClip2 = attack2; hero.IdleClip1 = idle1; hero.IdleClip2 = idle2;
			hero.HitClip1 = hit1; hero.HitClip2 = hit2; hero.DeathClip1 = death1; hero.DeathClip2 = death2;
			hero.audioHit = Sound("hero_hit");
			hero.audioAttack1 = Sound("hero_attack1");
			hero.audioAttack2 = Sound("hero_attack2");
			hero.audioAttack3 = Sound("hero_attack3");
			hero.audioAttack4 = Sound("hero_attack4");
			hero.audioDead = Sound("hero_dead");
			hero.hitParticle = sparks;
			return go;
		}
		var monster = go.AddComponent<Monster_MainScript>();
		monster.theMainGameObject = table;
		monster.AttackClip1 = attack1; monster.AttackClip2 = attack2; monster.IdleClip1 = idle1; monster.IdleClip2 = idle2;
		monster.HitClip1 = hit1; monster.HitClip2 = hit2; monster.DeathClip1 = death1; monster.DeathClip2 = death2;
		monster.audioHit = Sound(name + "_hit");
		monster.audioAttack = Sound(name + "_attack");
		monster.audioDead = Sound(name + "_dead");
		monster.hitParticle = sparks;
		return go;
	}

	/// <summary>A health bar above a creature, lying along x so that its z scale shows the health left, and its spinning glass.</summary>
	static HealthBar Health(string name, float x)
	{
		GameObject glass = Make(name + "Glass", x, -1.2f, 0);
		Look(glass, "health_glass");
		var spin = glass.AddComponent<HealthGlassScript>();
		spin.SpinSpeed = 30;
		GameObject bar = Make(name, x, -1.2f, 0);
		bar.transform.rotation = Quaternion.Euler(0, 90, 0);
		Look(bar, "health");
		var health = bar.AddComponent<HealthBar>();
		health.HealthTubeScript = spin;
		return health;
	}

	/// <summary>A message shown by its animation: each splash knows all four clips.</summary>
	static GameObject Splash(string name, float y)
	{
		GameObject go = Make(name, 0, y, -2);
		Look(go, name.ToLower());
		go.AddComponent<Animation>();
		var splash = go.AddComponent<SplashElement>();
		splash.MonsterMessage = Clip("MonsterMessage", 1);
		splash.PlayerMessage = Clip("PlayerMessage", 1);
		splash.DefeatMessage = Clip("DefeatMessage", 3);
		splash.VictoryMessage = Clip("VictoryMessage", 3);
		return go;
	}
}
