using UnityEngine;
using System.Linq;

/// <summary>
/// One level, built as its scene would be: the objects, components and references that the
/// scripts use. The start and the tests both build it, so both run the scripts as the game joins
/// them. Also the engine's scene loader and the host's touch input.
/// </summary>
public class Level
{
	public static Level current;

	public k_CamionManejo truck;
	public WheelCollider[] wheels = new WheelCollider[6];
	public k_PedalAcelerador gas;
	public k_PedalFreno brake;
	public k_PalancaCambios lever;
	public t_kontrolmobile steeringWheel;
	public k_BotonEngancharDesenganchar hitchButton;
	public k_EngancheCamion trailer;
	public Collider hitch;
	public Collider winPoint;
	public SmoothFollow mainCamera;
	public GameObject topCamera;
	public k_CameraControlyeni cameraButton;
	public k_LevelManager manager;
	public k_BotonesResultado menu, retry, next;
	public GameObject ad;
	public k_Barrier barrier;
	public z_kamyonindir store;

	public Level(int number)
	{
		current = this;

		truck = Add<k_CamionManejo>("Camion");
		truck.gameObject.AddComponent<Rigidbody>();
		truck.gameObject.AddComponent<AudioSource>();
		truck.CenterOfMass = new GameObject("CenterOfMass").transform;
		truck.CenterOfMass.localPosition = new Vector3(0, -0.5f, 0);
		truck.pano = Add<TextMesh>("Pano");
		truck.CrashSound = new AudioClip { name = "Crash" };
		truck.GearRatio = new float[] { 4, 3, 2, 1.5f, 1 };
		for (int i = 0; i < 6; i++)
			wheels[i] = Add<WheelCollider>("Wheel" + i);
		truck.FrontLeftWheel = wheels[0];
		truck.FrontRightWheel = wheels[1];
		truck.MiddleLeftWheel = wheels[2];
		truck.MiddleRightWheel = wheels[3];
		truck.backLeftWheel = wheels[4];
		truck.backRightWheel = wheels[5];
		hitch = Add<Collider>("Enganche");

		truck.pedalAcelerador = gas = Button(Boton.gaz).AddComponent<k_PedalAcelerador>();
		truck.pedalFreno = brake = Button(Boton.fren).AddComponent<k_PedalFreno>();
		truck.palancaCambios = lever = Button(Boton.vites).AddComponent<k_PalancaCambios>();
		truck.volante = steeringWheel = Placed(new Rect(60, 80, 240, 240)).AddComponent<t_kontrolmobile>();
		Button(Boton.timer);
		Button(Boton.pause);

		trailer = Add<k_EngancheCamion>("Acoplado");
		trailer.gameObject.AddComponent<Rigidbody>();
		trailer.camion = truck.rigidbody;

		mainCamera = Add<SmoothFollow>("Main Camera");
		mainCamera.target = truck.transform;
		topCamera = new GameObject("Top Camera");
		topCamera.SetActive(false);
		hitchButton = Placed(new Rect(880, 300, 150, 150)).AddComponent<k_BotonEngancharDesenganchar>();
		hitchButton.smoothFollow = mainCamera;
		hitchButton.truckScript = truck;
		hitchButton.engancheAcopladoScript = trailer;
		cameraButton = Button(Boton.cameraa).AddComponent<k_CameraControlyeni>();
		cameraButton.cameramain = mainCamera.transform;
		cameraButton.camerayukari = topCamera.transform;
		cameraButton.guitexture_camera = cameraButton.guiTexture;

		manager = Add<k_LevelManager>("LevelManager");
		manager.level = number;
		manager.requireTrailerToWin = true;
		truck.levelManager = manager;
		ad = new GameObject("Reklam");
		ad.SetActive(false);
		menu = Result(Boton.menu);
		retry = Result(Boton.repetir);
		next = Result(Boton.siguiente);
		manager.resultObjects = new GameObject[] { Button(Boton.kutu), menu.gameObject, retry.gameObject };
		manager.stars = Button(Boton.yildiz);
		manager.nextButton = next.gameObject;
		manager.message = Add<TextMesh>("Message");
		foreach (GameObject result in manager.resultObjects.Concat(new GameObject[] { manager.stars, next.gameObject, manager.message.gameObject }))
			result.SetActive(false);

		barrier = Add<k_Barrier>("Barrier");
		barrier.barrierTube = new GameObject("BarrierTube");
		barrier.barrierTube.AddComponent<Animation>();
		store = Placed(new Rect(320, 600, 150, 100)).AddComponent<z_kamyonindir>();
		winPoint = Add<Collider>("WinPoint");
	}

	// The engine loads these scenes by name; the menu's own scene is not part of this project.
	public static void Load(string scene)
	{
		if (scene == "loading")
			Add<k_GameManager>("GameManager");
		else if (scene.StartsWith("level_"))
			new Level(int.Parse(scene.Substring(6)));
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// A texture that the scene places itself.
	static GameObject Placed(Rect inset)
	{
		GameObject placed = new GameObject("Boton");
		placed.AddComponent<GUITexture>().pixelInset = inset;
		return placed;
	}

	// A texture that k_BotonesResultado lays out for its type.
	static GameObject Button(Boton type)
	{
		GameObject button = Placed(new Rect());
		button.name = type.ToString();
		button.AddComponent<k_BotonesResultado>().tipoBoton = type;
		return button;
	}

	k_BotonesResultado Result(Boton type)
	{
		k_BotonesResultado result = Button(type).GetComponent<k_BotonesResultado>();
		result.reklamgoster = ad;
		result.cameramain = mainCamera.transform;
		return result;
	}

	/// <summary>
	/// Runs one frame with these fingers down.
	/// </summary>
	public static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame();
	}

	/// <summary>
	/// Two physics steps with the wheels turning at rpm: the pedals read the fingers, then the truck them.
	/// </summary>
	public void Drive(float rpm, params Touch[] fingers)
	{
		foreach (WheelCollider wheel in wheels)
			wheel.rpm = rpm;
		Frame(fingers);
		Frame(fingers);
	}

	/// <summary>
	/// A finger on a button, at its centre or offset from it.
	/// </summary>
	public static Touch Finger(Component button, TouchPhase phase, int id = 0, float dx = 0, float dy = 0)
	{
		Rect r = button.guiTexture.pixelInset;
		return new Touch { fingerId = id, phase = phase, position = new Vector2(r.x + r.width / 2 + dx, r.y + r.height / 2 + dy) };
	}

	/// <summary>
	/// A tap: the finger goes down on the button in one frame and lifts in the next.
	/// </summary>
	public static void Press(Component button)
	{
		Frame(Finger(button, TouchPhase.Began));
		Frame(Finger(button, TouchPhase.Ended));
	}
}
