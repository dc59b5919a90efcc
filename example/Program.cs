/*
 * Builds level 1 through the engine's own loader, runs one frame so every behaviour gets Start,
 * and then replays a drive, a hitch, three camera presses, 250 idle frames, a win and a tap on
 * next. Engine.Load calls sceneLoader directly, so the loader must be set before the first Load.
 * Each Drive step holds the fingers for two frames. Each Press is a Began frame followed by an
 * Ended frame.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: plays the engine's part for level 1 on a 1280x720 Android screen, feeds it the touches
// of a short drive, plays physics by setting wheel rpm and calling the trigger messages, and prints
// what each step changed.
Screen.width = 1280;
Screen.height = 720;
Application.platform = RuntimePlatform.Android;
Engine.sceneLoader = Level.Load;
Engine.Load("level_1");
// The Level constructor sets current as it builds the scene, so this is the level just loaded.
Level level = Level.current;
k_CamionManejo truck = level.truck;
Level.Frame();
Console.WriteLine("dashboard: " + truck.pano.text);

// Stationary still counts as down for Pisado, because only Ended and Canceled lift a finger. The
// same touch can therefore be held over several steps.
Touch gas = Level.Finger(level.gas, TouchPhase.Stationary);
Drive("gas", 300, gas);
Drive("gas, faster", 800, gas);
// Finger 1 begins 100 px right of the wheel's centre, at atan2(0, 100) = 0 degrees. The move to
// 100 px above it is atan2(100, 0) = 90, so the wheel turns 90 degrees left.
Drive("", 800, gas, Level.Finger(level.steeringWheel, TouchPhase.Began, 1, 100, 0));
Drive("steer left", 800, gas, Level.Finger(level.steeringWheel, TouchPhase.Moved, 1, 0, 100));
Drive("let go of the wheel", 800, gas, Level.Finger(level.steeringWheel, TouchPhase.Ended, 1, 0, 100));
Drive("brake", 300, Level.Finger(level.brake, TouchPhase.Stationary));
// The lever toggles only on Began, so one Press switches the gear direction exactly once.
Level.Press(level.lever);
Drive("reverse", 300, gas);
Level.Press(level.lever);
Drive("forward again", 300, gas);

// The engine sends no trigger messages, so this one is called by hand to allow the hitch.
level.trailer.OnTriggerEnter(level.hitch);
Level.Press(level.hitchButton);
Console.WriteLine($"hitch: trailer attached {truck.AttachedTrailer}, joint to {level.trailer.GetComponent<HingeJoint>().connectedBody.name}, camera at {level.mainCamera.transform.position.z}");
for (int press = 0; press < 3; press++)
{
	Level.Press(level.cameraButton);
	Console.WriteLine($"camera: top {level.topCamera.activeSelf}, main {level.mainCamera.gameObject.activeSelf}, height {level.mainCamera.height}, distance {level.mainCamera.distance}");
}
// This is 250 × 0.02 = 5 seconds of Time.time.
for (int i = 0; i < 250; i++)
	Level.Frame();
Console.WriteLine("barrier: " + level.barrier.barrierTube.animation.playing);

truck.OnTriggerStay(level.winPoint);
Level.Frame();
Console.WriteLine($"WinPoint: game ended {k_LevelManager.gameEnded}, next button shown {level.next.gameObject.activeSelf}");
// LoadLevel only records the name, and the load happens at the end of this same frame.
Level.Frame(Level.Finger(level.next, TouchPhase.Began));
Console.WriteLine($"next: {Application.loadedLevelName}, ad shown {level.ad.activeSelf}");
// k_GameManager in the loading scene calls LoadLevel from its Start in this frame, so level_2 is
// built at this frame's end.
Level.Frame();
Console.WriteLine($"loaded: {Application.loadedLevelName}, level {Level.current.manager.level}, game ended {k_LevelManager.gameEnded}");

// The captured level and truck stay those of level 1, even after later loads.
void Drive(string step, float rpm, params Touch[] fingers)
{
	level.Drive(rpm, fingers);
	if (step != "")
		Console.WriteLine($"{step}: gear {truck.CurrentGear}, torque {string.Join(" ", level.wheels.Select(w => w.motorTorque))}, brake {string.Join(" ", level.wheels.Select(w => w.brakeTorque))}, steer {level.wheels[0].steerAngle}, pitch {truck.audio.pitch}");
}
