using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SouthernPoker{
/// <summary>
/// Card view for offline play: front and back sprites, selection state and a raised position when
/// picked.
/// </summary>
public class OfflineCard : OfflineBaseCard {
		[SerializeField] private UISprite front;
		[SerializeField] private UISprite back;
		
		private float currentYpos;
		
		private Transform parentPot;

		private bool selected = false;
		

		/// <summary>
		/// The constructor takes rank then suit, but init takes suit then rank.
		/// </summary>
		public OfflineCard (int rank, int suit)
	{
		this.init (suit, rank);
	}
	
	public void init (Transform parentPot, int suit, int rank)
	{
		this.init (suit, rank);
		// Sprite names join the rank and suit symbols, e.g. "Ts" for the ten of spades.
		this.front.spriteName = RANK_SYMBOLS [rank] + SUIT_SYMBOLS [suit];
		
		this.parentPot = parentPot;
		this.reset ();
	}
	
	public void setSelected(bool isSelected){
		this.selected = isSelected;
	}
	
	public bool getSelected(){
		return this.selected;
	}
	
	public void colorTint(Color color){
		this.front.color = color;
		this.back.color = color;
	}
	
	/// <summary>
	/// Puts the card face down, unselected, white, unclickable, unrotated and back at the pot origin.
	/// </summary>
	public void reset()
	{
		this.selected = false;
		this.colorTint (Color.white);
		
		this.gameObject.SetActive (true);
		this.showCard(false);
		
		this.enableButon(false);
		
		this.transform.parent = parentPot;
		
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		
		this.front.pivot = UIWidget.Pivot.Bottom;
		this.back.pivot = UIWidget.Pivot.Bottom;
		
		this.front.transform.eulerAngles = new Vector3(0, 0, 0);
		this.back.transform.eulerAngles = new Vector3(0, 0, 0);
	}
	
	
	public void goToPot(AudioClip goToPotClip)
	{
		NGUITools.PlaySound(goToPotClip);
		this.enableButon(false);
		
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		
		this.front.pivot = UIWidget.Pivot.Bottom;
		this.back.pivot = UIWidget.Pivot.Bottom;
		
		this.front.transform.eulerAngles = new Vector3(0, 0, 0);
		this.back.transform.eulerAngles = new Vector3(0, 0, 0);
		
		this.transform.parent = this.parentPot;
	}
	
	private IEnumerator gotoPotS()
	{
		yield return new WaitForSeconds(0.1f);
		this.transform.parent = this.parentPot;
	}
	
	/// <summary>
	/// Each press flips the selection and keeps the table's list of cards to play in step with it.
	/// </summary>
	private void OnPress(bool isPressed)
	{
		if(isPressed && !selected)
		{
			pushOn();
			OfflineTable.getInstance().addCardToPlay(this);
		}
		else if(isPressed && selected)
		{
			pushOff();
			OfflineTable.getInstance().removeCardToPlay(this);
		}
	}
	
	/// <summary>
	/// Raises the card and stores the new height so pushOff can lower it by the same distance.
	/// </summary>
	public void pushOn(){
		Vector3 newPos = new Vector3(this.transform.localPosition.x, 
			this.transform.localPosition.y + MainMenu.cardPushDistance(), this.transform.localPosition.z);
		
		currentYpos = newPos.y;
		TweenPosition.Begin(this.gameObject, 0.1f, newPos);
		setSelected(true);
	}
	
	public void pushOff(){
		Vector3 newPos = new Vector3(this.transform.localPosition.x, 
			currentYpos - MainMenu.cardPushDistance(), this.transform.localPosition.z);
			
		TweenPosition.Begin(this.gameObject, 0.1f, newPos);
		setSelected(false);
	}
	
	public void setDepth(int depth){
		this.front.depth = depth;
		this.back.depth = depth;
	}
	
	public void setZ(float angle){
		this.front.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
		this.back.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
	}
	
	/// <summary>
	/// Rotates the sprites around their bottom pivot to fan the hand, e.g. index 2, angle 5 and
	/// offset −10 give 0 degrees.
	/// </summary>
	public void calcCurve(float index, float angle, float offset)
	{
		this.front.pivot = UIWidget.Pivot.Bottom;
		this.back.pivot = UIWidget.Pivot.Bottom;
		
		this.front.transform.eulerAngles = new Vector3(0, 0, (angle * index + offset));
		this.back.transform.eulerAngles = new Vector3(0, 0, (angle * index + offset));
	}
	
	public void enableButon(bool enable){
		this.transform.GetComponent<BoxCollider2D>().enabled = enable;
	}
	
	/// <summary>
	/// In debug mode every card is shown face up.
	/// </summary>
	public void showCard(bool show)
	{			
		if(SPConstant.DEBUG){
			show = true;
		}
		
		this.front.gameObject.SetActive(show);
		this.back.gameObject.SetActive(!show);
		this.transform.localScale = Vector3.one;
	}
}
}
