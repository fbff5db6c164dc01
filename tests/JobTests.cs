// One test a job of shared/jobs.md, through the example's scenes and frame loop, then the cases under each.
// The stand-in's state is static, so every test is in this one class and they run one at a time.
using System;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Searches only live GameObjects, so an object removed by Destroy or by Load gives null.
	/// </summary>
	static GameObject Find(string name)
	{
		return (GameObject)Array.Find(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => o.name == name);
	}

	static T Get<T>(string name) where T : Component
	{
		// Throws when no live GameObject has that name, because Find then gives null.
		return (T)Find(name).GetComponent(typeof(T));
	}

	static void Until(Func<bool> done)
	{
		// Checks done before each of up to 1000 frames, and fails the test if it still does not
		// hold.
		for(int i = 0; i < 1000 && !done(); i++) Example.Frame();
		Assert.True(done());
	}

	static int Tap(float x, float y)
	{
		// A single tap that begins at frame 10; the result is the frame of a script's request, or
		// 1000 when none came, so 10 means the tap acted on Began and 11 on Ended.
		return Example.Play(new[] { 10 }, new[] { new Vector2(x, y) });
	}

	[Fact]
	public void Run_PlayerCameraAndBackgroundMove()
	{
		Example.Level();
		// 50 frames advance Time.time by one second at Step 0.02; Level gives the player speed 3.
		for(int i = 0; i < 50; i++) Example.Frame();
		Assert.Equal(3, Example.Player.transform.position.x, 3);
		Assert.Equal(3, Example.Cam.transform.position.x, 3);
		Assert.Equal(-3.5, Find("Background").transform.position.x, 3);
	}

	[Fact]
	public void Run_CameraHoldsBehindThePlayerAndStopsForGoodPastItsLimit()
	{
		Example.Level();
		Example.Frame();
		Transform cam = Example.Cam.transform;
		// Positions are set by hand between frames, and 28.5 lies past the CameraLimit of 28 set
		// in Level.
		cam.position = new Vector3(0.32f, 0, 0);
		Example.Frame();
		Assert.Equal(0.32f, cam.position.x);
		cam.position = new Vector3(28.5f, 0, 0);
		Example.Frame();
		cam.position = new Vector3(0, 0, 0);
		Example.Frame();
		Assert.Equal(0, cam.position.x);
	}

	[Fact]
	public void Jump_SpaceJumpsUntilLandingOnGround()
	{
		Example.Level();
		Example.Frame();
		Character character = Get<Character>("Player");
		// A keyDown set before Frame lasts exactly that frame. The expected speed is JumpDistance
		// 5 less one gravity step of 0.1962, since Move runs after Update in the same frame:
		// 4.8038.
		Input.keyDown = KeyCode.Space;
		Example.Frame();
		Assert.Equal(5 - 9.81 * Example.Step, Get<Rigidbody2D>("Player").velocity.y, 3);
		Assert.True(character.JumpSound.isPlaying);
		Example.Frame();
		Assert.False(Get<Animator>("Player").enabled);
		Until(() => character.jump);
		Example.Frame();
		Assert.True(Get<Animator>("Player").enabled);
	}

	[Fact]
	public void Jump_NotOnTwoTouchesNorBeforeLandingOnGround()
	{
		Example.Level();
		Example.Frame();
		Character character = Get<Character>("Player");
		Rigidbody2D body = Get<Rigidbody2D>("Player");
		// A default Touch has phase Began, the enum's first member, at position 0,0.
		Touch touch = new Touch();
		Example.Frame(touch, touch);
		Assert.Equal(0, body.velocity.y);
		Example.Frame(touch);
		character.jump = true;
		Input.keyDown = KeyCode.Space;
		Example.Frame();
		// 4.7 is below the 4.8038 that a jump on this frame would give.
		Assert.True(body.velocity.y < 4.7f);
		character.jump = false;
		character.OnCollisionEnter2D(new Collision2D { gameObject = Find("Trigger Collider") });
		for(int i = 0; i < 30; i++) Example.Frame();
		Example.Frame(touch);
		Assert.True(body.velocity.y < 0);
	}

	[Fact]
	public void Coins_OnlyThePlayerCollects()
	{
		Example.Level();
		Golden second = Get<Golden>("Coin 2");
		// A collider that is not the player's, handed straight to the handler.
		second.OnTriggerEnter2D(Get<Collider2D>("Ground"));
		Until(() => Example.ScoreText.text == " 10");
		Assert.Null(Find("Coin 1"));
		Assert.NotNull(Find("Coin 2"));
		Assert.False(second.Sound.isPlaying);
	}

	[Fact]
	public void LevelComplete_FinishingTapsLoadLevel2()
	{
		Example.Level();
		// Both taps are at 0,0; the request comes on frame 600, the second tap's Began, and the
		// two coins of 10 points each make 20.
		Assert.Equal(600, Example.Play(new[] { 225, 600 }, new Vector2[2]));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(" 20", Example.ScoreText.text);
	}

	[Fact]
	public void LevelFailed_NeedleReloadsTheLevelWhenTheTouchEnds()
	{
		Example.Level();
		// The tap begins on frame 300, and the request comes on 301, when the touch ends.
		Assert.Equal(301, Example.Play(new[] { 300 }, new Vector2[1]));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Application.isLoadingLevel);
	}

	[Fact]
	public void MenuButtons_PlayLoadsLevel1AndMoreOpensTheStore()
	{
		Example.Menu();
		// 240,400 lies inside Play's box.
		Example.Frame(new Touch { phase = TouchPhase.Began, position = new Vector2(240, 400) });
		Assert.True(Get<AudioSource>("Buttons").isPlaying);
		Assert.False(Find("Button1").renderer.enabled);
		Assert.True(Find("Button2").renderer.enabled);
		Example.Frame(new Touch { phase = TouchPhase.Ended, position = new Vector2(240, 400) });
		Assert.True(Find("Button1").renderer.enabled);
		Assert.False(Find("Button2").renderer.enabled);
		Assert.Equal(1, Application.loadedLevel);
		Example.Menu();
		// 240,300 lies on More; 11 means the request came when the touch ended.
		Assert.Equal(11, Tap(240, 300));
		Assert.True(Find("Button3").renderer.enabled);
		Assert.NotNull(Application.openedURL);
	}

	[Fact]
	public void MenuButtons_NothingOnAnotherPlatformOrOverNoButton()
	{
		Example.Menu();
		// Unity writes a scene's saved fields over what the constructor set; the platform must not be one of them.
		Assert.True(typeof(TouchButton).GetField("platform").IsNotSerialized);
		Get<TouchButton>("Buttons").platform = RuntimePlatform.LinuxPlayer;
		// With the platform changed, no request comes in all 1000 frames.
		Assert.Equal(1000, Tap(240, 400));
		Example.Menu();
		// 600,600 lies outside every box and every inset.
		Assert.Equal(1000, Tap(600, 600));
	}

	[Fact]
	public void GuiTextureButtons_LoadLevelOrQuitWhenATouchBegins()
	{
		Example.Menu();
		// 90,120 lies in Start's inset, 90,60 in Quit's and 390,60 in More Games'; 10 means each
		// one acted when the touch began.
		Assert.Equal(10, Tap(90, 120));
		Assert.Equal(1, Application.loadedLevel);
		Example.Menu();
		Assert.Equal(10, Tap(90, 60));
		Assert.True(Application.quitCalled);
		Example.Menu();
		Assert.Equal(10, Tap(390, 60));
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void MenuCharacter_WrapsBackPastX1_3()
	{
		Example.Menu();
		// 300 frames are six seconds at Step 0.02.
		for(int i = 0; i < 300; i++) Example.Frame();
		Assert.InRange(Example.Player.transform.position.x, 0.3f, 0.4f);
	}

	[Fact]
	public void Teleport_StartsAndStopsItsAnimator()
	{
		Example.Level();
		Animator teleport = Get<Animator>("Teleport");
		Until(() => teleport.enabled);
		Assert.Equal(2, Get<Character>("Player").speedCam);
		float x = Example.Cam.transform.position.x;
		// 25 frames are half a second, so a shift of 1 matches a speedCam of 2.
		for(int i = 0; i < 25; i++) Example.Frame();
		Assert.Equal(x + 1, Example.Cam.transform.position.x, 3);
		Until(() => !teleport.enabled);
	}

	[Fact]
	public void Stoppers_DisableStopAnimatorAndCharacter()
	{
		Example.Level();
		Until(() => !Get<Stop>("Cube").enabled);
		Until(() => !Get<Animator>("Player").enabled);
		// Just short of Trigger Collider, which stands at x 23.
		Assert.InRange(Example.Player.transform.position.x, 22.5f, 23);
		Until(() => !Get<Character>("Player").enabled);
		float x = Example.Player.transform.position.x;
		Example.Frame();
		Assert.Equal(x, Example.Player.transform.position.x);
	}

	[Fact]
	public void Bridge_PutsThePlayerAtItsHeight()
	{
		Example.Level();
		Transform player = Example.Player.transform;
		Until(() => player.position.y > -4.4f);
		Assert.Equal(-3.986293f, player.position.y);
		Assert.Equal(0, player.position.z);
		// Up Bridge stands at x 26.
		Assert.InRange(player.position.x, 25.5f, 26);
	}
}
