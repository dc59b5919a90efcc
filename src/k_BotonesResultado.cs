/*
 * Sizes and places a GUITexture at Start from the screen size, with the layout chosen by
 * tipoBoton, and handles touches on the result-screen buttons. Every size is a fraction of
 * Screen.width or Screen.height, so the layout scales with resolution. Each SetInset helper copies
 * pixelInset, changes one field and writes the copy back, because Rect is a struct and editing the
 * property's value directly would change nothing. A touch that begins on a menu, repetir or
 * siguiente button shows reklamgoster, clears k_LevelManager.gameEnded, updates the carpmax
 * preference and loads a scene.
 */
using UnityEngine;

public class k_BotonesResultado : MonoBehaviour 
{
	public Boton tipoBoton;
	public Transform cameramain;
	public GameObject reklamgoster;
	
	public int originalWidth;
	public int originalHeight;
	public float screenRatio;
	public float xpos;
	public int scaledWidth;
	public int scaledHeight;
	public float imageRatio;
	
	public void Start () 
	{

		if (tipoBoton == Boton.kutu)
		{
			// On a 1920x1080 screen: width 1129.4, height 720, x = 960 - 548.6 = 411.4, y = 216.
			var widthk = Screen.width/1.7f;
			SetInsetWidth(widthk);
			
			var heightk = Screen.height/1.5f;
			SetInsetHeight(heightk);
			
			var xk = (Screen.width/2) - (Screen.width/3.5f);
			SetInsetX(xk);
			
			var yk = Screen.height/5f;
			SetInsetY(yk);
		}
		
		if (tipoBoton == Boton.yildiz)
		{
			var widthk = Screen.width/3.5f;
			SetInsetWidth(widthk);
			
			// Height is taken from Screen.width, not Screen.height, so the box keeps a fixed
			// 11:3.5 shape on any aspect ratio.
			var heightk = Screen.width/11f;
			SetInsetHeight(heightk);
			
			var xk = (Screen.width/2) - (Screen.width/7.5f);
			SetInsetX(xk);
			
			var yk = (Screen.height/2) + (Screen.height/25f);
			SetInsetY(yk);
		}

		//menu
		if (tipoBoton == Boton.menu)
		{
			var widthm = Screen.width/6.5f;
			SetInsetWidth(widthm);
			
			var heightm = Screen.width/6.5f;
			SetInsetHeight(heightm);
			
			// Screen.width/2 and Screen.width/4 are integer divisions, so odd widths lose the half
			// pixel; for example 1281/2 gives 640.
			var xm = (Screen.width/2) - (Screen.width/4);
			SetInsetX(xm);
			
			var ym = (Screen.height/2) - (Screen.height/4);
			SetInsetY(ym);
		}
		
		//yeninden dene
		if (tipoBoton == Boton.repetir)
		{
			var widthr = Screen.width/6.5f;
			SetInsetWidth(widthr);
			
			var heightr = Screen.width/6.5f;
			SetInsetHeight(heightr);
			
			var xr = (Screen.width/2) - (Screen.width/15);
			SetInsetX(xr);
			
			var yr = (Screen.height/2) - (Screen.height/4);
			SetInsetY(yr);
		}
		
		//sonraki
		if (tipoBoton == Boton.siguiente)
		{
			var widths = Screen.width/6.5f;
			SetInsetWidth(widths);
			
			var heights = Screen.width/6.5f;
			SetInsetHeight(heights);
			
			// At width 1920 the three result buttons start at x 480 (menu), 832 (repetir) and 1173
			// (siguiente), each 295.4 wide, on one row.
			var xs = (Screen.width/2) + (Screen.width/9);
			SetInsetX(xs);
			
			var ys = (Screen.height/2) - (Screen.height/4);
			SetInsetY(ys);
		}
		
		//gaz
		if (tipoBoton == Boton.gaz)
		{
			var widthg = Screen.width/8.5f;
			SetInsetWidth(widthg);
			
			var heightg = Screen.width/5f;
			SetInsetHeight(heightg);
			//türk ekrani
			var xp = Screen.width - (Screen.width/6.7f);
			SetInsetX(xp);
			
			// Screen.height - Screen.height/1f is zero, so the pedal sits at the bottom edge.
			var yp = Screen.height - (Screen.height/1f);
			SetInsetY(yp);
		}
		
		//fren
		if (tipoBoton == Boton.fren)
		{
			var widthp = Screen.width/8.5f;
			SetInsetWidth(widthp);
			
			var heightp = Screen.width/7f;
			SetInsetHeight(heightp);
			//türk ekrani
			var xp = Screen.width - (Screen.width/3.2f);
			SetInsetX(xp);

			var yp = Screen.height - (Screen.height/1f);
			SetInsetY(yp);
		}
		
		if (tipoBoton == Boton.vites)
		{
			var widthp = Screen.width/6.7f;
			SetInsetWidth(widthp);
			
			var heightp = Screen.width/7f;
			SetInsetHeight(heightp);
			
			// Shares gaz's x but sits higher, at Screen.height - Screen.height/1.7.
			var xp = Screen.width - (Screen.width/6.7f);
			SetInsetX(xp);

			var yp = Screen.height - (Screen.height/1.7f);
			SetInsetY(yp);
		}
			
		if (tipoBoton == Boton.timer)
		{
			var widthp = Screen.width/10f;
			SetInsetWidth(widthp);
			
			var heightp = Screen.width/12f;
			SetInsetHeight(heightp);
			
			// Negative insets, here -56.5 and -77.1 on 1920x1080, shift the texture left of and
			// below its transform's screen position.
			var xp = -Screen.width/34f;
			SetInsetX(xp);

			var yp = -Screen.height/14f;
			SetInsetY(yp);
		}
		
		if (tipoBoton == Boton.pause)
		{
			var widthp = Screen.width/12.5f;
			SetInsetWidth(widthp);
			
			var heightp = Screen.width/12.5f;
			SetInsetHeight(heightp);
			
			var xp = +2;
			SetInsetX(xp);

			// y uses Screen.width, so the gap above the button follows its width-based size.
			var yp = Screen.height - Screen.width/12f;
			SetInsetY(yp);
		}
		
		//frendan ayri_kamera
		if (tipoBoton == Boton.cameraa)
		{
			var widthp = Screen.width/12f;
			SetInsetWidth(widthp);
			
			var heightp = Screen.width/12f;
			SetInsetHeight(heightp);
			
			//türk ekrani
			var xk = Screen.width - guiTexture.pixelInset.width - 2;
			SetInsetX(xk);

			var yp = Screen.height - Screen.width/11f;
			SetInsetY(yp);
		}
	}

	private void SetInsetWidth(float value)
	{
		Rect inset = guiTexture.pixelInset;
		inset.width = value;
		guiTexture.pixelInset = inset;
	}

	private void SetInsetHeight(float value)
	{
		Rect inset = guiTexture.pixelInset;
		inset.height = value;
		guiTexture.pixelInset = inset;
	}

	private void SetInsetX(float value)
	{
		Rect inset = guiTexture.pixelInset;
		inset.x = value;
		guiTexture.pixelInset = inset;
	}

	private void SetInsetY(float value)
	{
		Rect inset = guiTexture.pixelInset;
		inset.y = value;
		guiTexture.pixelInset = inset;
	}

	public void Update () 
	{
		// Only touches are read here, so these buttons ignore the mouse; of all the types, only
		// menu, repetir and siguiente act.
		foreach(Touch t in Input.touches){
			if (guiTexture.HitTest(t.position))
				if (t.phase == TouchPhase.Began)
				{
					if (tipoBoton == Boton.menu)
					{
						reklamgoster.SetActive(true);
						// gameEnded is static and outlives the scene load, so it must be cleared
						// before loading or k_Barrier and k_CamionManejo would treat the next
						// level as finished.
						k_LevelManager.gameEnded = false;
						PlayerPrefs.SetInt("carpmax",1);
						Application.LoadLevel ("main_menu");
					}
					
					//yeninden dene
					if (tipoBoton == Boton.repetir)
					{
						reklamgoster.SetActive(true);
						k_LevelManager.gameEnded = false;
						// Each retry raises carpmax, which defaults to 1: the first retry stores 2
						// and the next stores 3, while menu and siguiente reset it to 1.
						PlayerPrefs.SetInt("carpmax",PlayerPrefs.GetInt("carpmax",1) + 1);
						Application.LoadLevel (Application.loadedLevelName);
					}
					
					//sonraki
					if (tipoBoton == Boton.siguiente)
					{
						reklamgoster.SetActive(true);
						k_LevelManager.gameEnded = false;
						// If nextLevel is 4, levelToLoad becomes level_4 before the loading scene
						// opens.
						k_GameManager.levelToLoad = "level_" + k_LevelManager.nextLevel;
						PlayerPrefs.SetInt("carpmax",1);
						Application.LoadLevel ("loading");
					}
					
				}
		}
	}
}
