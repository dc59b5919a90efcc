using UnityEngine;

public class t_kontrolmobile : MonoBehaviour 
{
	// Wheel rotation in degrees, counter-clockwise positive; the truck steers by -angle/12.
	public float angle;
	public float maxAngle = 360;

	private int parmak = -1;
	private float parmakAcisi;

	/// <summary>
	/// The finger that began on the wheel turns it by its own rotation around the wheel's centre;
	/// when it lifts the wheel goes back to 0. Other fingers are left to the other buttons.
	/// </summary>
	public void Update()
	{
		foreach (Touch t in Input.touches)
		{
			if (parmak == -1 && t.phase == TouchPhase.Began && guiTexture.HitTest(t.position))
			{
				parmak = t.fingerId;
				parmakAcisi = Aci(t.position);
			}
			else if (t.fingerId == parmak)
			{
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					parmak = -1;
					angle = 0;
				}
				else
				{
					float aci = Aci(t.position);
					angle = Mathf.Clamp(angle + Mathf.DeltaAngle(parmakAcisi, aci), -maxAngle, maxAngle);
					parmakAcisi = aci;
				}
			}
		}
	}

	private float Aci(Vector2 point)
	{
		Rect r = guiTexture.pixelInset;
		return Mathf.Atan2(point.y - (r.y + r.height / 2), point.x - (r.x + r.width / 2)) * Mathf.Rad2Deg;
	}
}
