using UnityEngine;

public class k_PalancaCambios : MonoBehaviour 
{
	public bool palancaReversa;

	// Each touch that begins on the lever switches between forward and reverse.
	public void Update()
	{
		foreach (Touch t in Input.touches)
			if (t.phase == TouchPhase.Began && guiTexture.HitTest(t.position))
				palancaReversa = !palancaReversa;
	}
}
