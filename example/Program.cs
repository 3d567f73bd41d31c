using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Does the engine's part: lays out the "car" scene as the editor would, loads it, and turns typed
/// commands into button clicks, key presses, frames and bullet hits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		start();
		Console.WriteLine(view());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			run(line);
			Console.WriteLine(view());
		}
	}

	public static void start()
	{
		Engine.Register("car", car);
		Engine.Load("car");
	}

	/// <summary>
	/// "&lt;object&gt; &lt;method&gt;" clicks a button, "key Escape" releases a key for a frame,
	/// "frames N" runs N frames and "hit &lt;object&gt;" has a bullet collide with the object.
	/// </summary>
	public static void run(string command)
	{
		string[] words = command.Split(' ');
		if (words[0] == "key")
			Engine.Frame((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		else if (words[0] == "frames")
			for (int i = 0; i < int.Parse(words[1]); i++)
				Engine.Frame();
		else if (words[0] == "hit" && GameObject.Find(words[1]) == null)
			Console.WriteLine("No " + words[1] + " to hit");
		else if (words[0] == "hit")
			hit(GameObject.Find(words[1]), new GameObject("bullet") { tag = "bullet" });
		else
		{
			GameObject.Find(words[0]).SendMessage(words[1]);
			Engine.EndFrame();
		}
	}

	public static void hit(GameObject target, GameObject other)
	{
		target.SendMessage("OnCollisionEnter", new Collision(other));
		Engine.EndFrame();
	}

	static void car()
	{
		new GameObject("Main Camera");

		GameObject sound = new GameObject("SoundManager");
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.backgroundmusic = sound.AddComponent<AudioSource>();
		manager.GameSound = sound.AddComponent<AudioSource>();

		GameObject player = new GameObject("car") { tag = "Car" };
		player.AddComponent<PlayerMovement>().enabled = false;
		new GameObject("power") { tag = "power" }.AddComponent<Power>().enabled = false;

		EventManager events = new GameObject("EventManager").AddComponent<EventManager>();
		foreach (FieldInfo field in typeof(EventManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			GameObject panel = field.Name == "car" ? player : new GameObject(field.Name);
			panel.SetActive(panel == player || field.Name.StartsWith("MainMenu"));
			field.SetValue(events, panel);
		}

		GameObject ads = new GameObject("Ads");
		ads.AddComponent<ShowAds>();
		ads.AddComponent<BannerAd>();
		new GameObject("Interstitial").AddComponent<InterstitialAdShow>();

		EnemyMOvement enemy = traffic("oncoming", -2, 50).AddComponent<EnemyMOvement>();
		enemy.speed = 10;
		enemy.wheels = new[] { new GameObject("wheel1"), new GameObject("wheel2") };
		traffic("ahead", 2, 5).AddComponent<InfrontCarovement>();

		GameObject explosion = Engine.Prefab("Explosion");
		explosion.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
		explosion.AddComponent<GameObjectSounPLAy>();
		GameObject obstacle = new GameObject("obstacle");
		obstacle.transform.position = new Vector3(0, 0, 10);
		obstacle.AddComponent<DestoryObst>().explosion = explosion;
	}

	static GameObject traffic(string name, float x, float z)
	{
		GameObject car = new GameObject(name);
		car.transform.position = new Vector3(x, 0, z);
		car.AddComponent<Rigidbody>();
		return car;
	}

	/// <summary>What the player would see: the active objects, the time scale, the sound and the score.</summary>
	static string view()
	{
		return string.Join(", ", Engine.objects.Where(g => g.activeSelf).Select(g => g.name + " " + g.transform.position))
			+ " | time " + Time.timeScale + " | music " + state(SoundManager.instance.backgroundmusic)
			+ " | sound " + state(SoundManager.instance.GameSound) + " | score " + StaticClass.score;
	}

	static string state(AudioSource source)
	{
		return source.mute ? "muted" : "on";
	}
}
