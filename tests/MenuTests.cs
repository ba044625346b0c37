/*
 * Exercises the menu, sound, dialogue and task scripts through the Scene helper. Each test calls
 * Scene.Fresh, which resets the engine, the shared static flags and the prefs file. It then adds
 * objects carrying the components under test, drives frames, taps, touches or Escape presses, and
 * checks active flags, AppController statics, the loaded level and audio state. Because the
 * scripts share static state, the assembly attribute turns off parallel runs, and every test must
 * call Scene.Fresh before adding objects.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	/// <summary>
	/// Reads each object's own active flag in list order, so the compared arrays line up with model
	/// indexes.
	/// </summary>
	static bool[] Shown(GameObject[] list) {
		return list.Select(go => go.activeSelf).ToArray();
	}

	/// <summary>
	/// Builds a play button for level 2 and runs one frame so its Start has run before a tap;
	/// callers may still change LevelNumber afterwards.
	/// </summary>
	static LevelChange Play() {
		LevelChange play = Scene.Add<LevelChange>("play");
		play.LevelNumber = 2;
		Scene.Frames();
		return play;
	}

	[Fact]
	public void ScreenScalingMapsTheDesignSpaceBothWays() {
		// With a 1080x1920 screen the design space scales by 1.5 each way: 360 maps to 540, and
		// 540 maps back to 360.
		Screen.width = 1080;
		Screen.height = 1920;
		Assert.Equal(540f, AppController.getMWidth(360));
		Assert.Equal(960f, AppController.getMHeight(640));
		Assert.Equal(360f, AppController.getRWidth(540));
		Assert.Equal(640f, AppController.getRHeight(960));
	}

	[Fact]
	public void TappingAModelButtonShowsOnlyThatModel() {
		AudioSource click = Scene.Fresh();
		GameObject[] models = Scene.Many(4);
		GameObject nail = Scene.Add("nail", 100, 100);
		GeekSelection button = Scene.Add<GeekSelection>("model1", 1, -3);
		button.modelNumber = 1;
		button.Models = models;
		button.nail = nail;
		Scene.Frames();
		// Before any tap, index 3 is shown, matching the modelNumber of 3 that Scene.Fresh sets.
		Assert.Equal(new[] { false, false, false, true }, Shown(models));
		Scene.Tap(button.gameObject);
		Assert.Equal(1, AppController.modelNumber);
		Assert.Equal(new[] { false, true, false, false }, Shown(models));
		Assert.Equal("mg", nail.GetComponent<SpriteRenderer>().sortingLayerName);
		Assert.True(click.isPlaying);
	}

	[Fact]
	public void TheChosenModelIsShownInTheNextScene() {
		Scene.Fresh();
		// modelNumber 2 picks the third of four models, index 2, when the loader starts.
		AppController.modelNumber = 2;
		loadingModel loader = Scene.Add<loadingModel>("loader");
		loader.model = Scene.Many(4);
		Scene.Frames();
		Assert.Equal(new[] { false, false, true, false }, Shown(loader.model));
	}

	[Fact]
	public void AnimationEventsHideTheHandAndLiftTheNail() {
		Scene.Fresh();
		GameObject hand = Scene.Add("hand");
		hand.AddComponent<handDeactivationAnimation>();
		nailActivationDactivation nailAnim = Scene.Add<nailActivationDactivation>("nailAnim");
		nailAnim.nail = Scene.Add("nail");
		Scene.Frames();
		// Calls the animation-event methods by name, as an animation clip would, using the names
		// exactly as the scripts spell them.
		hand.SendMessage("deavtivate");
		nailAnim.gameObject.SendMessage("nailLayer");
		Assert.False(hand.activeSelf);
		Assert.Equal("fg", nailAnim.nail.GetComponent<SpriteRenderer>().sortingLayerName);
	}

	[Fact]
	public void TappingPlayLoadsItsLevel() {
		AudioSource click = Scene.Fresh();
		LevelChange play = Play();
		Scene.Tap(play.gameObject);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(AppController.chartBoostMainMenu);
		Assert.True(click.isPlaying);
		Assert.Null(GameObject.Find("play"));

		Scene.Fresh();
		play = Play();
		play.LevelNumber = 4;
		// Drives the two steps separately: soundPlay starts the shared Sounds source, and
		// changeLevel followed by a frame loads level 4.
		play.gameObject.SendMessage("soundPlay");
		Assert.True(GameObject.Find("Sounds").audio.isPlaying);
		play.changeLevel();
		Scene.Frames();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PlayIsHeldByEachOfItsBlocks() {
		// Each action sets one of four static flags that must keep a tap on play from loading.
		// Scene.Fresh in the loop resets all of them, so each block is tried alone and the level
		// stays at -1, as after Scene.Fresh.
		System.Action[] blocks = {
			() => AppController.isDialogue = true,
			() => EscapeScript.isRatus = true,
			() => btnShowScroller.isclickAlow = false,
			() => selection.isClickAllow = false,
		};
		foreach (System.Action block in blocks) {
			Scene.Fresh();
			LevelChange play = Play();
			block();
			Scene.Tap(play.gameObject);
			Assert.Equal(-1, Application.loadedLevel);
		}
	}

	[Fact]
	public void TheLastSceneShowsAChartboostInterstitialWhenCachedElseAdMobs() {
		Scene.Fresh();
		Scene.Add<GoogleMobileAdsDemoScript>("AdMob", 100, 100);
		LevelChange play = Play();
		play.isLastScene = true;
		// With an interstitial cached at GameLoopEnd, the tap shows Chartboost and sets
		// chartBoost. The second run caches nothing, so AdMob shows instead and level 2 still
		// loads.
		Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
		AppController.chartBoost = false;
		Scene.Tap(play.gameObject);
		Assert.True(AppController.chartBoost);
		Assert.Contains("Chartboost interstitial shown at GameLoopEnd", Debug.logged);
		Assert.DoesNotContain("AdMob interstitial shown", Debug.logged);

		Scene.Fresh();
		Scene.Add<GoogleMobileAdsDemoScript>("AdMob", 100, 100);
		play = Play();
		play.isLastScene = true;
		Scene.Tap(play.gameObject);
		Assert.Contains("AdMob interstitial shown", Debug.logged);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheLevelChangesAfterItsDelay() {
		Scene.Fresh();
		changeLevel timer = Scene.Add<changeLevel>("timer");
		timer.sceneNum = 3;
		timer.TimeDelay = 1;
		// With a delay of 1 s, three 0.25 s frames (0.75 s) do not load anything; two more bring
		// the total to 1.25 s and level 3 loads.
		Scene.Frames(3, 0.25f);
		Assert.Equal(-1, Application.loadedLevel);
		Scene.Frames(2, 0.25f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheSoundButtonFlipsTheSound() {
		Scene.Fresh();
		btnMusicClick toggle = Scene.Add<btnMusicClick>("music");
		toggle.On = new Sprite();
		toggle.Off = new Sprite();
		Scene.Frames();
		Assert.Same(toggle.On, toggle.GetComponent<SpriteRenderer>().sprite);
		Assert.True(toggle.audio.isPlaying);
		Scene.Tap(toggle.gameObject);
		Assert.False(AppController.isSound);
		Assert.Same(toggle.Off, toggle.GetComponent<SpriteRenderer>().sprite);
		Assert.False(toggle.audio.isPlaying);
	}

	[Fact]
	public void TheSoundButtonStartsSilentWhenTheSoundIsOff() {
		Scene.Fresh();
		AppController.isSound = false;
		btnMusicClick toggle = Scene.Add<btnMusicClick>("music");
		toggle.Off = new Sprite();
		// The source is started by hand, so the test can see that Start stops it when isSound is
		// false.
		toggle.audio.Play();
		Scene.Frames();
		Assert.Same(toggle.Off, toggle.GetComponent<SpriteRenderer>().sprite);
		Assert.False(toggle.audio.isPlaying);
		Scene.Tap(toggle.gameObject);
		Assert.True(AppController.isSound);
		Assert.True(toggle.audio.isPlaying);
	}

	[Fact]
	public void EscapeOpensAndClosesTheRateUsDialogueAndItsButtonQuits() {
		Scene.Fresh();
		EscapeScript escape = Scene.Add<EscapeScript>("escape");
		GameObject dialogue = Scene.Add("ratus", 100, 100);
		btnCancel cancel = Scene.Add<btnCancel>("cancel", 0, -2, dialogue);
		cancel.parent = dialogue;
		escape.ratusDialogue = dialogue;
		dialogue.SetActive(false);
		Scene.Frames();
		// The first Escape opens the dialogue and sets isRatus; the second closes it and clears
		// the flag.
		Scene.Escape();
		Assert.True(dialogue.activeSelf);
		Assert.True(EscapeScript.isRatus);
		Scene.Frames();
		Scene.Escape();
		Assert.False(dialogue.activeSelf);
		Assert.False(EscapeScript.isRatus);
		// A third Escape reopens the dialogue so its cancel button, a child of the dialogue, can
		// be tapped; that tap requests quit.
		Scene.Escape();
		Scene.Frames();
		Scene.Tap(cancel.gameObject);
		Assert.True(Application.quitRequested);
		dialogue.SetActive(false);
		Assert.False(EscapeScript.isRatus);
	}

	[Fact]
	public void TheGameCountIsSavedAndReadBackAtTheNextStart() {
		Scene.Fresh();
		// Scene.Fresh leaves gamePlayed at 1 and the counter raises it to 2. While the counter's
		// sound plays, the GamePlayM music is muted, and deactivating the counter restores full
		// volume.
		AudioSource music = Scene.Add("GamePlayM").audio;
		gamePlayCount counter = Scene.Add<gamePlayCount>("counter");
		Scene.Frames();
		Assert.Equal(2, AppController.gamePlayed);
		Assert.Equal(0f, music.volume);
		Assert.True(counter.audio.isPlaying);
		counter.gameObject.SetActive(false);
		Assert.Equal(1f, music.volume);

		// Reusing the prefs path across Scene.Fresh acts as a restart, so AppController reads back
		// the saved 2; the third part gets a new prefs file and yields 1.
		string saved = PlayerPrefs.path;
		Scene.Fresh();
		PlayerPrefs.path = saved;
		Scene.Add<AppController>("app");
		Scene.Frames();
		Assert.Equal(2, AppController.gamePlayed);

		Scene.Fresh();
		Scene.Add<AppController>("app");
		Scene.Frames();
		Assert.Equal(1, AppController.gamePlayed);
	}

	[Fact]
	public void SoundsPlayOnlyWhileTheSoundIsOn() {
		Scene.Fresh();
		Scene.Frames();
		AudioSource source = GameObject.Find("Sounds").audio;
		// playClip loops by default and takes clip 1 of the four that Fresh supplied. With isSound
		// off, the call with loop false neither plays nor changes loop.
		soundHandLer.playClip(1);
		Assert.Same(source.GetComponent<soundHandLer>().sound[1], source.clip);
		Assert.True(source.loop);
		Assert.True(source.isPlaying);
		soundHandLer.stopSound();
		Assert.False(source.isPlaying);

		AppController.isSound = false;
		soundHandLer.playClip(2, false);
		Assert.False(source.isPlaying);
		Assert.True(source.loop);
	}

	[Fact]
	public void TheScreenNeverSleepsAndTheCameraIsPortrait() {
		Scene.Fresh();
		// Aspect starts at 1, so the check shows that multiRez set it to 0.5625, that is 9/16.
		Camera.main.aspect = 1;
		Scene.Add<multiRez>("rez");
		Scene.Frames();
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(0.5625f, Camera.main.aspect);
	}

	[Fact]
	public void TheOpeningDrawStartsOnATapAndHintsAfterThreeSeconds() {
		Scene.Fresh();
		opningDraw draw = Scene.Add<opningDraw>("draw");
		draw.hand = Scene.Add("hand", 100, 100);
		draw.hand.SetActive(false);
		// Seven half-second frames pass 3 s, so the hint hand is up. The tap then hides it, fires
		// the start trigger once and plays the sound.
		Scene.Frames(7, 0.5f);
		Assert.True(draw.hand.activeSelf);
		Scene.Tap(draw.gameObject);
		Assert.False(draw.hand.activeSelf);
		Assert.Equal(new[] { "start" }, draw.GetComponent<Animator>().triggers);
		Assert.True(draw.audio.isPlaying);
	}

	[Fact]
	public void TheWaterSoundPlaysAtStart() {
		Scene.Fresh();
		waterAnimSound water = Scene.Add<waterAnimSound>("water");
		Scene.Frames();
		Assert.True(water.audio.isPlaying);
	}

	/// <summary>
	/// Builds an unlockScene with count task flags and a hidden next-scene indicator, then runs a
	/// frame so Start has run.
	/// </summary>
	static unlockScene Tasks(int count) {
		unlockScene tasks = Scene.Add<unlockScene>("tasks", 100, 100);
		tasks.IsWorkDone = new bool[count];
		tasks.NextSceneIndication = Scene.Add("next", 100, 100);
		tasks.NextSceneIndication.SetActive(false);
		Scene.Frames();
		return tasks;
	}

	[Fact]
	public void TheSceneCompletesOnlyWhenEveryTaskIsDone() {
		Scene.Fresh();
		unlockScene tasks = Tasks(3);
		// Iscomplete is static and Scene.Fresh does not reset it, so it is cleared here before
		// checking that completion sets it.
		showHint.Iscomplete = false;
		tasks.UpdateStatus(0);
		tasks.UpdateStatus(2);
		Scene.Frames();
		Assert.False(tasks.NextSceneIndication.activeSelf);
		// Marking the last task does not show the indicator at once. The next frame shows it and
		// also resets every flag to false.
		tasks.UpdateStatus(1);
		Assert.False(tasks.NextSceneIndication.activeSelf);
		Scene.Frames();
		Assert.True(tasks.NextSceneIndication.activeSelf);
		Assert.True(showHint.Iscomplete);
		Assert.Equal(new[] { false, false, false }, tasks.IsWorkDone);

		// Deactivating and reactivating the object clears the task flag set just before.
		tasks.UpdateStatus(1);
		tasks.gameObject.SetActive(false);
		tasks.gameObject.SetActive(true);
		Assert.False(tasks.IsWorkDone[1]);
	}

	[Fact]
	public void TheHintHandPointsAtTheFirstUnfinishedTaskNotSkipped() {
		Scene.Fresh();
		unlockScene tasks = Tasks(3);
		tasks.UpdateStatus(0);
		showHint hint = Scene.Add<showHint>("hint", 100, 100);
		hint.Hand = Scene.Add("hand", 100, 100);
		hint.Hand.SetActive(false);
		hint.unlcScene = tasks.gameObject;
		// Task 0 is done and index 1 is skipped, so the hint moves to position index 2, x 3. With
		// timeDelay 1, three 0.25 s frames are too few and five are enough.
		hint.position = new[] { new Vector2(1, 1), new Vector2(2, 2), new Vector2(3, 3) };
		hint.SkipIndex.Add(1);
		hint.timeDelay = 1;
		Scene.Frames(3, 0.25f);
		Assert.False(hint.Hand.activeSelf);
		Scene.Frames(2, 0.25f);
		Assert.True(hint.Hand.activeSelf);
		Assert.Equal(3f, hint.transform.position.x);
		// A stationary touch anywhere hides the hand again.
		Scene.Touch(new Vector2(10, 10), TouchPhase.Stationary);
		Assert.False(hint.Hand.activeSelf);
	}
}
