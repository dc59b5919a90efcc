/*
 * Drives a six-wheeled truck each physics step from the on-screen pedal, brake, gear-lever and
 * steering scripts. Engine RPM comes from the front wheels and the current gear, and ShiftGears
 * changes gear when that RPM leaves the MinEngineRPM to MaxEngineRPM band. Drive torque is cut
 * above MaxSpeedFwd or MaxSpeedRev, and the audio pitch follows RPM. Staying in WinPoint wins the
 * level, with the trailer attached when levelManager requires it. Hitting a collider whose name is
 * outside a fixed list ends the game.
 */
using UnityEngine;

public class k_CamionManejo : MonoBehaviour 
{
	public k_LevelManager levelManager;
	public Transform CenterOfMass;

	public TextMesh pano;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;
	public WheelCollider backLeftWheel;
	public WheelCollider backRightWheel;

	public t_kontrolmobile volante;

	public k_PedalAcelerador pedalAcelerador;
	public k_PedalFreno pedalFreno;
	public k_PalancaCambios palancaCambios;
    
	public AudioClip CrashSound;
	
	public int MaxSpeedFwd = 6;
	public int MaxSpeedRev = 3;
	
	public float[] GearRatio;
	public int CurrentGear = 0;
	
	public float EngineTorque = 400.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	
	public float BrakeTorque = 1000;
	
	private float EngineRPM;
	
	public bool AttachedTrailer;
    
	public void Start()
	{
		// Unless dil is eng, a stored yazi preference is shown on the board, with a fixed fallback
		// text.
		if (PlayerPrefs.GetString("dil") != "eng")
		{
			if (PlayerPrefs.GetString("yazi") != "")
				pano.text = PlayerPrefs.GetString("yazi");
			else
				pano.text = "Baba Yorgun";
		}
		else
			pano.text = PlayerPrefs.GetString("");
		rigidbody.centerOfMass = CenterOfMass.localPosition;
	}
	

	public void FixedUpdate() 
	{
		// Front wheels at 400 and 440 rpm with ratio 5 give 420 * 5 = 2100, inside the default
		// 1000 to 3000 band, so the gear stays.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio [CurrentGear];
		ShiftGears();
        
		// Pitch is 1 at standstill and rises with |RPM| / MaxEngineRPM; for example 1500 of 3000
		// gives 1.5, capped at 2 below.
		audio.pitch = (Mathf.Abs((EngineRPM / MaxEngineRPM)) + 1.0f );
		 
		if (audio.pitch > 2.0f)
		{audio.pitch = 2.0f;}
		
		//Torque
		if (palancaCambios.palancaReversa == false){
			// Higher gear ratios give less torque, and forward scales it, so a forward of 0 gives
			// no drive.
			MiddleLeftWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			MiddleRightWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			backLeftWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			backRightWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio [CurrentGear] * pedalAcelerador.forward;
			
			
			// Above the limit no wheel is driven in this step; drive returns once speed falls
			// below it.
			if (rigidbody.velocity.magnitude > MaxSpeedFwd) {
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
				backRightWheel.motorTorque = 0;
				backLeftWheel.motorTorque = 0;
				FrontLeftWheel.motorTorque = 0;
				FrontRightWheel.motorTorque = 0;
				
			}
		}
		
		// In reverse only the middle and back wheels are driven; the front wheels get no torque.
		if (palancaCambios.palancaReversa == true){
			FrontLeftWheel.motorTorque = 0;
			FrontRightWheel.motorTorque = 0;
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio [CurrentGear] *pedalAcelerador.forward) * -1;
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio [CurrentGear] *pedalAcelerador.forward) * -1;
			backLeftWheel.motorTorque = (EngineTorque / GearRatio [CurrentGear] *pedalAcelerador.forward) * -1;
			backRightWheel.motorTorque = (EngineTorque / GearRatio [CurrentGear] *pedalAcelerador.forward) * -1;
			
			if (rigidbody.velocity.magnitude > MaxSpeedRev) {
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
				backRightWheel.motorTorque = 0;
				backLeftWheel.motorTorque = 0;
			}
		}
        
		//BrakeTorque
		MiddleLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		MiddleRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		FrontLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		FrontRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		backLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		backRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;

        
		// With neither pedal pressed, the middle wheels get a light drag of 50.
		if (pedalAcelerador.forward == 0 && pedalFreno.brake == 0) {
			MiddleLeftWheel.brakeTorque = 50;
			MiddleRightWheel.brakeTorque = 50;
		}

		//Volante
		FrontLeftWheel.steerAngle = -volante.angle/12;
		FrontRightWheel.steerAngle = -volante.angle/12;
		
		   // Overrides the middle wheels' pedal brake values set above for this step.
		   if(k_LevelManager.gameEnded)
		   {
			   MiddleLeftWheel.brakeTorque = BrakeTorque;
			   MiddleRightWheel.brakeTorque = BrakeTorque;
		   }
			
	
	}
	
	public void ShiftGears()
	{
		int AppropriateGear;
		// Scans upward and takes the first ratio that keeps FrontLeftWheel.rpm under the maximum.
		// For example, rpm 500 with ratios {8,5,3} rejects 4000 and accepts 2500, giving gear 1;
		// if no ratio fits, the gear stays.
		if ( EngineRPM >= MaxEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for ( int i=0; i < GearRatio.Length; i ++ ) {
				if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		// Scans downward and takes the first ratio that lifts rpm above the minimum. For example,
		// rpm 150 with ratios {8,5,3} rejects 450 and 750 and accepts 1200, giving gear 0.
		if ( EngineRPM <= MinEngineRPM ) {
			AppropriateGear = CurrentGear;
			
			for ( int j= GearRatio.Length-1; j >= 0; j-- ) {
				if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) {
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	public void OnTriggerStay(Collider other)
	{
		// Runs every step while the truck overlaps WinPoint, so hitching the trailer while already
		// inside still wins.
		if(other.name == "WinPoint" && !k_LevelManager.gameEnded)
		{
			if(levelManager.requireTrailerToWin)
			{
				if(AttachedTrailer)
					levelManager.Win();
			}else
				levelManager.Win();
		}
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		// A collider named anything other than these six ends the game with a crash sound and a
		// message chosen by dil.
		if (collision.collider.name != "agac" && collision.collider.name != "house" && collision.collider.name != "Ground" && collision.collider.name != "Terrain" && collision.collider.name != "yuk" && collision.collider.name != "Acoplado" && !k_LevelManager.gameEnded)
		{
    		audio.PlayOneShot(CrashSound);
			if (PlayerPrefs.GetString("dil") == "eng") 
				levelManager.GameOver("Oh no, you have crashed !!");
			else 
				levelManager.GameOver("Aractan yuk dustu !!");
		}
	}
}
