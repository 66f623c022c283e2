/*
 * Covers saved progress and what depends on it: LevelManager keeping the highest reached scene in
 * bm.sav through SaveManager, level-select buttons and their LoadSceneButton, progress-gated
 * doors, scene-change zones, the pause menu and cinematic locking. Level builds a LevelManager and
 * runs a frame so the file is read and written before the asserts. Select puts a level-select
 * screen on top, with its four button parents sharing one transform.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : Scene
{
	static string SaveFile => Application.persistentDataPath + "/bm.sav";

	static LevelManager Level(int sceneIndex, bool manual = false, int visited = 0)
	{
		var level = Make<LevelManager>("Level");
		(level.sceneIndex, level.manualStartValue, level.visitedLevels) = (sceneIndex, manual, visited);
		EngineLoop.Frame();
		return level;
	}

	[Fact]
	public void Job9_ProgressIsSavedOnlyHigherReadBackAndReset()
	{
		// On an empty save, scene 3 reads back 0 and writes 3 as JSON.
		Assert.Equal(0, Level(3).visitedLevels);
		Assert.Equal("{\"savedLevels\":3}", File.ReadAllText(SaveFile));
		// Scene 2 reads the stored 3 and leaves it, since only a higher scene is saved; Reset
		// clears visitedLevels and stores the current 2.
		var level = Level(2);
		Assert.Equal(3, level.visitedLevels);
		Assert.Equal(3, SaveManager.LoadLevel().savedLevels);
		level.Reset();
		Assert.Equal(0, level.visitedLevels);
		Assert.Equal(2, SaveManager.LoadLevel().savedLevels);
	}

	[Fact]
	public void ManualStartValueIsComparedInsteadOfTheFile()
	{
		Level(5);
		// With a manual start value, 4 is compared with visitedLevels 1 instead of the file's 5,
		// so 4 overwrites 5; scene 6 against 7 saves nothing.
		Assert.Equal(1, Level(4, true, 1).visitedLevels);
		Assert.Equal(4, SaveManager.LoadLevel().savedLevels);
		Level(6, true, 7);
		Assert.Equal(4, SaveManager.LoadLevel().savedLevels);
	}

	[Fact]
	public void MissingOrBrokenSaveLoadsLevelZero()
	{
		Assert.Equal(0, SaveManager.LoadLevel().savedLevels);
		SaveManager.ResetLevel();
		// Both a missing file and text that is not JSON load as 0.
		File.WriteAllText(SaveFile, "not json");
		Assert.Equal(0, SaveManager.LoadLevel().savedLevels);
	}

	UI_LevelButtons Select(int visited)
	{
		var level = Level(0, true, visited);
		var prefab = Template("Button", typeof(RectTransform), typeof(Animator), typeof(CanvasGroup), typeof(LoadSceneButton));
		Make("Label", typeof(RectTransform), typeof(Text)).transform.SetParent(prefab.transform);
		var ui = Make<UI_LevelButtons>("Select");
		(ui.ButtonPrefab, ui.levelManager) = (prefab, level);
		ui.DisableBackground = Make("Background", typeof(Animator), typeof(CanvasGroup)).transform;
		ui.ButtonParent_0 = ui.ButtonParent_1 = ui.ButtonParent_2 = ui.ButtonParent_3 = Make("World", typeof(RectTransform)).transform;
		ui.Buttons_0 = new List<Transform>(); ui.Buttons_1 = new List<Transform>();
		ui.Buttons_2 = new List<Transform>(); ui.Buttons_3 = new List<Transform>();
		EngineLoop.Frame();
		return ui;
	}

	[Fact]
	public void Job10_LevelSelectBuildsUnlocksAndLoads()
	{
		var ui = Select(5);
		// Visiting 5 gives worlds of 1, 3, 4 and 5 buttons; button 2-3 is checked for name,
		// parent, anchor, label and target scene 9.
		Assert.Equal(new[] { 1, 3, 4, 5 }, new[] { ui.Buttons_0.Count, ui.Buttons_1.Count, ui.Buttons_2.Count, ui.Buttons_3.Count });
		var b = ui.Buttons_2[2];
		Assert.Equal("Button(Clone)_2-3", b.name);
		Assert.Same(ui.ButtonParent_2, b.parent);
		Assert.Equal(0.425f, ((RectTransform)b).anchorMin.y);
		Assert.Equal("2.3 RUN !", b.GetComponentInChildren<Text>().text);
		// Labels start hidden; EnableButtons(2) shows the label of 2-2 but not of 2-3, though its
		// Animator turns On, and DisableButtons hides labels and blocks interaction.
		Assert.False(b.GetComponentInChildren<Text>().enabled);
		var load = b.GetComponent<LoadSceneButton>();
		Assert.Equal(9, load.level);

		ui.EnableButtons(2);
		Assert.True(ui.DisableBackground.GetComponent<Animator>().GetBool("On"));
		Assert.True(ui.Buttons_2[1].GetComponentInChildren<Text>().enabled);
		Assert.False(b.GetComponentInChildren<Text>().enabled);
		Assert.True(b.GetComponent<Animator>().GetBool("On"));
		ui.DisableButtons();
		Assert.False(ui.Buttons_2[1].GetComponentInChildren<Text>().enabled || ui.Buttons_2[1].GetComponent<CanvasGroup>().interactable);
		Assert.False(ui.DisableBackground.GetComponent<CanvasGroup>().interactable);

		// With the manager at 5 the button loads the intro scene; after Level(4) has run it loads
		// its scene 9.
		load.loadScene();
		Assert.Equal(ValueManager.introID, Application.loadedLevel);
		Level(4);
		load.loadScene();
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void Job11_DoorOpensByProgressAndClosesOnExit()
	{
		var ui = Select(3);
		ui.EnableButtons(1);
		var door = Make<activeTriggerBool>("Door");
		var wing = Make<Animator>("Wing");
		door.anim = new List<Animator> { null, wing };
		door.animPlus = Make<Animator>("Plus");
		door.levelManager = ui.levelManager;
		door.LevelButtons = ui;
		door.levelToUnlock = 4;
		var player = Zone("Player");
		// levelToUnlock 4 is above the visited 3, so the door stays shut and the screen is not
		// shown; at 3 it opens, with the null entry in anim passed over.
		Enter(door, player);
		Assert.False(ui.DisableBackground.GetComponent<Animator>().GetBool("On"));
		Assert.False(wing.GetBool("On"));
		door.levelToUnlock = 3;
		Enter(door, player);
		Assert.True(wing.GetBool("On"));
		door.SetAnimPlus(true);
		Exit(door, player);
		Assert.False(wing.GetBool("On") || door.animPlus.GetBool("On"));
		door.levelManager = null;
		Enter(door, player);
		Assert.True(wing.GetBool("On"));
	}

	[Fact]
	public void Job12_ZonesAndTheLevelEndFadeAndLoad()
	{
		var zone = Make<changeZone>("Exit", typeof(BoxCollider));
		zone.fonduAnim = Make<Animator>("Fade");
		zone.sceneToLoadIndex = 7;
		EngineLoop.Frame();
		Enter(zone, Zone("Player"));
		// The exit disables its collider and closes the fade, loading scene 7 between 1.9 s and
		// 2.1 s; ChangeZoneEnvent loads at once.
		Assert.False(zone.GetComponent<BoxCollider>().enabled);
		Assert.True(zone.fonduAnim.GetBool("Close"));
		EngineLoop.Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		EngineLoop.Run(0.2f);
		Assert.Equal(7, Application.loadedLevel);
		zone.sceneToLoadIndex = 8;
		zone.ChangeZoneEnvent();
		Assert.Equal(8, Application.loadedLevel);

		var hero = Player();
		hero.fonduFx = GameObject.Find("fondu");
		hero.sceneToLoadIndex = 9;
		EngineLoop.Frame();
		// EndStart follows the same timing: fade closed at 1.9 s, scene 9 loaded by 2.1 s.
		hero.EndStart();
		EngineLoop.Run(1.9f);
		Assert.True(hero.fonduFx.GetComponent<Animator>().GetBool("Close"));
		Assert.Equal(8, Application.loadedLevel);
		EngineLoop.Run(0.2f);
		Assert.Equal(9, Application.loadedLevel);
	}

	[Fact]
	public void Job13_EscapePausesAndResumes()
	{
		var hero = Player();
		var menu = Make<escapeMenu>("Pause");
		menu.EsMenu = Make("Menu");
		Make("Starter", typeof(startTimeScale));
		Time.timeScale = 0;
		EngineLoop.Frame();
		Assert.Equal(1, Time.timeScale);
		Input.SetAxis("Horizontal", 1);
		// Escape held for 0.04 s opens the menu and sets time scale 0, so the hero stays put for a
		// second; pressing again closes it and resumes.
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Run(0.04f);
		Input.SetKey(KeyCode.Escape, false);
		Assert.True(menu.EsMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		float x = hero.transform.position.x;
		EngineLoop.Run(1);
		Assert.Equal(x, hero.transform.position.x);
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Run(0.04f);
		Assert.False(menu.EsMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		menu.InvertBool();
		EngineLoop.Frame();
		Assert.Equal(0, Time.timeScale);

		Application.LoadLevel(5);
		menu.restart();
		Assert.Equal(5, Application.loadedLevel);
		menu.menuGo();
		Assert.Equal(ValueManager.mainID, Application.loadedLevel);
	}

	[Fact]
	public void Job14_CinematicLocksThePlayerOnceAndTitlesTheScene()
	{
		var hero = Player();
		var lockPlayer = Make<LockThePlayer>("Cinematic");
		var title = Make<TitreExistance>("Title", typeof(Text));
		title.titre = title.GetComponent<Text>();
		title.titreTexte = "1.2 Little Garden";
		EngineLoop.Frame();
		Assert.Equal("1.2 Little Garden", title.titre.text);
		lockPlayer.CharacterAllow(0);
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Run(0.5f);
		Assert.Equal(0, hero.transform.position.x);
		lockPlayer.CharacterAllow(1);
		EngineLoop.Run(0.5f);
		Assert.True(hero.transform.position.x > 2);

		// After DoIT a later LockThePlayer is destroyed on its first frame, while the first one
		// stays.
		lockPlayer.DoIT();
		var later = Make("Cinematic 2", typeof(LockThePlayer));
		EngineLoop.Frame();
		Assert.False(later);
		Assert.True(lockPlayer);
	}
}
