/*
 * Base for BaCay animations that reads the scene and its controllers from baseResponse.
 * baseResponse must be a BCBaseResponse, or each property throws InvalidCastException.
 */
using UnityEngine;
using Casino;
using Sfs2X.Entities;

namespace BaCay {
	public abstract class BCBaseAnimation : CasinoBaseAnimation {

		public BCGameScene				bcGameScene					{ get { return ((BCBaseResponse)baseResponse).bcGameScene; } }
		public	BCParticleController	bcParticleController		{ get { return ((BCBaseResponse)baseResponse).bcParticleController; } }
		public	BCCardController		bcCardController			{ get { return ((BCBaseResponse)baseResponse).bcCardController; } }
		public	BCAvatarController		bcAvatarController			{ get { return ((BCBaseResponse)baseResponse).bcAvatarController; } }
		public	BCChipController			bcChipController			{ get { return ((BCBaseResponse)baseResponse).bcChipController; } }
	}
}
