using UnityEngine;

public class k_LevelManager : MonoBehaviour 
{
	// Static, so they outlive a scene load; the result buttons clear gameEnded.
	public static bool gameEnded;
	public static int nextLevel;

	public int level;
	public bool requireTrailerToWin;

	// What every result shows (the box, menu and retry); the stars and next button only on a win.
	public GameObject[] resultObjects;
	public GameObject stars;
	public GameObject nextButton;
	public TextMesh message;

	public void Start()
	{
		nextLevel = level + 1;
	}

	public void Win()
	{
		ShowResult();
		stars.SetActive(true);
		nextButton.SetActive(true);
	}

	public void GameOver(string text)
	{
		ShowResult();
		message.text = text;
		message.gameObject.SetActive(true);
	}

	private void ShowResult()
	{
		gameEnded = true;
		foreach (GameObject result in resultObjects)
			result.SetActive(true);
	}
}
