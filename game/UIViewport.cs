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
        this.mCam = base.camera;
        if (this.sourceCamera == null)
        {
            this.sourceCamera = Camera.main;
        }
    }

    private void LateUpdate()
    {
        if (this.topLeft != null && this.bottomRight != null)
        {
            Vector3 vector = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
            Vector3 vector2 = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
            // Screen y grows upward, so bottomRight gives the bottom edge. For example, corners at
            // (100,500) and (300,300) on an 800x600 screen give x 0.125, y 0.5, w 0.25, h 0.33.
            Rect rect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
            // fullSize is the orthographic size when the region fills the screen height.
            float num = this.fullSize * rect.height;
            if (rect != this.mCam.rect)
            {
                this.mCam.rect = rect;
            }
            if (this.mCam.orthographicSize != num)
            {
                this.mCam.orthographicSize = num;
            }
        }
    }
}
