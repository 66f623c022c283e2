/*
 * Tests of the camera, parallax, UI followers and sound scripts build their objects with the Scene
 * base's helpers and step time with EngineLoop. Sound volumes live in static fields on Parallax,
 * which the sliders and the mute button write. Some tests therefore set those statics before
 * making the objects that use them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraSoundTests : Scene
{
	[Fact]
	public void Job15_CameraFollowsWithADeadZoneAndCamSizeZonesZoomAndMoveIt()
	{
		var hero = Player();
		var cam = Cam();
		var follow = cam.gameObject.AddComponent<CameraManager>();
		follow.perso = hero.gameObject;
		follow.offset = new Vector3(0, 2, 0);
		EngineLoop.Run(2);
		Assert.Equal(2, cam.transform.position.y, 1);
		// The offset of (0, 2, 0) puts the camera at y = 2. A move of 0.4 is expected to leave the
		// camera's x at 0, and a move to 3 to bring it along.
		hero.transform.position = new Vector3(0.4f, 0, 0);
		EngineLoop.Run(2);
		Assert.Equal(0, cam.transform.position.x, 3);
		hero.transform.position = new Vector3(3, 0, 0);
		EngineLoop.Run(2);
		Assert.Equal(3, cam.transform.position.x, 1);

		var zone = Zone("CamSize", new Vector3(20, 5, 0));
		zone.transform.localScale = new Vector3(10, 2, 1);
		// Stay is sent every frame for 150 frames, which is 3 s. The expected size 10 equals the
		// zone's x scale, and the expected y of 7 is the zone's y of 5 plus the follow offset of
		// 2.
		for (int i = 0; i < 150; i++) { Stay(hero, zone); EngineLoop.Frame(); }
		Assert.Equal(10, cam.orthographicSize, 1);
		Assert.Equal(20, cam.transform.position.x, 1);
		Assert.Equal(7, cam.transform.position.y, 1);
		Exit(hero, zone);
		EngineLoop.Run(3);
		// After Exit, the size is expected back at 6 and the camera back over the player at x = 3.
		Assert.Equal(6, cam.orthographicSize, 1);
		Assert.Equal(3, cam.transform.position.x, 1);
	}

	[Fact]
	public void Job16_BackgroundsMoveByParallaxAndPhoneObjectsShowInPhoneMode()
	{
		var cam = Cam();
		var near = Make("Near", new Vector3(0, 0, -2));
		var shown = Make("Shown");
		var touch = Make("Touch");
		shown.SetActive(false);
		var parallax = Make<Parallax>("Parallax");
		parallax.Backgrounds = new[] { near.transform };
		parallax.smooting = 50;
		parallax.activStart = new[] { shown };
		parallax.telComp = new[] { touch };
		EngineLoop.Frame();
		Assert.True(shown.activeSelf);
		Assert.False(touch.activeSelf);
		cam.transform.position += new Vector3(1, 0, 0);
		EngineLoop.Frame();
		// A camera move of 1 is expected to move the near background, at z = -2, by -2 in x with a
		// smooting of 50.
		Assert.Equal(-2, near.transform.position.x, 3);

		// modeTelephone is static, so it holds for every Parallax. The Parallax made after it is
		// set is expected to turn the touch object on.
		Parallax.modeTelephone = true;
		var phone = Make<Parallax>("Parallax 2");
		(phone.activStart, phone.telComp, phone.Backgrounds) = (new GameObject[0], new[] { touch }, new Transform[0]);
		EngineLoop.Frame();
		Assert.True(touch.activeSelf);
	}

	[Fact]
	public void Job17_FollowersTrackTheirTargets()
	{
		Make<RectTransform>("Canvas").sizeDelta = new Vector2(800, 450);
		Cam("Main Camera");
		Cam();
		var thing = Make("Thing", new Vector3(1, 0, 0));
		var label = Make<UIFlollow>("Label", typeof(RectTransform));
		label.WorldObject = thing;
		label.UI_Element = label.GetComponent<RectTransform>();
		var tag = Make<positionUIEgale>("Tag", typeof(RectTransform));
		tag.anchor = thing;
		tag.offset = new Vector3(-1, 0, 0);
		var stuck = Make<positionEgaleT>("Stuck");
		stuck.target = thing.transform;
		stuck.offset = new Vector3(0, 1, 0);
		var ragdoll = Make<RagdollFollow>("Ragdoll");
		ragdoll.target = Make("Body").transform;
		ragdoll.offset = new Vector3(0, 3, 0);
		var head = Make<smoothLookAt>("Head");
		head.target = Make("Aim").transform;
		Input.SetAxis("Horizontal", 1);
		EngineLoop.Run(2);

		// 800 / (2 × 5 × 16/9) works out to 45, the expected anchored x for a thing at world x =
		// 1.
		Assert.Equal(800 / (2 * 5 * 16f / 9f), label.UI_Element.anchoredPosition.x, 2);
		Assert.Equal(0, tag.GetComponent<RectTransform>().anchoredPosition.x, 3);
		Assert.Equal(1, stuck.transform.position.y);
		Assert.Equal(3, ragdoll.target.position.y, 1);
		Assert.Equal(1, (head.transform.rotation * new Vector3(0, 0, 1)).x, 2);

		var looker = Make("Looker").transform;
		StaticUtils.LookAt2D(looker, Make("Down", new Vector3(0, -2, 0)).transform);
		Assert.Equal(-1, (-looker.right).y, 3);
	}

	[Fact]
	public void Job18_SoundSettingsSetTheVolumes()
	{
		foreach (var (slider, value) in new[] { ("SliderMaster", 0.5f), ("SliderMusic", 0.4f), ("SliderSFX", 0.8f) })
			Make(slider, typeof(Slider)).GetComponent<Slider>().value = value;
		Make<Parallax>("Parallax").soundSlider();
		Assert.Equal((0.5f, 0.4f, 0.8f), (Parallax.soundMasterVolume, Parallax.soundMusicVolume, Parallax.soundSFXVolume));

		var ambiance = Make<sounManagerAmbiance>("Sound", typeof(AudioSource));
		var events = ambiance.gameObject.AddComponent<animationEvent>();
		(ambiance.Music, ambiance.Ambiance) = (ambiance.GetComponent<AudioSource>(), ambiance.gameObject.AddComponent<AudioSource>());
		ambiance.Ambiance.volume = 0.5f;
		var mute = Make<SoundBouton>("Mute");
		mute.imageCroix = Make("Cross");
		EngineLoop.Run(1);
		// Music at 0.2 is the master volume of 0.5 times the music volume of 0.4, both read from
		// the sliders.
		Assert.Equal(0.2f, ambiance.Music.volume, 4);
		Assert.Equal(0.2f, ambiance.Ambiance.volume, 4);
		Assert.False(mute.imageCroix.activeSelf);
		events.AudiLevel(0.6f);
		// 0.3 is the 0.6 passed in times the master volume of 0.5.
		Assert.Equal(0.3f, events.volume, 4);

		mute.soundMute();
		EngineLoop.Frame();
		Assert.Equal(0, ambiance.Music.volume);
		Assert.True(mute.imageCroix.activeSelf);
		// A second press is expected to undo the mute and set the master back to 1, so music plays
		// at 1 × 0.4.
		mute.soundMute();
		EngineLoop.Frame();
		Assert.Equal(1, Parallax.soundMasterVolume);
		Assert.Equal(0.4f, ambiance.Music.volume, 4);
		Assert.False(mute.imageCroix.activeSelf);
	}

	[Fact]
	public void Job19_SoundEffectsPlayAtVolumeTimesSfxTimesMaster()
	{
		Parallax.soundMasterVolume = 0.5f;
		Parallax.soundSFXVolume = 0.8f;
		var clips = new AudioClip[6];
		for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = "clip" + i };
		var sounds = Make<SoundManager>("Speaker", typeof(AudioSource));
		var go = sounds.gameObject;
		sounds.sound = go.AddComponent<animationEvent>().audioC = clips;
		sounds.volume = 0.5f;
		sounds.onStart = sounds.onEnter = sounds.onStay = sounds.onExit = true;
		var played = go.GetComponent<AudioSource>().played;
		EngineLoop.Frame();
		var player = Zone("Player");
		Parallax.soundMasterVolume = 0.4f;
		EngineLoop.Run(5);
		Enter(sounds, player);
		Stay(sounds, player);
		Exit(sounds, player);
		EngineLoop.Run(0.52f);
		Stay(sounds, player);
		Stay(sounds, player);
		Exit(sounds, player);
		go.SendMessage("SoundEvent", 5);
		go.GetComponent<animationEvent>().PlaySound(3);
		Assert.Equal(new[] { "clip1", "clip2", "clip3", "clip4", "clip5", "clip3" }, played.ConvertAll(p => p.clip.name));
		// clip1 played in Start while the master was 0.5, giving 0.5 × 0.8 × 0.5 = 0.2. The next
		// four play after the master dropped to 0.4, giving 0.5 × 0.8 × 0.4 = 0.16.
		Assert.Equal(0.2f, played[0].volume, 4);
		Assert.All(played.GetRange(1, 4), p => Assert.Equal(0.16f, p.volume, 4));
		Assert.Equal(0.2f, played[5].volume, 4);

		var other = Make<SoundManager>("Speaker 2", typeof(AudioSource));
		(other.sound, other.onStart, other.randomSound, other.randomAmplitude, other.volume) = (clips, true, true, new Vector2(2, 2), 0.5f);
		EngineLoop.Frame();
		Assert.Equal(0.16f, other.GetComponent<AudioSource>().played[0].volume, 4);
	}
}
