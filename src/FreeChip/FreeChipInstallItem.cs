/*
 * Fills one offer row from a server record and handles its button. The labels show a zero-padded
 * rank, a shortened name and description, and the chip reward. The fields kept from the record
 * decide what a click does. Both the button text and OpenLink check whether the app named in the
 * record's "data" field is installed.
 */
using UnityEngine;

namespace FreeChip
{
	public class FreeChipInstallItem : MonoBehaviour
	{
		public GameObject orderNumberLabel;
		public GameObject chipLabel;
		public GameObject nameLabel;		
		public GameObject descriptionLabel;
		public GameObject iconTexture;
		public GameObject dola;
		public GameObject labelButton;
		
		private string _link;
		public int id;
		private int _status;
		private int _orderNumber;
		private string _package;
		private int _type;

		public void AddInfo(int orderNumber, Sfs2X.Entities.Data.SFSObject row)
		{
			_orderNumber = orderNumber;
			string number = orderNumber.ToString();
			// Single-digit ranks get a leading zero: 7 becomes "07", while 10 stays "10".
			if(number.Length == 1){
				number = "0"+number;
			}

			orderNumberLabel.GetComponent<UILabel>().text = number;

			Joker2XUtils.LoadImage(iconTexture, row.GetUtfString("icon"), false);

			string displayName = row.GetUtfString("displayname");
			// Names longer than 26 characters are cut to 26 characters plus "...", so the label
			// shows at most 29 characters.
			if(displayName.Length > 26)
			{
				displayName = displayName.Substring(0, 26) + "...";
			}
			nameLabel.GetComponent<UILabel>().text = displayName;

			string description = row.GetUtfString("description");
			// Descriptions are cut the same way at 80 characters, so at most 83 are shown.
			if(description.Length > 80)
			{
				description = description.Substring(0, 80) + "...";
			}
			descriptionLabel.GetComponent<UILabel>().text = description;
			int chip = row.GetInt("chip");
			chipLabel.GetComponent<UILabel>().text = Joker2XUtils.FormatChip(chip);
			
			_link = row.GetUtfString("link");
			id = row.GetInt("id");
			_status = row.GetInt("u-status");
			_package = row.GetUtfString("data");
			_type = row.GetInt("type");

			bool isInstalled = Joker2XUtils.IsInstalledApp(_package);			
			if(isInstalled)
			{
				labelButton.GetComponent<UILabel>().text = Language.FC_RECEIVE_BONUS;
			}
			else
			{
				labelButton.GetComponent<UILabel>().text = Language.FC_INSTALL;
			}
		}

		public void OpenLink()
		{
			bool isInstalled = Joker2XUtils.IsInstalledApp(_package);
			// If the app is not installed and the status is below 2, the install is reported and
			// the link opened. If the app is installed with status below 2, the bonus is claimed.
			// At status 2 or above, the link is only opened.
			if(!isInstalled && _status < 2)
			{
				InstallRequest.SendMessage(id,_type);
				Application.OpenURL(_link);
			}
			else if(isInstalled && _status < 2)
			{
				ReceiveBonusRequest.SendMessage(id, _type);
			}
			else
			{
				Application.OpenURL(_link);
			}
		}
	}
}
