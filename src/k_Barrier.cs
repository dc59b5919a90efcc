/*
 * Alternates barrierTube between its BarrierUp and BarrierDown animations while the level runs;
 * each phase lasts timeUp or timeDown seconds, and once k_LevelManager.gameEnded is set no phase
 * starts and the animation is stopped every frame.
 */
using UnityEngine;
using System.Collections;

public class k_Barrier : MonoBehaviour 
{
	public GameObject barrierTube; 
	public int timeUp = 5;
	public int timeDown = 5;
	
	private bool waiting = false;
	private string barrierState = "down";
	private bool gameEnded = false;

	public IEnumerator BarrierUp()
	{
		barrierTube.animation.Play ("BarrierUp");
		// StartCoroutine runs this up to the yield, so the second check in the same Update already
		// sees waiting true and starts nothing else.
		waiting = true;
		barrierState = "up";
		yield return new WaitForSeconds (timeUp);
		waiting = false;
	}
	
	public void Update()
	{
			
		if (barrierState == "down"  && waiting == false && k_LevelManager.gameEnded == false)
			StartCoroutine(BarrierUp());		
			
			
		if (barrierState == "up" && waiting == false && k_LevelManager.gameEnded == false)
			StartCoroutine(BarrierDown());
			
		if (k_LevelManager.gameEnded)
			barrierTube.animation.Stop(); 
		
	}


	public IEnumerator BarrierDown()
	{
		barrierTube.animation.Play ("BarrierDown");
		waiting = true;
		barrierState = "down";
		yield return new WaitForSeconds (timeDown);
		waiting = false;
	}
}
