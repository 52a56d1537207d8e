/*
 * Runs the Lieng table scene. It routes server extension commands to response handlers and finds
 * the Lieng controllers on the same GameObject on first use. The local player's button presses
 * become raise, check, call, all-in and fold requests. After each request the action buttons are
 * disabled with EnableFunctionButton(false), so they only work again after
 * EnableFunctionButton(true) is called. Repaint and end-of-game cleanup rebuild or clear avatars,
 * cards, chips and the pot.
 */
using System;
using Casino.Utilities;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;
using Casino;

namespace Lieng
{
	public sealed class LiengGameScene: CasinoGameScene
	{
		public UIButton checkButton;
		public UIButton foldButton;
		public UIButton raiseUIButton;
		public UILabel allinLabel;
		public UICasinoSlider raiseUISlider;
		public bool lockPlayFlag;
		public bool playedCardFlag;
		/// <summary>
		/// Set to true when a call request is sent from the check button.
		/// </summary>
		public bool isCalled;
		/// <summary>
		/// Set to true when the raise button sends an all-in.
		/// </summary>
		public bool isAllClicked;
		
		public int roomMaxRaise;
		/// <summary>
		/// This is the amount sent as a raise when the check button's label is not Check.
		/// </summary>
		public int callMoney;
		public bool isPlay = false;

		private CasinoAvatarController _avatarController;
		private CasinoParticleController _particlesController;
		private CasinoCardController _cardControler;
		private CasinoChipController _chipController;
		/// <summary>
		/// Holds the room bet read during RepaintScene and shown in the table info.
		/// </summary>
		private int _betChip;

		public override CasinoAvatarController AvatarController 
		{
			get 
			{
				if(_avatarController == null)
				{
					// Each controller is cached after the first GetComponent. If the component is
					// missing from this GameObject, the lookup returns null and runs again on each
					// access.
					_avatarController = GetComponent<LiengAvatarController>();
				}
				return _avatarController;
			}
		}

		public override CasinoParticleController ParticleController
		{
			get 
			{
				if(_particlesController == null)
				{
					_particlesController = GetComponent<LiengParticleController>();
				}
				return _particlesController;
			}
		}

		
		public override  CasinoCardController CardController
		{
			get
			{
				if(_cardControler == null)
				{
					_cardControler = GetComponent<LiengCardController>();
				}
				return _cardControler;
			}
		}

		public override  CasinoChipController ChipController
		{
			get
			{
				if(_chipController == null)
				{
					_chipController = GetComponent<LiengChipController>();
				}
				return _chipController;
			}
		}

		public override int TotalSeat
		{
			get { return LiengConstant.TOTAL_POSITION; }
		}

		protected override void OnResume()
		{
			AvatarController.ClearAllTooltip();
			AvatarController.RepaintAvatar();
			AvatarController.ClearAllImageRank();
		}

		protected override void OnDealCard(BaseEvent evt)
		{
			LiengDealCardResponse.RunMessage(evt, this);
		}

		protected void OnFoldCard(BaseEvent evt)
		{
			LiengFoldResponse.RunMessage(evt, this);
		}

        protected override void OnEndGame(BaseEvent evt)
		{
			LiengEndGameResponse.RunMessage(evt, this);
		}

		private void OnRaiseTime(BaseEvent evt)
		{
			LiengRaiseTimeResponse.RunMessage(evt, this);
		}

		private void OnCheck(BaseEvent evt)
		{
			LiengCheckResponse.RunMessage(evt, this);
		}

		protected override void OnStartGame(BaseEvent evt)
		{
			LiengStartGameResponse.RunMessage(evt, this);
		}

		public override void OnExtensionResponse(BaseEvent evt)
		{
			// The payload must be an SFSObject, or the cast throws before any dispatch.
			SFSObject response = (SFSObject)evt.Params["params"];
			string cmd = (string)evt.Params["cmd"];
			Debug.Log("cmd: "+cmd + " OnExtensionResponse"+response.GetDump());
			// Four Lieng commands are handled here; any other command goes to the base scene.
			switch (cmd)
			{
				case "s-raise-time":
					OnRaiseTime(evt);
					break;
				case "s-check":
					OnCheck(evt);
					break;
				case "s-raise":
					OnRaiseResponse(evt);
					break;
				case "s-fold":
					OnFoldCard(evt);
					break;
				default:
					base.OnExtensionResponse(evt);
					break;
			}
		}

        private void OnRaiseResponse(BaseEvent evt)
		{
			LiengRaiseResponse.RunMessage(evt, this);
		}

		/// <summary>
		/// Rotate-player and user-action events are ignored in this scene.
		/// </summary>
		protected override void OnRotatePlayer(BaseEvent evt) { }

		protected override void OnUserAction(BaseEvent evt) { }

		
		public override void InitScene()
		{
			base.InitScene();
			// The raise slider becomes the current slider, so UICasinoSlider.CurrentValue reads
			// from it when a raise is sent.
			UICasinoSlider.current = raiseUISlider;
			AnimationDictionary.Clear();
			LiengUserUtils.SetCard(string.Empty);
			((LiengCardController)CardController).Init36Card();

			// The action buttons start disabled.
			EnableFunctionButton(false);
		}

		public void OnQuickRaiseButton(int value)
		{
			Debug.Log("Send bet:" + value);
			LiengRaiseRequest.SendMessage(value);
			// After a quick raise the slider is reset and hidden, so the next raise starts from 0.
			raiseUISlider.value = 0f;
			raiseUISlider.gameObject.SetActive(false);
			EnableFunctionButton(false);
		}

		

		
		public override bool IsPlaying()
		{
			return isPlay;
		}

		public override string TableInfo
		{
			get
			{
				int betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
				return Language.GetGameName(Context.currentGameId) + "\n" + Language.BET + ": " + betChip + " "  + Language.CHIP;
			}
		}
		
		
		
		public override void RepaintScene(string debug)
		{
			base.RepaintScene(debug);

			AvatarController.RepaintAvatar();
			ChipController.RemoveAllChip();
			HideChipSpawn();
			((LiengChipController)ChipController).RepaintPot();

			// Without a joined room the table info is left unchanged.
			if (SmartFoxConnection.Connection.LastJoinedRoom != null)
			{
				_betChip = Context.GetBetRoomChipByGroup(Context.currentGroupIndex);
				string tableInfo = Language.BET + ": " + _betChip + " " + Language.CHIP;
				SetTableInfo(tableInfo);
			}
		}


		public void OnClickRaiseButton()
		{
			// The button's label picks the mode, compared without regard to case. A label matching
			// RAISE means a normal raise; any other text means all-in.
			if (raiseUIButton.transform.FindChild("Label").GetComponent<UILabel>().text.ToLower() == LiengLanguage.RAISE.ToLower())
			{
				// The first press only opens the slider. A second press sends its value: for
				// example 500 sends a raise of 500, while 0 sends a check.
				if (!raiseUISlider.isActiveAndEnabled)
				{
					raiseUISlider.gameObject.SetActive(true);
					raiseUISlider.transform.GetComponentInParent<BoxCollider>().enabled = true;
				}
				else
				{
					Debug.Log("Send bet:" + UICasinoSlider.CurrentValue);
					if(UICasinoSlider.CurrentValue != 0)
					{
						LiengRaiseRequest.SendMessage(UICasinoSlider.CurrentValue);
					}
					else
					{
						LiengCheckRequest.SendMessage();
					}
					raiseUISlider.value = 0f;
					raiseUISlider.gameObject.SetActive(false);
					raiseUISlider.transform.GetComponentInParent<BoxCollider>().enabled = false;
					EnableFunctionButton(false);
				}
			}
			else
			{
				isAllClicked = true;
				// All-in sends the player's whole chip count as the raise amount.
				LiengRaiseRequest.SendMessage(JokerUserUtils.GetChip(SmartFoxConnection.Connection.MySelf));
				EnableFunctionButton(false);
			}
		}

		public void OnClickFoldButton()
		{
			LiengFoldRequest.SendMessage();
			EnableFunctionButton(false);
		}

		public void OnClickCheckButton()
		{
			// The label decides the request: Check sends a check, and any other text sends a call
			// of callMoney as a raise.
			if (checkButton.transform.FindChild("Label").GetComponent<UILabel>().text.ToLower() == LiengLanguage.CHECK.ToLower())
			{
				LiengCheckRequest.SendMessage();
			}
			else /* "Call" */
			{
				isCalled = true;
				LiengRaiseRequest.SendMessage(callMoney);
			}
			EnableFunctionButton(false);
		}

		public void OnClickFlipCardButton()
		{
			((LiengCardController)CardController).FlipCards(0);
		}

		public override void ClearAfterGameEnding()
		{
			base.ClearAfterGameEnding();
			((LiengCardController)CardController).DestroyAllCard();
			((LiengCardController)CardController).ResetDeckCards();
			// Seat cards are destroyed before the deck is reset, and the local seat's container
			// stops using child box colliders.
			CardController.GetCardContainer(0).hasChildBoxCollider = false;
			((LiengChipController)ChipController).ResetPot();
			LiengUserUtils.SetCard(string.Empty);
			HideChipSpawn();
		}

		public void HideChipSpawn()
		{
			ChipController.chipSpawn.ReturnPooledObject();
		}

		public void EnableFunctionButton(bool isEnabled)
		{
			if (isEnabled)
			{
				// Enabling resets the raise label to RAISE, so the next press takes the normal
				// raise path rather than all-in.
				raiseUIButton.transform.FindChild("Label").GetComponent<UILabel>().text = LiengLanguage.RAISE;//"Cược";

				checkButton.GetComponent<UISprite>().alpha = 1f; //Check button
				checkButton.GetComponent<BoxCollider>().enabled = true;
				checkButton.GetComponent<UIButton>().enabled = true;

				raiseUIButton.GetComponent<UISprite>().alpha = 1f; //Raise button
				raiseUIButton.GetComponent<BoxCollider>().enabled = true;
				raiseUIButton.GetComponent<UIButton>().enabled = true;

				foldButton.GetComponent<UISprite>().alpha = 1f; //fold button
				foldButton.GetComponent<BoxCollider>().enabled = true;
				foldButton.GetComponent<UIButton>().enabled = true;
			}

			if (!isEnabled)
			{
				// Disabling also hides the slider and turns off its collider. The buttons are
				// dimmed to 0.2 alpha and their colliders turned off, so they take no clicks.
				raiseUISlider.gameObject.SetActive(false);
				raiseUISlider.transform.GetComponentInParent<BoxCollider>().enabled = false;
				
				checkButton.GetComponent<UIButton>().enabled = false; //Check Button
				checkButton.GetComponent<UISprite>().alpha = 0.2f;
				checkButton.GetComponent<BoxCollider>().enabled = false;

				raiseUIButton.GetComponent<UIButton>().enabled = false; // Raise Button
				raiseUIButton.GetComponent<UISprite>().alpha = 0.2f;
				raiseUIButton.GetComponent<BoxCollider>().enabled = false;
				
				foldButton.GetComponent<UIButton>().enabled = false; // Fold Button
				foldButton.GetComponent<UISprite>().alpha = 0.2f;
				foldButton.GetComponent<BoxCollider>().enabled = false;
			}
		}

		public void SendLogRequest(string log)
		{
			// Logs are sent only when Config.logToServer is on, with a separator put in front of
			// each one.
			if (Config.logToServer)
			{
				log = "==========================" + log;
				
				SFSObject logObject = new SFSObject();
				logObject.PutUtfString("log", log);
				LogToServerRequest.SendMessage(logObject);
			}
		}
	}
}
