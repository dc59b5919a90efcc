/*
 * Cycles the view each time a touch begins on guitexture_camera. The first press shows
 * camerayukari, the second shows cameramain with SmoothFollow at height 11.5 and distance 7.8, and
 * the third shows cameramain at height 5.5 and distance 12, after which degertik returns to 0.
 */
using UnityEngine;

public class k_CameraControlyeni : MonoBehaviour 
{
	public int tik;
	public Transform cameramain;
	public Transform camerayukari;
	public GUITexture guitexture_camera;
	
	public int degertik;
	
	public void Update()
		{
			if (Input.touchCount > 0)
			{
        		for (var i = 0; i < Input.touchCount; ++i) 
				{
            		var touch = Input.touches[i];     
            		 // Two touches beginning on the button in one frame advance the cycle two
            		 // steps.
            		 if (touch.phase == TouchPhase.Began && guitexture_camera.HitTest(touch.position))
					{
						degertik ++;
						if (degertik == 1)
						{
							cameramain.active = false;
							camerayukari.active = true;
						}
			
						else if (degertik == 2)
						{
							camerayukari.active = false;
							cameramain.active = true;
							Debug.Log ("evet");
							SmoothFollow smoothFollow = cameramain.GetComponent<SmoothFollow>();
							smoothFollow.height = 11.5f;
							smoothFollow.distance = 7.8f;

						}
			
						else if (degertik == 3)
						{
							cameramain.active = true;
							camerayukari.active = false;
							SmoothFollow smoothFollow = cameramain.GetComponent<SmoothFollow>();
							smoothFollow.height = 5.5f;
							smoothFollow.distance = 12;
							degertik = 0;
						}

					}
                }
            }

		}
	
	
	public void OnGUI()
	{
	}


	
}
