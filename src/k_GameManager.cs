using UnityEngine;

public class k_GameManager : MonoBehaviour 
{
	// Set by the next button; the loading scene's manager loads it as it starts.
	public static string levelToLoad;

	public void Start()
	{
		Application.LoadLevel(levelToLoad);
	}
}
