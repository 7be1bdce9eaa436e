using UnityEngine;

/// <summary>
/// On the main camera: keeps the x distance the scene gives between camera and target (taken when
/// the first target is seen); y and z stay as the scene set them.
/// </summary>
public class CameraFallow : MonoBehaviour
{
	public static CameraFallow _CameraFallow = null;
	public Transform _TargetObject;
	private float mfOffsetX;
	private bool mbHasOffset;

	private void Awake()
	{
		_CameraFallow = this;
	}

	private void LateUpdate()
	{
		SetCamera();
	}

	/// <summary>
	/// Puts the camera on the target at once.
	/// </summary>
	public void SetCamera()
	{
		if (_TargetObject == null)
		{
			return;
		}
		if (!mbHasOffset)
		{
			mfOffsetX = transform.position.x - _TargetObject.position.x;
			mbHasOffset = true;
		}
		Vector3 position = transform.position;
		position.x = _TargetObject.position.x + mfOffsetX;
		transform.position = position;
	}
}
