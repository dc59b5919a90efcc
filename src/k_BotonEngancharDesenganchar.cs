/*
 * Toggles the truck's trailer hitch from a GUITexture button: a touch beginning on it counts on
 * Android and iOS, and a left click counts on other platforms. A press while
 * engancheAcopladoScript.enganchado is true detaches the trailer and pulls the camera close.
 * Otherwise it attaches and moves the camera far, but only if permitirEnganchar allows it.
 * truckScript.AttachedTrailer is set alongside, so the truck's win check sees the hitch state.
 */
using UnityEngine;

public class k_BotonEngancharDesenganchar : MonoBehaviour 
{
	private float newCameraPosition;
	private float newCameraPivotPosition;
	public SmoothFollow smoothFollow;
	public k_CamionManejo truckScript;
	public k_EngancheCamion engancheAcopladoScript;
	
	public void Update () 
	{
		
		if (Application.platform == RuntimePlatform.Android ||                   //Andr
		    Application.platform == RuntimePlatform.IPhonePlayer) {              //ios
			// Each touch that begins on the button toggles once, so two touches beginning in one
			// frame toggle twice.
			foreach(Touch t in Input.touches){
				if (guiTexture.HitTest(t.position))
					if (t.phase == TouchPhase.Began)
					{
						if (engancheAcopladoScript.enganchado)
						{
							truckScript.AttachedTrailer = false;
							engancheAcopladoScript.Desenganchar ();
							NearCamera();
						}
						else if(engancheAcopladoScript.permitirEnganchar)
						{
							truckScript.AttachedTrailer = true;
							engancheAcopladoScript.Enganchar ();
							FarCamera();
						}
					}
			}
		}
		
		
		else { //dierplatformlar
			if (Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(Input.mousePosition)) {
				if (engancheAcopladoScript.enganchado)
				{
					truckScript.AttachedTrailer = false;
					engancheAcopladoScript.Desenganchar ();
					NearCamera();
				}
				else if(engancheAcopladoScript.permitirEnganchar)
				{
					truckScript.AttachedTrailer = true;
					engancheAcopladoScript.Enganchar ();
					FarCamera();
				}
			}
		}
	}

	public void Start()
	{
		// The camera starts in its close setting whatever the hitch's initial state is.
		NearCamera();
	}

	public void FarCamera()
	{
		smoothFollow.closeCamera = false;
	}
	
	public void NearCamera()
	{
		smoothFollow.closeCamera = true;
	}
	
	
}
