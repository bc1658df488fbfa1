// The start: does the host's part, as Unity would. It starts the stand-in server and points
// WWW_SERVER at it, builds the scene, runs the engine's loop, makes the calls that the rest of the
// game makes and prints what happens. Usage: dotnet run --project example -- <name> <score>
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unit placement and the hit loop share the fixed 0.02 s steps of Engine.Step, so times printed
/// below are step counts times 0.02.
/// </summary>
public static class Example
{
	public static void Main(string[] args)
	{
		using (StandInServer server = new StandInServer())
		{
			// The WWW stub reads WWW_SERVER on every request, so setting it before any script
			// sends anything sends the ranking and mediation posts to this server.
			Environment.SetEnvironmentVariable("WWW_SERVER", server.url);
			Console.WriteLine("Stand-in server at " + server.url);

			new GameObject("Player").AddComponent<Player>();
			// AddComponent on an object in the scene runs Awake at once, so ManagerAudio.instance
			// is set here, before any unit exists.
			new GameObject("ManagerAudio").AddComponent<ManagerAudio>().clips = new[] { Clip("shot"), Clip("hit"), Clip("explosion") };
			GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
			GameObject allies = new GameObject("Allies");
			allies.transform.SetParent(gameManager.transform);
			gameManager.allies = allies.transform;
			allies.AddComponent<CreateAllies>();
			// Each unit starts 1500 units from the origin on its own axis; the tank and helicopter
			// are enemies and the jeep is not.
			AlliesEnemies[] units = { Unit("Tank", true, 2f, new Vector3(1500f, 0f, 0f)), Unit("HelicopterB(Clone)", true, 1f, new Vector3(0f, 1500f, 0f)), Unit("Jeep", false, 2f, new Vector3(-1500f, 0f, 0f)) };

			Console.WriteLine("== Units move toward the player, allies spawn ==");
			int seen = 0;
			// 800 steps of 0.02 s give 16 s of game time.
			for (int step = 1; step <= 800; step++)
			{
				Engine.Step();
				// Enumerating a Transform copies its child list, and Skip(seen) prints only the
				// allies added since the last step, as long as new children are appended at the
				// end.
				foreach (Transform ally in allies.transform.Cast<Transform>().Skip(seen))
				{
					// The null-conditional leaves powerUp null when the ally has no PowerUp child,
					// and the line is then printed without the power-up part.
					Image powerUp = ally.FindChild("Object").FindChild("PowerUp")?.GetComponent<Image>();
					Console.WriteLine(string.Format("{0,5:F2}s {1} at {2}{3}", Engine.time, ally.name, ally.localPosition,
						powerUp == null ? string.Empty : ", power-up " + Utils.POWER_UP_IN_USE + " (sprite " + powerUp.sprite.name + ")"));
					seen++;
				}
				// This runs every 100 steps, which is every 2 s of game time.
				if (step % 100 == 0)
					Console.WriteLine(string.Format("{0,5:F2}s ", Engine.time) + string.Join(", ", units.Select(u => u.name + " " + u.transform.position)));
			}

			Console.WriteLine("== Units are hit until they die ==");
			// Take(2) hits only the tank and the helicopter, so the jeep stays alive.
			foreach (AlliesEnemies unit in units.Take(2))
			{
				string name = unit.name;
				// Life starts at 3 in Unit, so this loop runs three hits.
				while (unit.GetLife() > 0)
				{
					unit.DecrementLife();
					Console.WriteLine(name + " hit, life " + unit.GetLife());
				}
				// Object and Slider are the unit's first two children, so the last child is
				// whatever was attached when it died.
				Transform explosion = unit.transform.Cast<Transform>().Last();
				Console.WriteLine(name + ": " + explosion.name + " at scale " + explosion.localScale.x + ", visuals shown " + unit.objEnemy.gameObject.activeSelf);
				// 0.5 s is 25 steps, which lets delayed Destroy timers fire; a destroyed object
				// leaves the scene list, so Find returns null.
				Engine.Run(0.5f);
				Console.WriteLine(name + (GameObject.Find(name) == null ? " destroyed" : " still in the scene"));
			}

			Console.WriteLine("== Score and ranking ==");
			GameObject buttons = new GameObject("ManagerButtons");
			// The Text is on the same object, so the lambda below reads back what FillBestScores
			// wrote.
			buttons.AddComponent<ManagerButtons>().bestScores = buttons.AddComponent<Text>();
			ConnectionScore connection = new GameObject("ConnectionScore").AddComponent<ConnectionScore>();
			connection.OnSucces = () => Console.WriteLine("Sent: token " + DataManager.savedGames.TOKEN + ", position " + DataManager.savedGames.position + "\nBest scores:\n" + buttons.GetComponent<Text>().text);
			connection.OnFail = error => Console.WriteLine("Not sent");
			// A missing argument gives an empty name or a score of 0, and a score that is not a
			// number makes int.Parse throw.
			DataManager.savedGames.NAME = args.Length > 0 ? args[0] : string.Empty;
			DataManager.savedGames.score = args.Length > 1 ? int.Parse(args[1]) : 0;
			connection.SendData();
			// The stub's WWW finishes its request when it is made, so one step resumes the sending
			// coroutine and runs its callback.
			Engine.Step();
			// TOKEN stays empty when no request came back.
			if (DataManager.savedGames.TOKEN.Length == 0)
				Console.WriteLine("Nothing sent: the player needs a name and a score");

			Console.WriteLine("== Ads ==");
			DradevexMediationLayer ads = new GameObject("DradevexMediationLayer").AddComponent<DradevexMediationLayer>();
			// The callbacks chain: SDK init asks for the test zone, and the zone being ready
			// triggers six shows.
			ads.OnMediationSDKInit = initialized =>
			{
				Console.WriteLine("SDKs initialized: " + initialized);
				ads.GetMediation(DradevexMediationLayerConstants.MEDIATION_ZONE_ID_TEST, DradevexMediationLayerConstants.MEDIATION_FAKE_INTERSTITIAL);
			};
			ads.OnMediationAdsInit = (initialized, zone) =>
			{
				Console.WriteLine("Zone " + zone + " ready: " + initialized);
				for (int i = 0; i < 6; i++)
					ads.Show();
			};
			ads.OnMediationAdsShow = () => Console.WriteLine("Show done");
			ads.OnMediationVideoShowed = finished => Console.WriteLine("Video watched to the end: " + finished);
			// 0.1 s is 5 steps; the tests show the SDK list arriving after one step and the zone
			// after the next.
			Engine.Run(0.1f);
			ads.DestroyBanners();
		}
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The fields below are set after AddComponent, so AlliesEnemies' Awake has already run without
	/// them, and only Start, at the first Engine.Step, sees them.
	/// </summary>
	private static AlliesEnemies Unit(string name, bool isEnemy, float speed, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<AudioSource>();
		AlliesEnemies unit = go.AddComponent<AlliesEnemies>();
		unit.isEnemy = isEnemy;
		unit.speed = speed;
		unit.life = 3;
		unit.objEnemy = Child(go, "Object").transform;
		unit.lifeSlider = Child(go, "Slider").AddComponent<Slider>();
		return unit;
	}

	/// <summary>
	/// SetParent keeps the new child's world position at the origin, so under the tank at (1500, 0,
	/// 0) its localPosition becomes (-1500, 0, 0).
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}
}
