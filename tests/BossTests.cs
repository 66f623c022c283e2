/*
 * Tests of the boss fight build their objects with the Scene base's helpers and drive them frame
 * by frame through EngineLoop. Arena makes a boss with 10 HP, its HUD, an HP bar and one inactive
 * arena bound, then runs one frame so that Awake and Start have run. The tests follow the boss
 * through waiting, attacking, weakness, hurt, healing, spawning and death. They do this by reading
 * its aiAction number and the bools and integers on its Animators.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : Scene
{
	BossAi boss;
	Animator anima, hud, bar;
	HpManager hp;
	GameObject bound;

	// The boss 20 units from the player, its HUD, its "Hp Boss" bar under an Animator, and one arena bound.
	void Arena()
	{
		Player();
		bar = Make<Animator>("Bar", typeof(RectTransform));
		Make("Hp Boss", typeof(RectTransform), typeof(Image)).transform.SetParent(bar.transform);
		var go = Make("Boss", new Vector3(20, 0, 0), typeof(Animator), typeof(HpManager), typeof(BossAi));
		boss = go.GetComponent<BossAi>();
		anima = go.GetComponent<Animator>();
		hp = go.GetComponent<HpManager>();
		hp.HP = 10;
		boss.myHpHUD = Make("HUD", typeof(Animator));
		hud = boss.myHpHUD.GetComponent<Animator>();
		boss.actionPossibles = new Vector2(0, 6);
		boss.tempsReflex = new Vector2(1, 1);
		bound = Make("Bound");
		bound.SetActive(false);
		boss.limiteMap = new[] { bound };
		EngineLoop.Frame();
	}

	[Fact]
	public void Job8_BossFightsWeakensIsHurtHealsSpawnsAndDies()
	{
		Arena();
		EngineLoop.Run(1);
		Assert.False(boss.myHpHUD.activeSelf);
		// At x = 20 the HUD stays hidden through a second of frames. At x = 8 the HUD is expected
		// to show and the "cri" bool to be set.
		boss.transform.position = new Vector3(8, 0, 0);
		EngineLoop.Frame();
		Assert.True(boss.myHpHUD.activeSelf);
		Assert.True(anima.GetBool("cri"));
		boss.initTimeReflection();

		var attacks = new List<int>();
		for (int i = 0; i < 500 && boss.aiAction != 3; i++)
		{
			EngineLoop.Frame();
			// Each change of the Actions integer while aiAction is 2 is recorded once. Values of
			// -1 are left out of the range check below.
			if (boss.aiAction == 2 && (attacks.Count == 0 || attacks[^1] != anima.GetInteger("Actions"))) attacks.Add(anima.GetInteger("Actions"));
		}
		Assert.Equal(3, boss.aiAction);
		Assert.True(anima.GetBool("Weak"));
		Assert.All(attacks.FindAll(a => a != -1), a => Assert.InRange(a, 0, 3));
		EngineLoop.Run(1.02f);
		Assert.Equal(1, boss.aiAction);
		Assert.False(anima.GetBool("Weak"));

		EngineLoop.Run(2.1f);
		Assert.Equal(2, boss.aiAction);
		// 4 of the 10 HP set in Arena gives the expected fill of 0.4.
		hp.HP = 4;
		EngineLoop.Frame();
		Assert.Equal(1, boss.aiAction);
		Assert.True(bar.GetBool("Hurt"));
		Assert.Equal(0.4f, GameObject.Find("Hp Boss").GetComponent<Image>().fillAmount);
		boss.GainHp(2);
		Assert.Equal(6, hp.HP);
		Assert.True(bar.GetBool("Heal"));

		boss.obj = new[] { Template("Minion") };
		boss.SpawnPosition = new[] { boss.transform, Make("Spawn", new Vector3(5, 3, 0)).transform };
		boss.changeArrayT(1);
		boss.instObj(0);
		Assert.Equal(3, GameObject.Find("Minion(Clone)").transform.position.y);
		boss.LimiteMapEcran();
		Assert.True(bound.activeSelf);

		hp.HP = 0;
		// 2.9 s is 145 frames and 0.2 s is 10 more. The bound is expected to outlast the first run
		// and be gone after the second.
		EngineLoop.Run(2.9f);
		Assert.True(anima.GetBool("Death"));
		Assert.True(hud.GetBool("End"));
		Assert.True(bound);
		EngineLoop.Run(0.2f);
		Assert.False(bound);
	}

	[Fact]
	public void BossPicksNoAttackTwiceRunningAndAllBelowHalfHp()
	{
		Arena();
		hp.HP = 5;
		boss.actionPossibles = new Vector2(0, 1);
		boss.transform.position = new Vector3(1, 0, 0);
		var picks = new List<int>();
		for (int i = 0, sinceTwo = -1; i < 5000; i++)
		{
			EngineLoop.Frame();
			// sinceTwo counts the frames spent in aiAction 2 and is -1 otherwise. One pick is
			// therefore sampled 40 frames into each 80-frame stretch of attacking.
			sinceTwo = boss.aiAction == 2 ? sinceTwo + 1 : -1;
			if (sinceTwo % 80 == 40) picks.Add(anima.GetInteger("Actions"));
		}
		for (int i = 1; i < picks.Count; i++)
			if (picks[i - 1] != -1 && picks[i] != -1) Assert.NotEqual(picks[i - 1], picks[i]);
		Assert.Contains(1, picks);
	}

	[Fact]
	public void SafeZoneSendsTheBossBackToWaitingAndAnnonceMortShowsTheDeath()
	{
		Arena();
		var annonce = Make("Annonce");
		var notice = Make<AnnonceMort>("Notice");
		notice.target = boss.gameObject;
		notice.annonce = annonce;
		var zone = Make<safeZone>("Safe");
		zone.Hostile = boss.gameObject;
		boss.transform.position = new Vector3(1, 0, 0);
		EngineLoop.Run(3);
		Assert.False(annonce.activeSelf);
		Stay(zone, GameObject.Find("_Character").GetComponent<CharacterController>());
		Assert.Equal(0, boss.aiAction);
		hp.HP = 0;
		EngineLoop.Frame();
		Assert.True(annonce.activeSelf);
	}
}
