/*
 * Represents one playing card in a layout: it holds a value and suit and flips between facing away
 * (yaw 0) and facing forward (yaw 180) by easing toward a target rotation each frame. It also
 * turns itself face up once the cards blocking it are gone. SetupCard caches the transform and
 * renderer that flipping, selecting and texturing rely on, so it must run before them. Hit spins a
 * free card away and deactivates it when the spin settles. A need-new-number flag is set, read and
 * cleared for other code to poll.
 */
using UnityEngine;

[System.Serializable]
public class Card : MonoBehaviour {

    public int theCardValue;
    public CardSuit theCardSuit;
    public CardColor theCardColor;
		/// <summary>
		/// Set to 1 while easing toward RotationTarget and 0 at rest.
		/// </summary>
		private int isRotating;
		private Quaternion RotationTarget;
		/// <summary>
		/// Cards lying over this one. A null slot counts as no blocker, and an inactive one counts
		/// as removed.
		/// </summary>
		public GameObject CardBlocking1;
		public GameObject CardBlocking2;
		
		//0 is facing away, 1 is facing forward
		public int FacingForward;
		private MeshRenderer myRenderer;
		/// <summary>
		/// Set to 1 after a successful Hit, so the card is hidden instead of re-faced when its spin
		/// settles.
		/// </summary>
		private int isDead;
		private int isSelected;
		private Transform cacheTransform;
		/// <summary>
		/// Any value other than 0 keeps Update from turning this card face up on its own.
		/// </summary>
		public int IsTheInPlayCard;
		private int needNewNumber;
		private int newNumber;
		public int topCard;
		
	public virtual void Start ()
	{
		needNewNumber = 0;
	}

	public virtual void flagNeedNumber ()
	{
		needNewNumber = 1;
	}
	
	public virtual int GetNeedNewNumber ()
	{
		return needNewNumber;
	}
	
	public virtual void TakeNewNumber ()
	{
		needNewNumber = 0;
	}
	
	public virtual int GetRotating ()
	{
		return isRotating;
	}
	
	public virtual void SelectCard ()
	{
		isSelected = 1;
		myRenderer.materials[1].color = Color.red;
	}
	
	public virtual void DeselectCard ()
	{
		isSelected = 0;
		if (myRenderer != null)
		{
			myRenderer.materials[1].color = Color.white;
		}
	}
	
	public virtual void Revive ()
	{
		isDead = 0;
		FacingForward = 0;
		DeselectCard();
		transform.rotation = Quaternion.Euler(0,0,0);
		gameObject.SetActiveRecursively(true);
	}
	
	public virtual int IsThisCardDead ()
	{
		return isDead;
	}
	
	public virtual int IsThisThePlayCard ()
	{
		return IsTheInPlayCard;
	}
	
	public virtual int IsThisCardSelected ()
	{
		return isSelected;
	}
	
	public virtual void Update ()
	{
		if (isRotating == 1)
		{
			// Lerping by deltaTime times 15 closes a share of the remaining angle each frame, so
			// the turn slows near its target. Within 5 degrees of the target yaw the turn is
			// treated as finished.
			cacheTransform.rotation = Quaternion.Lerp(cacheTransform.rotation, RotationTarget, Time.deltaTime * 15);
			
			if (Mathf.Abs(RotationTarget.eulerAngles.y - cacheTransform.rotation.eulerAngles.y) < 5)
			{
				isRotating =0 ;
				// A dead card is deactivated with its children once the spin settles, rather than
				// having its facing toggled.
				if (isDead == 1)
				{
					gameObject.SetActiveRecursively(false);
					return;
				}
				else
				{
					// Facing flips only after the turn completes, and the yaw is snapped to
					// exactly 180 or 0 so later comparisons start from exact values.
					if (FacingForward == 0)
					{
						FacingForward = 1;
						Quaternion rotation = cacheTransform.rotation;
						Vector3 angles = rotation.eulerAngles;
						angles.y = 180;
						rotation.eulerAngles = angles;
						cacheTransform.rotation = rotation;
					}
					else if (FacingForward == 1)
					{
						FacingForward = 0;
						Quaternion rotation = cacheTransform.rotation;
						Vector3 angles = rotation.eulerAngles;
						angles.y = 0;
						rotation.eulerAngles = angles;
						cacheTransform.rotation = rotation;
					}
				}
			}
		}
		
		// A face-down, resting card that is not the in-play card turns face up as soon as every
		// non-null blocker is inactive. It loads its face texture at the start of that turn.
		if (FacingForward == 0 && isRotating == 0 && IsTheInPlayCard == 0)
		{
			if (CardBlocking1 == null && CardBlocking2 == null)
			{
				RotationTarget = Quaternion.Euler(0, 180, 0);
				isRotating = 1;
				SetTexture();
				return;
			}
			
			if (CardBlocking1 != null && CardBlocking2 != null)
			{
				if (CardBlocking1.active == false && CardBlocking2.active == false)
				{
					RotationTarget = Quaternion.Euler(0, 180, 0);
					isRotating = 1;
					SetTexture();
				}
				return;
			}
	
			if (CardBlocking1 == null)
			{
				if (CardBlocking2.active == false)
				{
					RotationTarget = Quaternion.Euler(0, 180, 0);
					isRotating = 1;
					SetTexture();
				}
				return;
			}
			
			if (CardBlocking2 == null)
			{
				if (CardBlocking1.active == false)
				{
					RotationTarget = Quaternion.Euler(0, 180, 0);
					isRotating = 1;
					SetTexture();
				}
				return;
			}
		}
	}

	public virtual void Hit ()
	{
		if (CheckBlocked() == false)
		{
			isDead = 1;
			// A 720-degree target reads back as yaw 0. A hit card already at yaw 0 therefore
			// settles, and is hidden, on the next frame.
			RotationTarget = Quaternion.Euler(0, 720, 0);
			isRotating = 1;
			isSelected = 0;
		}
	}

	public virtual int WhichTopCard ()
	{
		return topCard;
	}

	
	public virtual int GetValue ()
	{
		return theCardValue;
	}
	
	public virtual CardSuit GetSuit ()
	{
		return theCardSuit;
	}
	
	public virtual void SetValue (int cardvalue)
	{
		theCardValue = cardvalue;
	}
	
	public virtual void SetSuit (int cardsuit)
	{
		theCardSuit = (CardSuit)cardsuit;
	}
	
	public virtual void SetupCard(int cardvalue, int cardsuit)
	{
		cacheTransform = transform;
		isDead = 0;
		isSelected = 0;
		theCardValue = cardvalue;
		theCardSuit = (CardSuit)cardsuit;
		isRotating = 0;
		RotationTarget = transform.rotation;
		
		myRenderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		// A card marked facing forward keeps its current rotation but gets a 180 target. A
		// face-down one is snapped to yaw 0.
		if (FacingForward == 0)
		{
			cacheTransform.rotation = Quaternion.Euler(0,0,0);
		}
		else
		{
			RotationTarget = Quaternion.Euler(0,180,0);
		}
		isSelected = 0;
	}

	//reset the rotation so quat is 0
	public virtual void SetFacingAway ()
	{
		FacingForward = 0;
		isRotating = 0;
		cacheTransform.rotation = Quaternion.Euler(0,0,0);
	}
	
	//reset the rotation so quat is 180, and it is facing forward
	public virtual void SetFacingForward ()
	{
		FacingForward = 1;
		isRotating = 0;
		cacheTransform.rotation = Quaternion.Euler(0,180,0);
	}
	
	//rotate to other direction
	public virtual void RotateCard ()
	{
		// Turning face up loads the face texture first, while turning away keeps the current
		// texture.
		if (FacingForward == 0)
		{
			RotationTarget = Quaternion.Euler(0, 180, 0);
			isRotating = 1;
			SetTexture();
		}
		else
		{
			RotationTarget = Quaternion.Euler(0, 0, 0);
			isRotating = 1;
		}
		isSelected = 0;
	}
	
	public virtual void SetTexture ()
	{
		if (myRenderer != null)
		{
			// The resource name is the value followed by a suit letter; for example, value 12 of
			// Hearts loads "12h". A suit outside the four leaves just the number.
			string texturePath = "" + theCardValue;
			
			if (theCardSuit == CardSuit.Hearts)
			{
				texturePath = texturePath + "h";
			}
			else if (theCardSuit == CardSuit.Diamonds)
			{
				texturePath = texturePath + "d";
			}
			else if (theCardSuit == CardSuit.Spades)
			{
				texturePath = texturePath + "s";
			}
			else if (theCardSuit == CardSuit.Clubs)
			{
				texturePath = texturePath + "c";
			}
			
			myRenderer.materials[1].mainTexture = (Texture)Resources.Load(texturePath);
		}
		isSelected = 0;
	}
	
	//returns true when card is blocked in some way
	public virtual bool CheckBlocked ()
	{
		// With no blockers the card is free. Otherwise it is blocked while either non-null blocker
		// is active, so one null and one inactive blocker leave it free.
		return (CardBlocking1 == null && CardBlocking2 == null ? false :
			     CardBlocking1 != null && CardBlocking1.active == true ? true :
			          CardBlocking2 != null && CardBlocking2.active == true ? true : false);
	}
	
	//triggered when the collider hits one of ours
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other != null)
		{
			if (other.name == "ThrowingAxe")
			{
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
	}
}
