using UnityEngine;


/// <summary>
/// Tracks whether the mouse is locked and keeps cursor visibility and lock state matched to it.
/// </summary>
public static class MouseLock
{
	private static bool mouseLocked;

	public static bool MouseLocked
	{
		get { return mouseLocked; }
		set
		{
			mouseLocked = value;

			Cursor.visible = !value;
			if (Cursor.visible)
				Cursor.lockState = CursorLockMode.None;
			else
				Cursor.lockState = CursorLockMode.Locked;
		}
	}
}
