using UnityEngine;

public class k_PedalAcelerador : MonoBehaviour 
{
	public float forward;

	public void Update()
	{
		forward = Pisado(guiTexture);
	}

	/// <summary>
	/// 1 while any finger is down on the pedal, else 0; other fingers may be down elsewhere.
	/// </summary>
	public static float Pisado(GUITexture pedal)
	{
		foreach (Touch t in Input.touches)
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled && pedal.HitTest(t.position))
				return 1;
		return 0;
	}
}
