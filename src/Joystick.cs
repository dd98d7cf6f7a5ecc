using UnityEngine;

/// <summary>
/// Touch joystick on the "Single Joystick" object (shown through its GUITexture). EnableL puts the
/// stick's centre at a screen point; the finger that touches it there moves the stick, and
/// position is that finger's offset from the centre, at most 1 long.
/// </summary>
public class Joystick : MonoBehaviour
{
	// Screen pixels from the centre that count as a full stick deflection.
	const float radius = 64;

	public Vector2 position;
	Vector2 centre;
	int finger = -1;

	public void EnableL(Vector3 screenPoint)
	{
		centre = screenPoint;
		finger = -1;
		position = Vector2.zero;
		guiTexture.enabled = true;
		guiTexture.pixelInset = new Rect(centre.x - radius, centre.y - radius, radius * 2, radius * 2);
	}

	public void Disable()
	{
		guiTexture.enabled = false;
		finger = -1;
		position = Vector2.zero;
	}

	// After the callers' Update, so the finger whose touch EnableL was given is still at the centre.
	void LateUpdate()
	{
		bool held = false;
		foreach (Touch touch in Input.touches)
		{
			if (finger == -1 && guiTexture.enabled && touch.phase != TouchPhase.Ended && (touch.position - centre).magnitude <= radius)
				finger = touch.fingerId;
			if (touch.fingerId != finger)
				continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				break;
			held = true;
			Vector2 offset = (touch.position - centre) / radius;
			position = offset.magnitude > 1 ? offset.normalized : offset;
		}
		if (!held)
		{
			finger = -1;
			position = Vector2.zero;
		}
	}
}
