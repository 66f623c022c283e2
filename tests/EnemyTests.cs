/*
 * Drives enemies through the simulated engine loop: patrol, detection through a ReturnTrigger,
 * chase and attack, animation events that spawn an attack and kill, optimisationContainer sleeping
 * far enemies, and the clicAction click combo played by mouse or phone buttons. Enemy and Combo
 * build the fixtures. Each test advances time with EngineLoop and reads positions, Animator
 * parameters and fields, with time slices placed on either side of each expected moment.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Scene
{
	// An enemy as a level holds it: its combo's templates, its detection trigger and the player far away.
	static IA_basique Enemy(bool patrol, params float[] points)
	{
		Player(new Vector3(50, 0, 0));
		Cam();
		var ai = Make<IA_basique>("Enemy", typeof(CharacterController), typeof(Animator), typeof(HpManager), typeof(clicAction));
		var combo = ai.GetComponent<clicAction>();
		(combo.code, combo.suiteClic) = (Template("Code", typeof(RectTransform)), new int[0]);
		ai.Patrol = patrol;
		// Each float becomes a point at (x, 0, 0), in order; with (2, -2) the enemy heads right to
		// 2 first, then back to -2.
		ai.passPoint = System.Array.ConvertAll(points, x => Make("Point", new Vector3(x, 0, 0)));
		ai.triggerDetect = Make("Detect", typeof(ReturnTrigger));
		ai.triggerDetect.GetComponent<ReturnTrigger>().tags = "Player";
		ai.triggerDetect.transform.SetParent(ai.transform);
		ai.AtkEventObj = Template("Bite");
		ai.FxSpawnPos = Make("Mouth", new Vector3(0.5f, 1, 0)).transform;
		ai.FxSpawnPos.SetParent(ai.transform);
		return ai;
	}

	[Fact]
	public void Job5_EnemyPatrolsChasesAttacksSpawnsAndDies()
	{
		var ai = Enemy(true, 2, -2);
		var anima = ai.GetComponent<Animator>();
		ai.speed = 2;
		// At speed 2 the 2 units to the first point fill the 1 s run, so passState has moved on to
		// 1 and the negative x scale shows the enemy now faces -2.
		EngineLoop.Run(1);
		Assert.Equal(1, anima.GetInteger("Action"));
		Assert.Equal(1, ai.passState);
		Assert.True(ai.transform.localScale.x < 0);
		// The 4 units back to -2 take 2 s at speed 2, so passState wraps to 0 and the scale turns
		// positive.
		EngineLoop.Run(2);
		Assert.Equal(0, ai.passState);
		Assert.True(ai.transform.localScale.x > 0);

		var player = GameObject.Find("_Character");
		player.transform.position = ai.transform.position + new Vector3(4, 0, 0);
		Enter(ai.triggerDetect.GetComponent<ReturnTrigger>(), player.GetComponent<CharacterController>());
		EngineLoop.Run(0.1f);
		Assert.Equal(3, anima.GetInteger("Action"));
		Assert.Equal(1, ai.axisX);
		// After 2 s Action 2 is expected and x must hold to 3 decimals over the next 0.1 s, so the
		// enemy stands still while attacking.
		EngineLoop.Run(2);
		Assert.Equal(2, anima.GetInteger("Action"));
		float x = ai.transform.position.x;
		EngineLoop.Run(0.1f);
		Assert.Equal(x, ai.transform.position.x, 3);

		ai.gameObject.SendMessage("EventInst");
		Assert.Same(ai.transform, GameObject.Find("Bite(Clone)").transform.parent);
		// myCode is read before EventDestru so its destruction can be checked once the enemy dies.
		var combo = ai.GetComponent<clicAction>().myCode;
		ai.gameObject.SendMessage("EventDestru");
		EngineLoop.Run(0.56f);
		Assert.True(anima.GetBool("Death"));
		Assert.Equal(0, ai.GetComponent<HpManager>().HP);
		// Asserts on UnityEngine objects use their bool conversion, which is false once the object
		// is destroyed.
		Assert.False(combo);
		Assert.True(ai);
		EngineLoop.Run(0.7f);
		Assert.False(ai);
	}

	[Fact]
	public void EnemyWithoutPatrolStandsAndLosesTheDetectionOnExit()
	{
		var ai = Enemy(false);
		var detect = ai.triggerDetect.GetComponent<ReturnTrigger>();
		EngineLoop.Run(0.5f);
		Assert.Equal(0, ai.GetComponent<Animator>().GetInteger("Action"));
		Assert.Equal(0, ai.transform.position.x);
		Enter(detect, Zone("Ennemis_Dam"));
		Assert.False(detect.isT);
		var player = GameObject.Find("_Character").GetComponent<CharacterController>();
		Enter(detect, player);
		Exit(detect, player);
		Assert.False(detect.isT);
	}

	[Fact]
	public void Job6_FarEnemiesSleep()
	{
		var hero = Player();
		var gone = Make("Gone");
		var near = Make("Near", new Vector3(20, 0, 0));
		var far = Make("Far", new Vector3(40, 0, 0));
		// gone is destroyed before the second frame while still listed in ennemys, and that frame
		// must still keep near asleep.
		Make<optimisationContainer>("Container").ennemys = new[] { gone, near, far };
		EngineLoop.Frame();
		Assert.False(near.activeSelf || far.activeSelf);
		Object.Destroy(gone);
		EngineLoop.Frame();
		Assert.False(near.activeSelf);
		// One frame of running right wakes near at x 20 but not far at 40; far wakes only after
		// 2.5 s more of running.
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Frame();
		Assert.True(near.activeSelf);
		Assert.False(far.activeSelf);
		EngineLoop.Run(2.5f);
		Assert.True(far.activeSelf);
	}

	// An enemy 3 units from the player, whose combo is left then right.
	static clicAction Combo()
	{
		Player();
		Cam();
		var combo = Make<clicAction>("Enemy", typeof(HpManager));
		combo.transform.position = new Vector3(3, 0, 0);
		combo.GetComponent<HpManager>().HP = 10;
		combo.code = Template("Code", typeof(RectTransform));
		combo.imgClicG = Template("Left", typeof(RectTransform));
		combo.imgClicD = Template("Right", typeof(RectTransform));
		combo.falshSFX = Template("Flash");
		combo.tentacle = Template("Tentacle");
		combo.suiteClic = new[] { 0, 1 };
		combo.suiteObj = new GameObject[3];
		return combo;
	}

	/// <summary>
	/// OnMouseOver is sent after a frame with the button down and before it is released, so the
	/// combo reads the press while hovered.
	/// </summary>
	static void Click(clicAction combo, string button)
	{
		Input.SetButton(button, true);
		EngineLoop.Frame();
		combo.gameObject.SendMessage("OnMouseOver");
		Input.SetButton(button, false);
	}

	[Fact]
	public void Job7_ClickComboOverTheEnemyHurtsIt()
	{
		var combo = Combo();
		EngineLoop.Frame();
		var code = combo.myCode;
		Assert.Same(GameObject.Find("Canvas").transform, code.transform.parent);
		Assert.Equal("Left(Clone)", combo.suiteObj[1].name);
		Assert.Equal("Right(Clone)", combo.suiteObj[2].name);
		Assert.False(code.activeSelf);
		// Expected x is the enemy's 3 units times 800 over 2*5*16/9, that is 2400 / 17.78 = 135,
		// to 2 decimals.
		Assert.Equal(new Vector2(3 * 800 / (2 * 5 * 16f / 9f), 0).x, code.GetComponent<RectTransform>().anchoredPosition.x, 2);

		Click(combo, "Fire1");
		Assert.True(code.activeSelf);
		Assert.False(combo.suiteObj[1].activeSelf);
		Assert.NotNull(GameObject.Find("Flash(Clone)"));
		Click(combo, "Fire2");
		Assert.NotNull(GameObject.Find("Tentacle(Clone)"));
		Assert.Equal(4, combo.GetComponent<HpManager>().HP);
		Assert.Equal(0, combo.statuActuel);
	}

	[Fact]
	public void WrongClickRestartsTheComboAndGoingAwayHidesIt()
	{
		var combo = Combo();
		EngineLoop.Frame();
		Click(combo, "Fire1");
		// A second Fire1 where right is due restarts the combo at 0, and hovering again shows the
		// left image once more.
		Click(combo, "Fire1");
		Assert.Equal(0, combo.statuActuel);
		combo.gameObject.SendMessage("OnMouseOver");
		Assert.True(combo.suiteObj[1].activeSelf);
		Click(combo, "Fire1");
		// At x 8 the combo must reset and hide its code, and a later click must not advance it.
		combo.transform.position = new Vector3(8, 0, 0);
		EngineLoop.Frame();
		Assert.Equal(0, combo.statuActuel);
		Assert.False(combo.myCode.activeSelf);
		Click(combo, "Fire1");
		Assert.Equal(0, combo.statuActuel);
	}

	[Fact]
	public void PhoneButtonsPlayTheCombo()
	{
		Parallax.modeTelephone = true;
		var left = Make<buttonCombat>("Button_CG");
		var right = Make<buttonCombat>("Button_CD");
		var combo = Combo();
		EngineLoop.Frame();
		Assert.True(combo.myCode.activeSelf);
		// With modeTelephone set the code shows without hovering; ActivBool on the left button
		// reaches step 1 within 0.06 s and clears onAclic, and the right one finishes the combo.
		left.ActivBool();
		EngineLoop.Run(0.06f);
		Assert.Equal(1, combo.statuActuel);
		Assert.False(left.onAclic);
		right.ActivBool();
		EngineLoop.Frame();
		Assert.Equal(4, combo.GetComponent<HpManager>().HP);
		Assert.Equal(0, combo.statuActuel);
	}
}
