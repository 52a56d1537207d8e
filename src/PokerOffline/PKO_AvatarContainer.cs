using UnityEngine;

namespace PokerOffline
{
	/// <summary>
	/// One seat's name and money labels.
	/// </summary>
	public class PKO_AvatarContainer : MonoBehaviour
	{
		public UILabel nameLabel;
		public UILabel moneyLabel;

		public void SetInfo(string name, int money)
		{
			nameLabel.text = name;
			moneyLabel.text = money.ToString();
		}
	}
}
