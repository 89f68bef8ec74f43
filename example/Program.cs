// Plays the engine's part: builds the GameObjects that a level of the game would hold, runs frames,
// fires ad events as the ad network would, then goes through the splash and game-completed screens.
using System;
using System.Linq;
using UnityEngine;

// Only a positive radius adds a Collider, a sphere of that radius. Objects made with the default
// radius of zero are never hit by Physics.Raycast and never take part in trigger contacts.
static GameObject Make(string name, Vector3 position, float radius = 0f, string tag = "Untagged")
{
	GameObject gameObject = new GameObject(name) { tag = tag };
	gameObject.transform.position = position;
	if (radius > 0f)
	{
		gameObject.AddComponent<Collider>().radius = radius;
	}
	return gameObject;
}

static GameObject Route(params Vector3[] points)
{
	// The parent sits at the origin and the Transform.parent setter keeps world positions, so each
	// point's local position equals the position passed in.
	GameObject route = Make("Route", new Vector3(0f, 0f, 0f));
	foreach (Vector3 point in points)
	{
		Make("Point", point).transform.parent = route.transform;
	}
	return route;
}

static void Tap(Vector3 position)
{
	Input.mousePosition = position;
	Input.ReleaseMouseButton(0);
	// Engine.Frame clears the released button at its end, so each call reads as one release during
	// exactly that frame.
	Engine.Frame(0.02f);
}

// The stub's default screen is 800x480. At 1280x720 both the sprite scale printed at frame 100 and
// the ray angles of the two taps below change.
Screen.width = 1280;
Screen.height = 720;
new GameObject("Ad Listener").AddComponent<AdmobAdListener>();
GameObject loading = Make("Loading", new Vector3(0f, 0f, 0f));

GameObject bus = Make("Bus", new Vector3(0f, 0f, 0f), 1f);
WayPointsCSharp vehicle = bus.AddComponent<WayPointsCSharp>();
vehicle.targetPoints = Route(new Vector3(0f, 0f, 30f), new Vector3(30f, 0f, 30f), new Vector3(30f, 0f, 0f));
// The array is sized to the route's three points. The loop below reads a position from every
// entry, so loadTargets must fill all three.
vehicle.waypoints = new Transform[3];
vehicle.loadTargets();
foreach (Transform point in vehicle.waypoints)
{
	// Bus and signal both have radius 1 and the signal is a trigger, so both get OnTriggerEnter
	// when their centres come within 2 units.
	Make("Signal", point.position, 1f, "signal").GetComponent<Collider>().isTrigger = true;
}
Make("Bus Stop", new Vector3(8f, 0f, 15f), 0f, "Hardle");

GameObject car = Make("Traffic Car", new Vector3(-10f, 0f, 0f), 1f);
TrafficScript traffic = car.AddComponent<TrafficScript>();
traffic.targetPoints = Route(new Vector3(-10f, 0f, 200f));
traffic.waypoints = new Transform[1];
traffic.loadTargets();
// This car stands twenty units ahead of the traffic car on its route. It is destroyed at frame
// 300, six seconds in.
GameObject slowCar = Make("Stopped Car", new Vector3(-10f, 0f, 20f), 1f, "Trafic");

GameObject passenger = Make("Passenger", new Vector3(5f, 0f, 0f));
passenger.AddComponent<Animation>().AddClip("Walk Animation");
passenger.AddComponent<Passenger>();
passenger.AddComponent<PassangerScript>().animationPlay = true;
GameObject leaving = Make("Leaving Passenger", new Vector3(5f, 0f, 5f));
Make("Body", leaving.transform.position).transform.parent = leaving.transform;
leaving.transform.GetChild(0).gameObject.AddComponent<Animation>().AddClip("Walk");
leaving.AddComponent<PassengerExitAI>();

Make("Coin", new Vector3(0f, 1f, 10f)).AddComponent<ObjectRotation>().y = true;
Make("Pickup", new Vector3(0f, 1f, 20f)).AddComponent<rotate>();
PlayerPrefs.SetFloat("Rotatespeed", 2f);
Make("Wheel", new Vector3(0f, 1f, 25f)).AddComponent<rotate_me>();
GameObject sprite = Make("Sprite", new Vector3(1f, 0f, 0f));
sprite.AddComponent<SpriteRenderer>();
sprite.AddComponent<MultiresolutionObject>();

// An object converts to false once destroyed, so the Where below names only the watched objects
// that are already gone.
GameObject[] watched = { leaving, GameObject.Find("Pickup"), slowCar };
// 600 frames of 0.02 s run 12 simulated seconds with a line every 50 frames; frame 50 prints " 1
// s" and frame 600 prints "12 s".
for (int frame = 1; frame <= 600; frame++)
{
	Engine.Frame(0.02f);
	if (frame == 100)
	{
		// These delegates are called without a null check, so each must have a handler by frame
		// 100, or the call throws NullReferenceException.
		AdmobAdAgent.OnReceiveAd();
		AdmobAdAgent.OnPresentScreenInterstitial();
		AdmobAdAgent.OnDismissScreenInterstitial();
		Console.WriteLine($"Loading active: {loading.activeSelf}; sprite scale {sprite.transform.localScale} on 1280x720");
	}
	if (frame == 300)
	{
		UnityEngine.Object.Destroy(slowCar);
	}
	if (frame % 50 == 0)
	{
		string gone = string.Join(", ", watched.Where(o => !o).Select(o => o.name));
		Console.WriteLine($"{frame / 50,2} s: bus at {bus.transform.position} heading {bus.transform.TransformDirection(Vector3.forward)}; traffic car at {car.transform.position} heading {car.transform.TransformDirection(Vector3.forward)}; gone: {gone}");
	}
}

// LoadLevel removes every object not kept by DontDestroyOnLoad, so the loop's scene is gone after
// this.
new GameObject("Splash").AddComponent<Splash>().loadMainMenu();
Console.WriteLine("Splash ended; level loaded: " + Application.loadedLevelName);

Application.LoadLevel("Game Completed");
Make("Main Camera", new Vector3(0f, 0f, 0f), 0f, "MainCamera").AddComponent<Camera>();
GameCompleted screen = Make("Game Completed", new Vector3(0f, 0f, 0f)).AddComponent<GameCompleted>();
// The camera's 60 degree view at 1280x720 maps x=840 to about 3.21 right at depth 10, inside the
// More Games sphere at x=3. It maps x=440 to about -3.21, inside Main Menu; y=360 is the middle
// row.
screen.MainMenuButton = Make("Main Menu Button", new Vector3(-3f, 0f, 10f), 1f);
screen.moreGamesButton = Make("More Games Button", new Vector3(3f, 0f, 10f), 1f);
Tap(new Vector3(840f, 360f, 0f));
// The first tap opens the More Games address and leaves the level unchanged. This second one loads
// Main Menu, as ScreenTests checks.
Tap(new Vector3(440f, 360f, 0f));
Console.WriteLine("Main Menu tapped; level loaded: " + Application.loadedLevelName);
