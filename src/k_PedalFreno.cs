/*
 * Sets brake each Update to 1 while a finger holds this pedal, and to 0 otherwise.
 */
using UnityEngine;

public class k_PedalFreno : MonoBehaviour 
{
	public float brake;

	public void Update()
	{
		brake = k_PedalAcelerador.Pisado(guiTexture);
	}
}
