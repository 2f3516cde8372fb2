using UnityEngine;

/// <summary>
/// This script lets you parent cameras together and offset the rect of the child camera based on where the target game object is.
/// This script should be attached to the camera that you want to be offset, and not the one that you want to use as the source.
/// Works well for displaying mini-maps and vehicle rear-view cameras.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Screen-space corners come from this camera; Start falls back to Camera.main when it is left
	/// empty.
	/// </summary>
	public Camera sourceCamera;         // Active camera
	public Transform topLeft;           // Where the top-left of the viewport should be
	public Transform bottomRight;       // Where the bottom-right of the viewport should be
	public float fullSize = 1f;			// Fullscreen size of the camera

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect in 0..1 screen fractions, origin bottom-left. On a 1000x500 screen
			// with tl at (100,400) and br at (300,100), the rect is (0.1, 0.2, 0.2, 0.6).
			Rect rect = new Rect(
				tl.x / Screen.width,
				 br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Orthographic size scales with the rect height, so content keeps its on-screen scale;
			// fullSize 1 with height 0.6 gives 0.6.
			float size = fullSize * rect.height;

			// Assign only on change so an unchanged rect is not written every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
