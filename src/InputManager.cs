using UnityEngine;

/// <summary>
/// The keys CarUserControlCustom drives with.
/// </summary>
public class InputManager : MonoBehaviour {

	public KeyCode forward = KeyCode.W;
	public KeyCode backward = KeyCode.S;
	public KeyCode left = KeyCode.A;
	public KeyCode right = KeyCode.D;
}
