/*
 * Each LateUpdate, fits this camera's viewport to the screen area between two world-space corner
 * markers, as seen by sourceCamera, and scales its orthographic size to match.
 */
using UnityEngine;

[RequireComponent(typeof(Camera)), ExecuteInEditMode, AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;

    public Transform topLeft;

    public Transform bottomRight;

    public float fullSize = 1f;

    private Camera mCam;

    private void Start()
    {
        mCam = camera;
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    private void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
            // Screen y grows upward, so bottomRight gives the rect's bottom edge. Example: on an
            // 800x600 screen, corners at (100,500) and (300,200) give the rect (0.125, 0.333,
            // 0.25, 0.5).
            Rect rect = new Rect(topLeftPos.x / Screen.width, bottomRightPos.y / Screen.height, (bottomRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - bottomRightPos.y) / Screen.height);
            // With fullSize 1 and a rect height of 0.5, the size is 0.5.
            float size = fullSize * rect.height;
            if (rect != mCam.rect)
            {
                mCam.rect = rect;
            }
            if (mCam.orthographicSize != size)
            {
                mCam.orthographicSize = size;
            }
        }
    }
}
