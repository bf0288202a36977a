using UnityEngine;

/// <summary>
/// Turns the player's view by aim deltas and lets a standing player hop.
/// </summary>
public class FPSController : MonoBehaviour {

    public float jumpSpeed = 4f;
    public float gravity = 9.8f;
    private float verticalSpeed;
    private float groundHeight;
    private bool isGrounded = true;

	// Update is called once per frame
	void Update () {
        if (!isGrounded)
        {
            Vector3 position = transform.position;
            verticalSpeed -= gravity * Time.deltaTime;
            position.y += verticalSpeed * Time.deltaTime;
            if (position.y <= groundHeight)
            {
                position.y = groundHeight;
                isGrounded = true;
            }
            transform.position = position;
        }
	}

    /// <summary>
    /// Yaw by delta.x about the world up axis, pitch by delta.y about the view's own side axis.
    /// </summary>
    public void Aim(Vector2 delta)
    {
        transform.rotation = Quaternion.Euler(0, delta.x, 0) * transform.rotation * Quaternion.Euler(-delta.y, 0, 0);
    }

    public void Jump(bool jump)
    {
        if (jump && isGrounded)
        {
            isGrounded = false;
            groundHeight = transform.position.y;
            verticalSpeed = jumpSpeed;
        }
    }
}
