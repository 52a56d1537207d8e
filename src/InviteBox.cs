using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// The players who can be invited, a row each; a row's click sends them an invitation.
/// </summary>
public class InviteBox : BaseBox
{
    public UIGrid userGrid;
    public GameObject userItemPrefab;

    public void ShowListInvite(List<User> users)
    {
        foreach (Transform row in userGrid.GetChildList())
        {
            NGUITools.Destroy(row.gameObject);
        }
        foreach (User user in users)
        {
            GameObject row = NGUITools.AddChild(userGrid.gameObject, userItemPrefab);
            row.GetComponentInChildren<UILabel>().text = user.Name;
            int userId = user.Id;
            EventDelegate.Set(row.GetComponent<UIButton>().onClick, () => Invite(userId));
        }
        userGrid.Reposition();
    }

    void Invite(int userId)
    {
        SFSObject parameters = new SFSObject();
        parameters.PutInt("sfsId", userId);
        SmartFoxConnection.Connection.Send(new ExtensionRequest(CommonCmdTags.INVITATION, parameters));
        CloseBox();
    }
}
