/*
 * Checks level props under the simulated engine loop: cannons, bullets and lasers, spawners and
 * self-destruct timers, moving platforms and the respawning wall, crates broken by pressing down,
 * trigger-driven animators and the bubble, timed animations and rotators. Contacts are fed with
 * Enter, Stay and Exit against named zones. Time runs in slices that straddle each expected
 * moment, so every timing is held between two asserts.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void Job20_CannonsFireBulletsFlyAndExplodeLasersCycle()
	{
		var bullet = Template("Bullet", typeof(BulletScript)).GetComponent<BulletScript>();
		bullet.explosionFX = Template("Boom");
		var cannon = Make<CannonScript>("Cannon");
		(cannon.bullet, cannon.cannon) = (bullet.gameObject, Make("Mouth", new Vector3(0, 1, 0)).transform);
		var laser = Make<CannonLaserScript>("Laser", typeof(Animator));
		(laser.cadence, laser.lifeTime, laser.delay) = (1, 1, 0.7f);
		var tir = laser.GetComponent<Animator>();
		EngineLoop.Frame();
		Enter(cannon, Zone("Player"));
		// Once the player is in range, no bullet exists at 0.48 s but one does by 0.52 s, at the
		// Mouth height of 1.
		EngineLoop.Run(0.48f);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.True(tir.GetBool("Tir"));
		EngineLoop.Run(0.04f);
		var shot = GameObject.Find("Bullet(Clone)");
		Assert.Equal(1, shot.transform.position.y);
		EngineLoop.Run(0.5f);
		// Half a second later the bullet is near x -2, moving left about 4 units per second.
		Assert.Equal(-2, shot.transform.position.x, 1);
		Exit(cannon, Zone("Player"));
		EngineLoop.Run(0.5f);
		Assert.False(tir.GetBool("Tir"));
		// After the player has left, the bullet has exploded into a Boom and no new bullet has
		// been fired.
		EngineLoop.Run(3.5f);
		Assert.False(shot);
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		EngineLoop.Run(1.5f);
		Assert.True(tir.GetBool("Tir"));

		bullet.explosionFX = Template("Spark");
		var hit = Object.Instantiate(bullet, Vector3.zero, Quaternion.identity);
		var stopped = Object.Instantiate(bullet, Vector3.zero, Quaternion.identity);
		// A bullet hitting the player is destroyed without an explosion, while one hitting
		// StopBullet also spawns a Spark.
		Enter(hit, Zone("Player"));
		EngineLoop.Frame();
		Assert.False(hit);
		Assert.Null(GameObject.Find("Spark(Clone)"));
		Enter(stopped, Zone("StopBullet"));
		EngineLoop.Frame();
		Assert.False(stopped);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
	}

	[Fact]
	public void Job21_SpawnersAndSelfDestruct()
	{
		var spawner = Make<SpawnBetweenTwo>("Spawner");
		(spawner.A, spawner.B, spawner.TheObj, spawner.frequency) = (Make("A", new Vector3(-2, 0, 0)).transform, Make("B", new Vector3(2, 0, 0)).transform, Template("Rock"), 1);
		var copier = Make<instTimeObj>("Copier");
		(copier.objInst, copier.cadenceInst, copier.croissantScale, copier.directionBouge, copier.lifetime) = (Template("Ring"), 0.5f, true, new Vector3(1, 0, 2), 1.2f);
		var timed = Make("Timed", typeof(SelfDestruct));
		var waiting = Make("Waiting", typeof(SelfDestruct));
		waiting.GetComponent<SelfDestruct>().timeDestruct = false;
		// By 1.02 s the spawner has placed one Rock as its child between A and B, the first Ring
		// has grown to scale 1.5 and the copier has moved to x 2.
		EngineLoop.Run(1.02f);
		var rock = spawner.transform.GetChild(0);
		Assert.InRange(rock.position.x, -2, 2);
		Assert.Equal(1.5f, GameObject.Find("Ring(Clone)").transform.localScale.x);
		Assert.Equal(2, copier.transform.position.x, 1);
		Assert.True(copier && timed);
		EngineLoop.Run(0.4f);
		// At 1.42 s the copier's 1.2 s lifetime and the timed SelfDestruct are both spent, while
		// the one with timeDestruct off stays until DestructionEvent.
		Assert.False(copier || timed);
		Assert.True(waiting);
		waiting.SendMessage("DestructionEvent");
		EngineLoop.Run(1.22f);
		Assert.False(waiting);
	}

	[Fact]
	public void Job22_PlatformsCarryThePlayerAndTheWallReturnsOnDeath()
	{
		var hero = Player();
		var platform = Make("Platform", new Vector3(0, 4, 0), typeof(moveBtwoP)).GetComponent<moveBtwoP>();
		(platform.A, platform.B, platform.decalageDemarage) = (Make("A", new Vector3(0, 4, 0)).transform, Make("B", new Vector3(0, 3, 0)).transform, 0.5f);
		var ride = Zone("Plateforme", new Vector3(0, 4, 0));
		ride.transform.SetParent(platform.transform);
		var wall = Make<BougeBilly>("Wall");
		(wall.moveDirection, wall.offsetRespawn) = (new Vector3(1, 0, 0), new Vector3(-5, 0, 0));
		EngineLoop.Run(1);
		Assert.Equal(4, wall.transform.position.x, 1);

		hero.transform.position = new Vector3(0, 5, 0);
		// Staying on the ride zone parents the hero to it, so the platform carries the hero.
		Stay(hero, ride);
		Assert.Same(ride.transform, hero.transform.parent);
		Enter(hero, Zone("SaveZone", new Vector3(30, 0, 0)));
		// Dying after the checkpoint at x 30 must freeze the wall at 4, then put it at 30 plus
		// offsetRespawn -5 = 25 on respawn.
		Enter(hero, Zone("ZoneOut"));
		EngineLoop.Run(0.4f);
		// The platform is expected at y 4 at 1.4 s, at B by 2.1 s, still at B at 3.1 s and back at
		// A by 4.6 s.
		Assert.Equal(4, platform.transform.position.y, 3);
		EngineLoop.Run(0.7f);
		Assert.Equal(3, platform.transform.position.y, 1);
		Assert.Equal(4, hero.transform.position.y, 1);
		Assert.Equal(4, wall.transform.position.x, 1);
		EngineLoop.Run(1);
		Assert.Equal(25, wall.transform.position.x);
		Assert.Equal(3, platform.transform.position.y, 1);
		EngineLoop.Run(1.5f);
		Assert.Equal(4, platform.transform.position.y, 1);
		Exit(hero, ride);
		Assert.Null(hero.transform.parent);
	}

	[Fact]
	public void Job23_PressingDownBreaksThingsOneByOne()
	{
		var breaker = Make<KillTriggerActive>("Crates");
		var crates = new[] { Make("Crate", new Vector3(1, 0, 0)), Make("Crate", new Vector3(2, 0, 0)) };
		(breaker.interactivObj, breaker.fxInst) = (crates, Template("Dust"));
		EngineLoop.Frame();
		Input.SetAxis("Vertical", -1);
		Stay(breaker, Zone("Player"));
		// With down held while the player stays, one crate breaks by 0.26 s with Dust at its x of
		// 1, and the next breaks 0.2 s later.
		EngineLoop.Run(0.26f);
		Assert.False(crates[0]);
		Assert.True(crates[1]);
		Assert.Equal(1, GameObject.Find("Dust(Clone)").transform.position.x);
		EngineLoop.Run(0.2f);
		Assert.False(crates[1]);
	}

	[Fact]
	public void Job24_TriggeredAnimationsAndTheBubble()
	{
		var own = Make("Door", typeof(Animator), typeof(activeTrigger));
		var delegue = Make<ActiveTriggerDelegue>("Switch");
		delegue.animaDelegue = Make<Animator>("Gate");
		var bubble = Make<AppTriggerBubble>("Sign");
		bubble.bubble = Make("Bubble");
		EngineLoop.Frame();
		Assert.False(bubble.bubble.activeSelf);
		var player = Zone("Player");
		Enter(own.GetComponent<activeTrigger>(), Zone("Enemy"));
		Assert.False(own.GetComponent<Animator>().GetBool("On"));
		// An Enemy zone must not start the Door; the player starts all three, and the Door is
		// entered through its transform.
		foreach (var c in new Component[] { own.transform, delegue, bubble }) Enter(c, player);
		Assert.True(own.GetComponent<Animator>().GetBool("On") && delegue.animaDelegue.GetBool("On") && bubble.bubble.activeSelf);
		bubble.bubble.SetActive(false);
		Enter(bubble, player);
		Assert.False(bubble.bubble.activeSelf);
		bubble.definitiveDisable = false;
		Enter(bubble, player);
		Assert.False(bubble.bubble.activeSelf);
	}

	[Fact]
	public void Job25_TimedAnimations()
	{
		var random = Make<randomAnim>("Bird", typeof(Animator));
		random.interval = 1;
		var timed = Make<randomTimeActivation>("Steam", typeof(Animator));
		(timed.minimalTime, timed.maximalTime) = (0.5f, 0.8f);
		var pendulum = Make("Pendulum", typeof(Animator), typeof(idPenduAnim));
		pendulum.GetComponent<idPenduAnim>().comportement = 2;
		EngineLoop.Frame();
		Assert.Equal(2, pendulum.GetComponent<Animator>().GetInteger("state"));
		var (bird, steam) = (random.GetComponent<Animator>(), timed.GetComponent<Animator>());
		// Steam must stay off at 0.46 s after the first frame and be on by 0.82 s, consistent with
		// its 0.5 to 0.8 s range.
		EngineLoop.Run(0.46f);
		Assert.False(steam.GetBool("On"));
		EngineLoop.Run(0.36f);
		Assert.True(steam.GetBool("On"));
		Assert.False(bird.GetBool("On"));
		// The bird must fire between 0.82 s and 1.02 s, then after being reset stay off for 0.96 s
		// and fire again by 2 s.
		EngineLoop.Run(0.2f);
		Assert.True(bird.GetBool("On"));
		bird.SetBool("On", false);
		EngineLoop.Run(0.96f);
		Assert.False(bird.GetBool("On"));
		EngineLoop.Run(1.04f);
		Assert.True(bird.GetBool("On"));
	}

	[Fact]
	public void Job26_TurningThings()
	{
		var spinner = Make<rota>("Spinner");
		(spinner.z, spinner.speed) = (45, 4);
		var wheel = Make<rotation>("Wheel");
		(wheel.RotationSpeedX, wheel.RotationSpeedY) = (0, 0);
		var leaf = Make<rotaAlea>("Leaf");
		var carrier = Make("Carrier");
		var upright = Make("Upright", typeof(rotaconservation));
		upright.transform.SetParent(carrier.transform);
		carrier.transform.rotation = Quaternion.Euler(0, 0, 30);
		EngineLoop.Run(1);
		// A right.x of -1 after 1 s is a 180° turn, matching z 45 times speed 4.
		Assert.Equal(-1, spinner.transform.right.x, 3);
		Assert.Equal(0.5f, wheel.transform.right.y, 3);
		Assert.InRange(Mathf.Acos(leaf.transform.right.x) * Mathf.Rad2Deg, 0, 15.01f);
		Assert.Equal(1, Mathf.Abs(leaf.transform.localScale.x));
		// The upright child must keep right.x at 1 although its parent is turned 30°.
		Assert.Equal(1, upright.transform.right.x, 3);
	}
}
