using UnityEngine;

/// <summary>
/// Keeps the main camera behind the player at Variables.cameraDistance, looking at it.
/// </summary>
public class CameraPositionController : MonoBehaviour
{
	void LateUpdate()
	{
		ResetCamera();
	}

	public void ResetCamera()
	{
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Transform cameraTransform = Camera.main.transform;
		cameraTransform.position = player.position - player.forward * Variables.cameraDistance;
		cameraTransform.LookAt(player);
	}
}
