/*
 * Drives the game as a player would: each test starts a scene through Host.Start, which builds it
 * and runs one frame, then plays moves or calls scripts and Engine directly, and checks objects,
 * PlayerPrefs, the render chain and the console log. BusStopTests follow a level from boarding to
 * winning, failing and crashing. LevelWorldTests check the level's props, camera, wheels and
 * effects, and AdTests check which ad network each visit or call reaches. PlayerPrefs and Engine's
 * lists are static and outlive a test, so a test that depends on a pref sets it before Host.Start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BusStopTests : Play
{
	[Fact]
	public void PassengersBoardAtEachStopAndTheFinalStopWinsTheLevel()
	{
		Host.Start(3);
		// Entering Stop1 puts the bus on the stop's position and sends OnTriggerEnter to both
		// sides, each given the other's collider.
		Do("click BtnOk", "enter Stop1");
		Assert.True(Get<Rigidbody>("Bus").isKinematic);
		Assert.Equal("walk", Get<Animation>("Stop1Passenger1").playing);
		// Host's wait of 3 seconds is round(3 / 0.02) = 150 frames: 149 in its loop and one more
		// after the move.
		Do("wait 3");
		Assert.Null(Find("Stop1Passenger1"));
		Assert.Equal(1, PlayerPrefs.GetInt("parkingSlot"));
		Assert.False(Get<Rigidbody>("Bus").isKinematic);
		// A served stop loses the Parking tag and has its renderer and collider switched off, but
		// the stop object itself stays.
		Assert.Equal("notparking", Find("Stop1").tag);
		Assert.False(Get<MeshRenderer>("Stop1").enabled);
		Assert.False(Get<BoxCollider>("Stop1").enabled);
		Assert.False(Shown("FinalStop"));
		Do("enter Stop2", "wait 3");
		Assert.True(Shown("FinalStop"));
		Do("enter FinalStop");
		Assert.True(Shown("Seated1"));
		// 2.9 s is 145 frames and 0.2 s another 10, so the dialog has to appear between 145 and
		// 155 frames after the enter move.
		Do("wait 2.9");
		Assert.False(Shown("SuccessDialog"));
		Do("wait 0.2");
		Assert.True(Shown("SuccessDialog"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalScore"));
	}

	[Fact]
	public void HittingADamagedObjectFailsTheLevel()
	{
		Host.Start(3);
		Do("click BtnOk");
		// Sent straight to the bus rather than through Host's hit, so only OnCollisionEnter goes
		// out and the rock hears nothing.
		Find("Bus").SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Rock") });
		Assert.True(Shown("FailedDialog"));
	}

	[Fact]
	public void CrashingLoadsGameOverAndOtherContactsDoNot()
	{
		PlayerPrefs.SetInt("Earning", 7);
		Host.Start(3);
		// hit sends OnCollisionEnter then OnCollisionStay to both sides; snow must leave Earning
		// and the loaded scene as they were.
		Do("hit Snow");
		Assert.Equal(7, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(3, Application.loadedLevel);
		PlayerPrefs.SetInt("Time", 9);
		Do("hit Rock");
		Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(0, PlayerPrefs.GetInt("Time"));
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}
}

public class LevelWorldTests : Play
{
	[Fact]
	public void LeavingPassengersWalkForwardAndGo()
	{
		Host.Start(3);
		// Seated1 starts inactive; once switched on, its scripts get Awake and Start on the next
		// frame.
		Find("Seated1").SetActive(true);
		Vector3 start = Find("Seated1").transform.position;
		Do("wait 2");
		// The speed of 1.5 set in Scenes.Seated, over 2 seconds, matches the 3 units along +Z.
		Near(start + Vector3.forward * 3, Find("Seated1").transform.position);
		Do("wait 2.9");
		Assert.Null(Find("Seated1"));
	}

	[Fact]
	public void StopPointerAimsAtTheCurrentStopThenTheEnd()
	{
		Host.Start(3);
		Assert.True(Aims("StopPointer", "Stop1"));
		PlayerPrefs.SetInt("parkingSlot", 1);
		Engine.Frame();
		Assert.True(Aims("StopPointer", "Stop2"));
		PlayerPrefs.SetInt("parkingSlot", 2);
		Engine.Frame();
		Assert.True(Aims("StopPointer", "FinalStop"));
	}

	[Fact]
	public void PointerTurnsToPointTwo()
	{
		Host.Start(3);
		Assert.True(Aims("Pointer", "Stop1"));
		Do("click ChangeDirection");
		Assert.True(Aims("Pointer", "FinalStop"));
	}

	[Fact]
	public void EnteringTheArrowZoneHidesTheArrow()
	{
		Host.Start(3);
		Do("enter ArrowZone");
		Assert.False(Shown("Arrow"));
	}

	[Fact]
	public void CameraFollowsThenOrbitsThenStaysOnC()
	{
		Host.Start(3);
		Near(new Vector3(0, 10f / 3, -10), Find("Camera").transform.position);
		Assert.True(Aims("Camera", "Bus"));
		Do("key C");
		Near(new Vector3(0, 0, -10), Find("Camera").transform.position);
		Do("key C", "enter ArrowZone");
		Near(new Vector3(0, 0, -10), Find("Camera").transform.position);
		Do("key C");
		Near(new Vector3(0, 10f / 3, 0), Find("Camera").transform.position);
	}

	[Fact]
	public void AntiRollPushesTheCompressedWheelUpAndTheOtherDown()
	{
		Host.Start(3);
		Transform left = Find("WheelL").transform, right = Find("WheelR").transform;
		// The left wheel at y 0.3 and the right at 0.5 are both within the 0.7 ground reach;
		// forces are keyed by each wheel's position.
		left.position = new Vector3(-1, 0.3f, 0);
		Rigidbody body = Get<Rigidbody>("Bus");
		// Cleared so that only this frame's forces are counted, since Rigidbody keeps summing per
		// position.
		body.forces.Clear();
		Engine.Frame();
		Near(new Vector3(0, 2500, 0), body.forces[left.position]);
		Near(new Vector3(0, -2500, 0), body.forces[right.position]);
	}

	[Fact]
	public void AntiRollPushesOnlyAtGroundedWheels()
	{
		Host.Start(3);
		Transform left = Find("WheelL").transform, right = Find("WheelR").transform;
		// y 1 is above radius 0.3 plus suspension 0.4, so GetGroundHit is false for the right
		// wheel and it gets no entry.
		right.position = new Vector3(1, 1, 0);
		Rigidbody body = Get<Rigidbody>("Bus");
		body.forces.Clear();
		Engine.Frame();
		Near(new Vector3(0, 2500, 0), body.forces[left.position]);
		Assert.Single(body.forces);
	}

	[Fact]
	public void SnowSplashesWhileTouched()
	{
		Host.Start(3);
		Do("hit Snow");
		Assert.True(Shown("Splash"));
		Do("leave Snow");
		Assert.False(Shown("Splash"));
	}

	[Fact]
	public void ReturnSavesANumberedScreenshot()
	{
		PlayerPrefs.SetInt("Screen", 4);
		Host.Start(3);
		Do("key Return");
		// The pref value 4 names the file, then the pref goes up by one.
		Assert.True(File.Exists("transport4.png"));
		Assert.Equal(5, PlayerPrefs.GetInt("Screen"));
		Assert.Contains("at 3x", log.ToString());
		File.Delete("transport4.png");
	}

	[Fact]
	public void TheFrameGoesThroughEachEffectsMaterial()
	{
		Host.Start(3);
		TwirlEffect twirl = Get<TwirlEffect>("Camera");
		VortexEffect vortex = Get<VortexEffect>("Camera");
		// The order is the camera's component order: Frame chains OnRenderImage through Running(),
		// and each Blit appends its material to the source's list.
		Assert.Equal(new[] { Get<SepiaToneEffect>("Camera").material, twirl.material, vortex.material }, Engine.screen.passes);
		Assert.Equal(50f, twirl.material.values["angle"]);
		Assert.Equal(twirl.center, twirl.material.values["center"]);
		Assert.Equal(vortex.radius, vortex.material.values["radius"]);
	}

	[Fact]
	public void SceneryAndTyresTurnAndTheBeaconShiftsColour()
	{
		Host.Start(3);
		Vector3 swarm = Forward("Swarm"), tyre = Forward("TyreL"), tyre2 = Forward("TyreR");
		Assert.True(Get<MeshRenderer>("Beacon").material.color.r > 0.9f);
		Do("wait 1");
		// Swarm speed 20 over 1 second, 50 frames of 0.02, gives 20 degrees.
		Assert.InRange(Angle(swarm, Forward("Swarm")), 19.5f, 20.5f);
		Assert.InRange(Angle(tyre, Forward("TyreL")), 99.5f, 100.5f);
		// 5 degrees a frame for 50 frames: 250 degrees round, 110 between the two.
		Assert.InRange(Angle(tyre2, Forward("TyreR")), 109.5f, 110.5f);
		Assert.True(Get<MeshRenderer>("Beacon").material.color.g > 0.9f);
	}
}

public class AdTests : Play
{
	// Which network showed an ad while the moves were played.
	string Shows(System.Action moves)
	{
		log.GetStringBuilder().Clear();
		moves();
		// Single fails unless exactly one network's marker is in the log for these moves.
		return new[] { "Leadbolt: show", "AdMob", "Unity Ads: show", "Chartboost: show" }.Single(log.ToString().Contains);
	}

	string Visit(int scene)
	{
		return Shows(() => Host.Start(scene));
	}

	[Fact]
	public void NetworksTakeTurnsOnTheirFlags()
	{
		// Each Visit is a fresh Host.Start of that scene, so repeated visits to the same scene
		// show which network each load picks in turn.
		Assert.Equal(new[] { "Leadbolt: show", "AdMob", "Leadbolt: show" }, new[] { 0, 0, 0 }.Select(Visit));
		Assert.Equal(new[] { "AdMob", "Unity Ads: show" }, new[] { 1, 1 }.Select(Visit));
		Assert.Equal(new[] { "Unity Ads: show", "AdMob" }, new[] { 2, 2 }.Select(Visit));
		Host.Start(3);
		Do("click BtnOk");
		Assert.Equal("Chartboost: show", Shows(() => Do("click Btn_Paused", "click Btn_Resume")));
		Assert.Equal("AdMob", Shows(() => Do("click Btn_Paused", "click Btn_Resume")));
		Assert.Equal("Leadbolt: show", Shows(AdsTest.LoadAdnetwork));
		Assert.Equal("AdMob", Shows(AdsTest.LoadAdnetwork));
	}

	[Fact]
	public void EachCallAsksItsNetwork()
	{
		AdsTest.InitializAds();
		AdsTest._ShowAdmobIntertitial();
		AdsTest._ShowChartboostIntertitial();
		AdsTest._ShowLeadboltIntertestial();
		AdsTest._LoadChartboostGameOver();
		AdsTest.LoadLeadbolt();
		AdsTest.LoadLeadBolt();
		AdsTest.ExitDialog();
		AdsTest.MoreApps();
		AdsTest.RateUs();
		string text = log.ToString();
		foreach (string line in new[] { "Etcetera: start text to speech", "Chartboost: init", "AdMob: interstitial", "Chartboost: show interstitial at Default", "Leadbolt: show module inapp", "Chartboost: cache interstitial at Default", "Etcetera: alert Alert: Are You Sure You Want to Exit?", "open market://search", "open market://details?id=" + AdsTest._AppPackage })
			Assert.Contains(line, text);
		// Splitting on a phrase gives one more piece than it has matches, hence the minus one.
		Assert.Equal(3, text.Split("Leadbolt: start session").Length - 1);
		Assert.Equal(3, text.Split("Leadbolt: cache module inapp").Length - 1);
	}
}
