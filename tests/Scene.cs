using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as the host that the engine would be.
public abstract class Scene
{
	protected Scene()
	{
		EngineLoop.Clear();
		Parallax.modeTelephone = false;
		Parallax.soundMasterVolume = Parallax.soundMusicVolume = Parallax.soundSFXVolume = 1;
		LockThePlayer.doItOnce = false;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);
	// An object holding T, after the other components that T uses.
	protected static T Make<T>(string name, params Type[] others) where T : Component => Make(name, [.. others, typeof(T)]).GetComponent<T>();
	protected static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		var g = new GameObject(name, components);
		g.transform.position = position;
		return g;
	}
	protected static Collider Zone(string tag, Vector3 position = default)
	{
		var zone = Make(tag, position, typeof(BoxCollider));
		zone.tag = tag;
		return zone.GetComponent<Collider>();
	}
	protected static void Enter(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerEnter", other);
	protected static void Stay(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerStay", other);
	protected static void Exit(Component c, Collider other) => c.gameObject.SendMessage("OnTriggerExit", other);
	protected static Animator Anim(string name) => GameObject.Find(name).GetComponent<Animator>();

	protected static Camera Cam(string name = "_Main Camera")
	{
		var cam = Make(name, new Vector3(0, 0, -10), typeof(Camera));
		cam.tag = "MainCamera";
		return cam.GetComponent<Camera>();
	}

	// A prefab: a template under an inactive parent, so that only its copies run.
	protected static GameObject Template(string name, params Type[] components)
	{
		var g = Make(name, components);
		g.transform.SetParent(Make("Prefabs").transform);
		g.transform.parent.gameObject.SetActive(false);
		return g;
	}

	// The level's UI and the player, "_Character", as characterMouvement and Save_CheckPoint look them up.
	protected static characterMouvement Player(Vector3 position = default)
	{
		Make<RectTransform>("Canvas").sizeDelta = new Vector2(800, 450);
		Make("Hp Display", typeof(RectTransform), typeof(Animator));
		Make("Hp_Fill", typeof(RectTransform), typeof(Image));
		Make("imgSave", typeof(RectTransform), typeof(Animator));
		Make("fondu", typeof(RectTransform), typeof(Animator));
		var player = Make("_Character", position, typeof(CharacterController), typeof(Animator), typeof(characterMouvement), typeof(Save_CheckPoint));
		player.tag = "Player";
		return player.GetComponent<characterMouvement>();
	}
}
