/*
 * Exercises the player controller: keyboard running, turning, jumping and landing, touch jumps,
 * crawling and rolling, the VirtualJoystick, damage, healing, death and checkpoint respawn. Tests
 * drive it through Input settings, direct calls, SendMessage for animation events and Enter with
 * zones. They check position, velocity, HP and Animator parameters.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void Job1_RunsTurnsJumpsAndLands()
	{
		var hero = Player();
		EngineLoop.Frame();
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Run(1);
		// A full axis for 1 s must carry the hero about 6 units.
		Assert.InRange(hero.transform.position.x, 5.8f, 6.2f);
		Input.SetAxis("Horizontal", -1);
		EngineLoop.Frame();
		Assert.True(hero.transform.localScale.x < 0);

		Input.SetAxis("Horizontal", 0);
		Input.SetButton("Jump", true);
		// Holding Jump for 0.12 s must lift the hero above 1, and the hero must be back at y 0
		// within a further second.
		EngineLoop.Run(0.12f);
		Input.SetButton("Jump", false);
		EngineLoop.Run(0.2f);
		Assert.True(hero.transform.position.y > 1);
		EngineLoop.Run(1);
		Assert.Equal(0, hero.transform.position.y);

		Enter(hero, Zone("Marmelade"));
		EngineLoop.Run(0.1f);
		Anim("_Character").SetBool("Eat", false);
		EngineLoop.Run(0.1f);
		Assert.Equal(6, hero.speed);
	}

	/// <summary>
	/// Presses and releases jump one frame apart and returns the vertical velocity just after.
	/// </summary>
	static float Press(characterMouvement hero)
	{
		hero.sautKeyDown();
		EngineLoop.Frame();
		hero.sautKeyUp();
		return hero.GetComponent<CharacterController>().velocity.y;
	}

	[Fact]
	public void TouchJumpJumpsTwiceInTheAirAtOnePointThreeTimesThenNotAgain()
	{
		var hero = Player();
		EngineLoop.Frame();
		hero.sautKeyDown();
		EngineLoop.Run(0.12f);
		hero.sautKeyUp();
		EngineLoop.Run(0.1f);
		// The first air press must set the velocity just under 10.4; the next must leave it no
		// higher than the falling speed read before it, so no further jump is given.
		Assert.InRange(Press(hero), 10.4f - 0.5f, 10.4f);
		EngineLoop.Run(0.1f);
		float falling = hero.GetComponent<CharacterController>().velocity.y;
		Assert.InRange(Press(hero), falling - 0.5f, falling);
	}

	[Fact]
	public void CrawlsBelowMinusPointSixAndRollsOnAfterTheStickIsLetGo()
	{
		var hero = Player();
		var anima = hero.GetComponent<Animator>();
		EngineLoop.Frame();
		Input.SetAxis("Vertical", -0.7f);
		EngineLoop.Frame();
		Assert.True(anima.GetBool("crawl"));
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Frame();
		// After rollEvent the hero keeps rolling with the stick released, covering 2.4 units in
		// 0.4 s and then not moving.
		hero.gameObject.SendMessage("rollEvent");
		Input.SetAxis("Horizontal", 0);
		float start = hero.transform.position.x;
		EngineLoop.Run(0.4f);
		Assert.Equal(2.4f, hero.transform.position.x - start, 2);
		start = hero.transform.position.x;
		EngineLoop.Run(0.2f);
		Assert.Equal(start, hero.transform.position.x, 2);
	}

	[Fact]
	public void Job2_TouchStickDrivesThePlayerAndFallsBackToTheKeyboard()
	{
		var pad = Make<VirtualJoystick>("Joystick", typeof(RectTransform), typeof(Image));
		((RectTransform)pad.transform).sizeDelta = new Vector2(200, 200);
		var knob = Make<RectTransform>("Knob", typeof(Image));
		knob.SetParent(pad.transform);
		var hero = Player();
		EngineLoop.Frame();

		// A press 100 right on the 200-wide pad gives inputVector.x 1 and puts the knob at 100.
		pad.OnPointerDown(new PointerEventData { position = new Vector2(100, 0) });
		Assert.Equal(1, pad.inputVector.x, 3);
		Assert.Equal(100, knob.anchoredPosition.x, 3);
		EngineLoop.Run(1);
		Assert.InRange(hero.transform.position.x, 7f, 7.4f);
		hero.multiplierCinematic = 0;
		EngineLoop.Run(1);
		Assert.InRange(hero.transform.position.x, 7f, 7.4f);

		// A diagonal drag is clamped to magnitude 1; releasing recenters both input and knob, and
		// a drag of only -15 leaves Horizontal to the keyboard axis.
		pad.OnDrag(new PointerEventData { position = new Vector2(100, 100) });
		Assert.Equal(1, pad.inputVector.magnitude, 3);
		pad.OnPointerUp(new PointerEventData());
		Assert.Equal(0, pad.inputVector.x);
		Assert.Equal(0, knob.anchoredPosition.x);
		pad.OnDrag(new PointerEventData { position = new Vector2(-15, 0) });
		Input.SetAxis("Horizontal", -1);
		Assert.Equal(-1, pad.Horizontal());
	}

	[Fact]
	public void Job3_HurtHealedKilled()
	{
		var hero = Player();
		hero.hurtFb = Template("Hurt");
		hero.HealFb = Template("Heal");
		var enemy = Make<IA_basique>("Enemy", typeof(HpManager));
		(enemy.enabled, enemy.axisX) = (false, 1);
		var claw = Zone("Ennemis_Dam");
		claw.transform.SetParent(enemy.transform);
		var bar = GameObject.Find("Hp_Fill").GetComponent<Image>();
		EngineLoop.Frame();
		Assert.Equal(1, bar.fillAmount);

		// Two contacts in a row leave HpPlayer at 3; the hero is pushed 1.5 to 2 units along the
		// enemy's axisX of 1, and the bar shows half.
		Enter(hero, claw);
		Enter(hero, claw);
		Assert.Equal(3, hero.HpPlayer);
		Assert.True(Anim("Hp Display").GetBool("Hurt"));
		Assert.NotNull(GameObject.Find("Hurt(Clone)"));
		EngineLoop.Run(0.4f);
		Assert.InRange(hero.transform.position.x, 1.5f, 2f);
		Assert.Equal(0.5f, bar.fillAmount);

		var heal = Zone("HealItem");
		Enter(hero, heal);
		Enter(hero, Zone("HealItem"));
		EngineLoop.Frame();
		Assert.Equal(6, hero.HpPlayer);
		Assert.False(heal);
		Assert.NotNull(GameObject.Find("Heal(Clone)"));

		Enter(hero, Zone("ZoneOut"));
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Frame();
		float x = hero.transform.position.x;
		EngineLoop.Frame();
		Assert.Equal(x, hero.transform.position.x);
		Assert.True(hero.deathState);
		Assert.True(hero.GetComponent<Animator>().GetBool("Death"));
		Assert.Equal(0, bar.fillAmount);
	}

	[Fact]
	public void Job4_CheckpointSavesOnceAndRespawnsAfterTheFade()
	{
		var hero = Player();
		var save = hero.GetComponent<Save_CheckPoint>();
		EngineLoop.Frame();
		var check = Zone("SaveZone", new Vector3(4, 0, 0));
		Enter(hero, check);
		Assert.Same(check.transform, save.actualCheck);
		Assert.True(Anim("imgSave").GetBool("On"));
		Anim("imgSave").SetBool("On", false);
		// A second entry into the same checkpoint must not raise the imgSave animation again.
		Enter(hero, check);
		Assert.False(Anim("imgSave").GetBool("On"));

		hero.transform.position = new Vector3(9, 0, 0);
		Enter(hero, Zone("ZoneOut"));
		// Death is followed by a fade closing by 3.4 s and opening by 3.6 s, with the hero back at
		// the checkpoint's x 4 on 5 HP.
		EngineLoop.Run(3.4f);
		Assert.True(Anim("fondu").GetBool("Close"));
		EngineLoop.Run(0.2f);
		Assert.False(Anim("fondu").GetBool("Close"));
		Assert.Equal(4, hero.transform.position.x);
		Assert.Equal(5, hero.HpPlayer);
		Assert.False(hero.deathState);
	}
}
