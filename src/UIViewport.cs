using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it possible to show only some portion of it.
/// For example you can make a small map in a corner of the screen, or make split-screen,
/// all by simply using a few of cameras with each one having this script attached to it.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    /// <summary>
    /// Camera used to project the corner transforms to the screen. Defaults to the main camera.
    /// </summary>

    public Camera sourceCamera;

    /// <summary>
    /// If specified, the top-left corner will be located at this transform's position.
    /// </summary>

    public Transform topLeft;

    /// <summary>
    /// If specified, the bottom-right corner will be located at this transform's position.
    /// </summary>

    public Transform bottomRight;

    /// <summary>
    /// If the size is defined by transforms, then the size will be a fraction of the source camera's properties.
    /// </summary>

    public float fullSize = 1f;

    Camera mCam;

    
    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    /// <summary>
    /// Update the camera's rectangle.
    /// </summary>

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            // Only the top-left marker's active state decides visibility. Hiding it turns this
            // camera off.
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 topLeftOnScreen = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 bottomRightOnScreen = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Screen y grows upward, so x comes from the top-left and y from the bottom-right.
                // Each is divided by the screen size to give a 0–1 viewport rect. Example: on a
                // 1000x500 screen, top-left at (100,400) and bottom-right at (600,100) give rect
                // (0.1, 0.2, 0.5, 0.6).
                Rect rect = new Rect(topLeftOnScreen.x / Screen.width, bottomRightOnScreen.y / Screen.height,
                    (bottomRightOnScreen.x - topLeftOnScreen.x) / Screen.width, (topLeftOnScreen.y - bottomRightOnScreen.y) / Screen.height);

                // The orthographic size scales with the fraction of screen height used. With
                // fullSize 1 and height 0.6, the size is 0.6.
                float size = fullSize * rect.height;

                // Assign only on change, since this runs every frame.
                if (rect != mCam.rect)
                    mCam.rect = rect;

                if (mCam.orthographicSize != size)
                    mCam.orthographicSize = size;

                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
