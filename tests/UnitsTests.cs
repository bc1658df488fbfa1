/*
 * Tests unit behaviour: movement toward the player, hits, death with explosion and removal, and
 * the ally spawn pattern of CreateAllies under a GameManager. Each test starts from Engine.Reset
 * with a Player and a ManagerAudio holding three clips, builds units through Unit, advances time
 * with Engine.Step or Engine.Run, and checks positions, children, names and life.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One engine and its statics: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UnitsTests
{
	private readonly Player player;

	public UnitsTests()
	{
		Engine.Reset();
		player = new GameObject("Player").AddComponent<Player>();
		// Three clips are needed because the death test expects clip index 2 on the dying unit's
		// AudioSource.
		new GameObject("ManagerAudio").AddComponent<ManagerAudio>().clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
	}

	/// <summary>
	/// Builds a unit with life 2, so two DecrementLife calls reach zero, plus the child object and
	/// life slider the death test expects to be hidden.
	/// </summary>
	private static AlliesEnemies Unit(string name, bool isEnemy, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<AudioSource>();
		AlliesEnemies unit = go.AddComponent<AlliesEnemies>();
		unit.isEnemy = isEnemy;
		unit.speed = 2f;
		unit.life = 2;
		unit.objEnemy = new GameObject("Object").transform;
		unit.objEnemy.SetParent(go.transform);
		unit.lifeSlider = new GameObject("Slider").AddComponent<Slider>();
		unit.lifeSlider.transform.SetParent(go.transform);
		return unit;
	}

	[Fact]
	public void UnitsMoveTowardThePlayerEachStepEnemiesFaster()
	{
		AlliesEnemies ally = Unit("Jeep", false, new Vector3(100f, 0f, 0f));
		AlliesEnemies enemy = Unit("Tank", true, new Vector3(0f, -100f, 0f));
		Engine.Run(0.1f);
		// The expected values take five moves in 0.1 seconds: the ally at speed 2 goes from x 100
		// to 90.
		Assert.Equal(90f, ally.transform.position.x, 3);
		// The enemy moves by speed plus Utils.enemySpeed each move, upward from y -100.
		Assert.Equal(-100f + 5 * (2f + Utils.enemySpeed), enemy.transform.position.y, 3);
	}

	[Fact]
	public void AHitLowersLifeAndShowsTheHitForHalfASecond()
	{
		AlliesEnemies tank = Unit("Tank", true, new Vector3());
		Engine.Step();
		Assert.Equal(2, tank.GetLife());
		tank.DecrementLife();
		Assert.Equal(1, tank.GetLife());
		Assert.NotNull(tank.transform.FindChild("Hit(Clone)"));
		Engine.Run(0.5f);
		// After half a second the hit effect is gone but the still-living tank remains.
		Assert.Null(tank.transform.FindChild("Hit(Clone)"));
		Assert.NotNull(GameObject.Find("Tank"));
	}

	[Theory]
	[InlineData("Tank", "ExplosionCar(Clone)", 1f)]
	[InlineData("HelicopterB(Clone)", "ExplosionTower(Clone)", 2f)]
	public void AtNoLifeTheUnitExplodesAndIsDestroyedHalfASecondLater(string name, string explosionName, float scale)
	{
		AlliesEnemies unit = Unit(name, true, new Vector3());
		Engine.Step();
		unit.DecrementLife();
		unit.DecrementLife();
		Assert.Equal(0, unit.GetLife());
		Assert.Same(ManagerAudio.instance.clips[2], unit.GetComponent<AudioSource>().clip);
		Assert.Equal(scale, unit.transform.FindChild(explosionName).localScale.x);
		Assert.False(unit.objEnemy.gameObject.activeSelf);
		Assert.False(unit.lifeSlider.gameObject.activeSelf);
		// At 0.48 seconds the unit still exists; the single step after crosses the half second and
		// removes it.
		Engine.Run(0.48f);
		Assert.NotNull(GameObject.Find(name));
		Engine.Step();
		Assert.Null(GameObject.Find(name));
	}

	/// <summary>
	/// The GameManager's allies field points at the "Allies" transform that CreateAllies spawns its
	/// units under.
	/// </summary>
	private static Transform Allies()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject allies = new GameObject("Allies");
		manager.allies = allies.transform;
		allies.AddComponent<CreateAllies>();
		return allies.transform;
	}

	[Fact]
	public void AlliesSpawnEveryRepeatRateAsTwoToFourBlueCarsThenATruckWithANewPowerUp()
	{
		Transform allies = Allies();
		Engine.Step();
		Assert.Single(allies);
		// Stopping one fixed step short of the repeat rate lets each Run in the loop cover exactly
		// one interval and add one child.
		Engine.Run(Utils.repeatRateAlly - Engine.fixedDeltaTime);
		Transform ally = allies.Cast<Transform>().Single();
		int blueCars = 0, trucks = 0;
		string lastPowerUp = null;
		for (int spawned = 1; spawned < 30; spawned++)
		{
			Assert.Equal(0.5f, ally.localScale.x);
			if (ally.name == "BlueCar(Clone)")
				blueCars++;
			else
			{
				// A truck must follow two to four blue cars and carry the power-up named by
				// Utils.POWER_UP_IN_USE, differing from the previous truck's; it is destroyed,
				// because no new truck spawns while one exists.
				Assert.InRange(blueCars, 2, 4);
				string sprite = ally.FindChild("Object").FindChild("PowerUp").GetComponent<Image>().sprite.name;
				Assert.Equal("power_" + Utils.POWER_UP_IN_USE, sprite);
				Assert.NotEqual(lastPowerUp, sprite);
				lastPowerUp = sprite;
				blueCars = 0;
				trucks++;
				GameObject.Destroy(ally.gameObject);
			}
			Vector3 position = ally.localPosition;
			Engine.Run(Utils.repeatRateAlly);
			ally = allies.Cast<Transform>().Last();
			Assert.NotEqual(position, ally.localPosition);
		}
		// Each group of two to four cars and a truck spans at most five spawns, so 29 spawns hold
		// at least five trucks.
		Assert.True(trucks >= 5);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void NoTruckSpawnsWhileOneExistsOrThePowerUpIsActive(bool powerUpActive, int trucks)
	{
		player.activatedPowerUp = powerUpActive;
		Transform allies = Allies();
		// Twelve intervals give twelve allies; with nothing destroyed at most one truck appears,
		// and none while the power-up is active.
		Engine.Run(12 * Utils.repeatRateAlly);
		Assert.Equal(12, allies.Cast<Transform>().Count());
		Assert.Equal(trucks, allies.Cast<Transform>().Count(ally => ally.name == "GreenTruck(Clone)"));
	}
}
