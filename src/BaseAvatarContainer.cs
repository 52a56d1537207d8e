using Sfs2X.Core;
using Sfs2X.Entities;
using UnityEngine;

/// <summary>
/// A seat: the user sitting there (null when empty), drawn on the avatar button with name and
/// chips; a click on the avatar runs the callback the controller gave.
/// </summary>
public abstract class BaseAvatarContainer : MonoBehaviour
{
    protected User _user;

    public GameObject avatarButton;
    public UILabel nameLabel;
    public UILabel chipLabel;

    Context.OnDeletegateObject _onAvatarClick;
    object _avatarParam;

    public void UpdateUserInfo()
    {
        if (_user != null)
        {
            UpdateUserInfo(_user);
        }
    }

    public virtual void UpdateUserInfo(User user)
    {
        _user = user;
        nameLabel.text = user.Name;
        chipLabel.text = Joker2XUtils.FormatChip(JokerUserUtils.GetChip(user));
    }

    public virtual void UpdateUserInfo(BaseEvent variables)
    {
        UpdateUserInfo();
    }

    public virtual void ShowAvatarButton(bool isShow)
    {
        avatarButton.SetActive(isShow);
    }

    public void SetButtonParams(User user, Context.OnDeletegateObject onClick, object param)
    {
        _onAvatarClick = onClick;
        _avatarParam = param;
        UpdateUserInfo(user);
    }

    public void OnClickAvatarButton()
    {
        if (_onAvatarClick != null)
        {
            _onAvatarClick(_avatarParam);
        }
    }

    public bool IsEmpty()
    {
        return _user == null;
    }
}
