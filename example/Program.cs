// The start: plays the Unity engine's part for one small level, through the stand-in's EngineLoop.
using System;
using UnityEngine;
using UnityEngine.UI;

class Program
{
	static void Main()
	{
		new GameObject("Canvas", typeof(RectTransform));
		new GameObject("Hp Display", typeof(RectTransform), typeof(Animator));
		var hpFill = new GameObject("Hp_Fill", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
		new GameObject("imgSave", typeof(RectTransform), typeof(Animator));
		var fondu = new GameObject("fondu", typeof(RectTransform), typeof(Animator)).GetComponent<Animator>();

		var player = new GameObject("_Character", typeof(CharacterController), typeof(Animator), typeof(characterMouvement), typeof(Save_CheckPoint)) { tag = "Player" };
		var hero = player.GetComponent<characterMouvement>();
		var camera = new GameObject("_Main Camera", typeof(Camera), typeof(CameraManager)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 2, -10);
		camera.GetComponent<CameraManager>().perso = player;

		var checkpoint = new GameObject("Checkpoint", typeof(BoxCollider)) { tag = "SaveZone" };
		checkpoint.transform.position = new Vector3(3, 0, 0);
		var pit = new GameObject("Pit", typeof(BoxCollider)) { tag = "ZoneOut" };
		pit.transform.position = new Vector3(8, 0, 0);

		// A press is stored for frameCount + 1, so Jump counts as down in frame 1 only, and it
		// stays held until frame 5. Horizontal stays at 1 until the pit sets it to 0.
		Input.SetAxis("Horizontal", 1);
		Input.SetButton("Jump", true);
		bool saved = false, fell = false, dead = false;
		// 400 frames at Frame's default 0.02 s make 8 seconds of play, which is also how t is
		// computed in the printout.
		for (int frame = 1; frame <= 400; frame++)
		{
			if (frame == 5) Input.SetButton("Jump", false);
			EngineLoop.Frame();
			var p = player.transform.position;
			if (!saved && p.x >= checkpoint.transform.position.x)
			{
				saved = true;
				player.SendMessage("OnTriggerEnter", checkpoint.GetComponent<BoxCollider>());
				Console.WriteLine($"checkpoint reached at {p}, saved: {player.GetComponent<Save_CheckPoint>().actualCheck == checkpoint.transform}");
			}
			if (!fell && p.x >= pit.transform.position.x)
			{
				fell = true;
				Input.SetAxis("Horizontal", 0);
				player.SendMessage("OnTriggerEnter", pit.GetComponent<BoxCollider>());
				Console.WriteLine($"fell into the pit at {p}");
			}
			if (dead != hero.deathState)
			{
				dead = hero.deathState;
				Console.WriteLine(dead ? $"died: HP {hero.HpPlayer}, the fade closes: {fondu.GetBool("Close")}" : $"respawned at the checkpoint {p} with HP {hero.HpPlayer}, the fade opens");
			}
			if (frame % 20 == 0 || frame < 6)
				Console.WriteLine($"t={frame * 0.02f:F2}s player {p} grounded {player.GetComponent<CharacterController>().isGrounded} HP {hero.HpPlayer} bar {hpFill.fillAmount:F2} dead {hero.deathState} fade closed {fondu.GetBool("Close")} camera {camera.transform.position}");
		}
	}
}
