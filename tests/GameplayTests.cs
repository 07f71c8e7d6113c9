/*
 * Exercises gameplay components one at a time on an empty scene: each test sets public fields by
 * hand, runs engine frames, and compares exact colours, scales, angles, sounds or the stored state
 * of one-off events.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	[Theory]
	[InlineData(LevelType.DriftBurner)]
	[InlineData(LevelType.Tutorial)]
	public void CheckpointIsAchievedOnceWhenTheCarComesClose(LevelType level)
	{
		LevelsManager.CurrentLevel = new Level { type = level };
		Add<ResourcesManager>();
		Garage();
		SoundManager sound = Sound();
		DriftBurnerManager driftBurner = Add<DriftBurnerManager>();
		TutorialManager tutorial = Add<TutorialManager>();
		Spoot spoot = Add<Spoot>();
		// A negative checkpoint: after the first frame, with no car near, its sign is expected to
		// be tinted blue (0, 0.294, 1).
		spoot.positive = false;
		spoot.sign = Tinted("sign");
		spoot.sign.AddComponent<MeshSpoot>();
		spoot.choragiew = Tinted("flag");
		spoot.transform.position = new Vector3(0f, 0f, 10f);
		Engine.Frame(0.1f);
		Assert.Equal(new Color(0f, 0.29411766f, 1f, 1f), spoot.sign.renderer.material.GetColor("_TintColor"));
		Assert.False(sound.Checkpoint_source.isPlaying);
		// The sign stands at z 10; the car moved to z 6 is 4 units away, close enough to achieve
		// the checkpoint within two frames.
		CurrentCar.transform.position = new Vector3(0f, 0f, 6f);
		Frames(2);
		Assert.True(sound.Checkpoint_source.isPlaying);
		Assert.Equal(new Color(0.1f, 1f, 0.33f, 1f), spoot.sign.renderer.material.GetColor("_TintColor"));
		// Which manager's collected list receives the checkpoint depends on the level type; the
		// other list must stay empty.
		Assert.Equal(new[] { spoot }, level == LevelType.DriftBurner ? driftBurner.collected : tutorial.collected);
		Assert.Empty(level == LevelType.DriftBurner ? tutorial.collected : driftBurner.collected);
		Assert.True(spoot.sign.GetComponent<MeshSpoot>().achieved);
		Assert.False(spoot.choragiew.activeSelf);
		// Ten more frames, one second, should destroy the checkpoint, which then compares equal to
		// null.
		Frames(10);
		Assert.True(spoot == null);
	}

	[Fact]
	public void SpinBarScalesWithTheSpin()
	{
		DriftOutput.currentSpinPoint = 0.5f;
		SpinBar bar = Add<SpinBar>();
		Engine.Frame(0.1f);
		Assert.Equal(15f, bar.transform.localScale.x);
	}

	[Fact]
	public void HudArrowTurnsTowardItsCheckpointAndBlinks()
	{
		SpootArrowOnHud hud = Add<SpootArrowOnHud>();
		GameObject arrow = Tinted("arrow");
		arrow.transform.parent = hud.transform;
		hud.attractor = new GameObject("checkpoint");
		// The target is 10 to the right and 10 ahead, so yaw is atan2(10, 10) = 45 degrees; the
		// asserted pitch of 0 leaves its height of 5 out.
		hud.attractor.transform.position = new Vector3(10f, 5f, 10f);
		Engine.Frame(0.1f);
		Assert.Equal(45f, hud.transform.rotation.eulerAngles.y, 3);
		Assert.Equal(0f, hud.transform.rotation.eulerAngles.x);
		Assert.Equal(new Color(1f, 0.019607844f, 0.05f, 0.7921569f), arrow.renderer.material.color);
		Engine.Frame(0.3f);
		Assert.Equal(new Color(0.2f, 0.3529412f, 0.33f, 0.4f), arrow.renderer.material.color);
	}

	[Fact]
	public void StarsShowTheFirstOnes()
	{
		Stars stars = Add<Stars>();
		stars.stars = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3") };
		stars.Setup(2);
		Assert.Equal(new[] { true, true, false }, stars.stars.Select(star => star.activeSelf));
	}

	[Fact]
	public void SnapDistanceIsTheHeightBetweenItsPoints()
	{
		Snap snap = Add<Snap>();
		snap.snap0 = new GameObject("0").transform;
		snap.snap1 = new GameObject("1").transform;
		snap.snap0.localPosition = new Vector3(5f, 1f, 0f);
		snap.snap1.localPosition = new Vector3(0f, 3.5f, 2f);
		// Only heights count: 3.5 - 1 = 2.5, whatever the x and z offsets.
		Assert.Equal(2.5f, snap.distance);
	}

	[Theory]
	[InlineData(GameplayManager.GameplayMode.TIME_ATACK, true)]
	[InlineData(GameplayManager.GameplayMode.NORMAL, false)]
	public void SummaryShowsTheTimeAttackObjectOnlyInTimeAttack(GameplayManager.GameplayMode mode, bool shown)
	{
		Add<GameplayManager>().type = mode;
		// Added inactive so the time-attack object is in place before the enable that shows or
		// hides it.
		SummaryControler summary = Add<SummaryControler>(false);
		summary.OnTimeAtackObject = new GameObject("time attack");
		summary.gameObject.SetActive(true);
		Assert.Equal(shown, summary.OnTimeAtackObject.activeSelf);
	}

	[Fact]
	public void EngineSynthFillsEachAudioBuffer()
	{
		Sinus sinus = Add<Sinus>();
		sinus.gain = new[] { 100f };
		sinus.f = new[] { 2f, 3f };
		// Cleared first so the checks see only what one 0.02 s frame writes: over 100 distinct
		// samples, all within -2..2.
		Array.Clear(Engine.audioBuffer);
		Engine.Frame(0.02f);
		Assert.True(Engine.audioBuffer.Distinct().Count() > 100);
		Assert.All(Engine.audioBuffer, sample => Assert.InRange(sample, -2f, 2f));
	}

	[Fact]
	public void SingleEventIsNewOnlyInALaterSessionUntilConsumed()
	{
		// Neither a first install nor a restart counts as first time; only a new version string
		// does, until it is consumed.
		Assert.False(new SingleEvent("intro", "v1").firstTime);
		NewLaunch();
		Assert.False(new SingleEvent("intro", "v1").firstTime);
		SingleEvent update = new SingleEvent("intro", "v2");
		Assert.True(update.firstTime);
		update.Consume();
		Assert.False(update.firstTime);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(22, false)]
	[InlineData(24, true)]
	public void DailyEventIsAvailableAgainAfter23Hours(int consumedHoursAgo, bool available)
	{
		// The key is ltSEP plus the name, holding DateTime.ToBinary; 22 hours ago still blocks the
		// event, and 24 hours frees it again.
		if(consumedHoursAgo > 0) PlayerPrefs.SetString("ltSEPDbonus", DateTime.Now.AddHours(-consumedHoursAgo).ToBinary().ToString());
		Assert.Equal(available, new SingleEventPerDay("bonus").Available);
	}
}
