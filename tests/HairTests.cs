/*
 * Drives the hair and colour scripts through the stub engine, one small scene per test. Each test
 * starts with Scene.Fresh, builds objects with Scene.Add and the builders here, and calls
 * Scene.Frames. It then acts through Scene.Tap, Scene.Touch, SendMessage or a direct call, and
 * asserts on the objects and on static fields such as selection.isClickAllow and the AppController
 * values. Tests set those statics themselves to reach a case. Helpers that a script only shows or
 * finds sit at (100, 100) or start inactive, so a test can see them turned on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HairTests {
	/// <summary>
	/// Both panels start inactive, so the test can tell which one a tap turned on.
	/// </summary>
	static selection Area(bool isHair, float x) {
		selection area = Scene.Add<selection>(isHair ? "hairArea" : "colorArea", x, 0);
		area.isHair = isHair;
		area.hairScroller = Scene.Add("hairScroller", 100, 100);
		area.hand = Scene.Add("hand", 100, 100);
		area.hairScroller.SetActive(false);
		area.hand.SetActive(false);
		return area;
	}

	/// <summary>
	/// Tapping the colour area first shows its hand and sets the Sounds clip to sound[2]. The hair
	/// area opens its scroller and clears isClickAllow. With a style chosen but isClickAllow false,
	/// a tap loads nothing (level stays -1); once allowed, it loads level 6 and clears isClickAllow
	/// again.
	/// </summary>
	[Fact]
	public void TheHairAreaOpensTheScrollerAndTheOtherAreaNeedsAStyle() {
		AudioSource click = Scene.Fresh();
		selection hair = Area(true, -1);
		selection other = Area(false, 1);
		Scene.Frames();
		Scene.Tap(other.gameObject);
		Assert.True(other.hand.activeSelf);
		Assert.Same(GameObject.Find("Sounds").GetComponent<soundHandLer>().sound[2], GameObject.Find("Sounds").audio.clip);
		Scene.Tap(hair.gameObject);
		Assert.True(hair.hairScroller.activeSelf);
		Assert.False(selection.isClickAllow);
		selection.isHairSelected = true;
		Scene.Tap(other.gameObject);
		Assert.Equal(-1, Application.loadedLevel);
		selection.isClickAllow = true;
		Scene.Tap(other.gameObject);
		Assert.Equal(6, Application.loadedLevel);
		Assert.False(selection.isClickAllow);
		Assert.True(click.isPlaying);
	}

	[Fact]
	public void TheSelectionPanelsCloseButtonAllowsSelectionAgain() {
		AudioSource click = Scene.Fresh();
		closingSelection close = Scene.Add<closingSelection>("close");
		close.parent = Scene.Add("panel", 100, 100);
		Scene.Frames();
		selection.isClickAllow = false;
		Scene.Tap(close.gameObject);
		Assert.True(selection.isClickAllow);
		Assert.False(close.parent.activeSelf);
		Assert.True(click.isPlaying);
	}

	/// <summary>
	/// Each model list has two entries and the tests set modelNumber 1, so index 1 is the one a tap
	/// changes; number 4 is what a tap should store as hairNumber.
	/// </summary>
	static listnerHair Style(float x, int unlockNumber, unlockScene tasks) {
		listnerHair style = Scene.Add<listnerHair>("style" + x, x, 0);
		Scene.Add("lock", 100, 100, style.gameObject);
		style.Image = new Sprite();
		style.listner = Scene.Many(2);
		style.listnerSelection = Scene.Many(2);
		style.hairColor = Scene.Many(2);
		style._unlockScene = tasks.gameObject;
		style.parent = Scene.Add("panel", 100, 100);
		style.unlockNumber = unlockNumber;
		style.number = 4;
		return style;
	}

	/// <summary>
	/// The style with unlockNumber 3 only asks for a purchase with toPlay 2. The open one stores
	/// style 4, moves its sprite from listner[1] to listnerSelection[1], and clears hairColor[1]
	/// and AppController.hairColor to -1. It also marks task 0 done and closes its panel.
	/// </summary>
	[Fact]
	public void AHairStyleIsDrawnOnTheChosenModelAndClearsTheColour() {
		Scene.Fresh();
		AppController.modelNumber = 1;
		AppController.hairColor = 2;
		unlockScene tasks = Scene.Add<unlockScene>("tasks", 100, 100);
		tasks.IsWorkDone = new bool[2];
		listnerHair open = Style(-1, 1, tasks);
		listnerHair locked = Style(1, 3, tasks);
		open.listner[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
		open.hairColor[1].GetComponent<SpriteRenderer>().sprite = new Sprite();
		open.listnerSelection[1].SetActive(false);
		Scene.Frames();
		Scene.Tap(locked.gameObject);
		Assert.Equal(2, AppController.toPlay);
		Assert.True(AppController.showPurchaseDialogue);
		AppController.showPurchaseDialogue = false;
		Scene.Tap(open.gameObject);
		Assert.Equal(4, AppController.hairNumber);
		Assert.Null(open.listner[1].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(open.Image, open.listnerSelection[1].GetComponent<SpriteRenderer>().sprite);
		Assert.True(open.listnerSelection[1].activeSelf);
		Assert.Null(open.hairColor[1].GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(-1, AppController.hairColor);
		Assert.True(tasks.IsWorkDone[0]);
		Assert.False(open.parent.activeSelf);
		Assert.True(selection.isHairSelected);
	}

	static colorSelection Bowl(float x) {
		colorSelection bowl = Scene.Add<colorSelection>("bowl" + x, x, 0);
		bowl.BowlColor = Scene.Add("bowlColor", 100, 100);
		bowl.BowlColor.GetComponent<SpriteRenderer>().sprite = new Sprite();
		bowl.hairColor = new Sprite();
		bowl.colorNumber = 5;
		bowl.model = Scene.Add("model", 100, 100);
		bowl.model.SetActive(false);
		return bowl;
	}

	/// <summary>
	/// The animation events are sent by hand in clip order. atAnimStart lifts the bowl to sorting
	/// order 4, and startFilling shows the colour at alpha 0 and triggers the fill's click.
	/// DipSound plays Sounds, and atAnimEnd stores colorNumber 5, shows the model and drops back to
	/// order 2. The other bowl ignores taps until then.
	/// </summary>
	[Fact]
	public void AColourBowlAnimatesAndStoresItsColour() {
		Scene.Fresh();
		AudioSource water = Scene.Add("waterTabAnim", 100, 100).audio;
		colorSelection bowl = Bowl(-1);
		colorSelection other = Bowl(1);
		Scene.Frames();
		Assert.Equal(0f, water.volume);
		Assert.Null(bowl.BowlColor.GetComponent<SpriteRenderer>().sprite);
		Scene.Tap(bowl.gameObject);
		Scene.Tap(other.gameObject);
		Assert.Equal(new[] { "click" }, bowl.GetComponent<Animator>().triggers);
		Assert.Empty(other.GetComponent<Animator>().triggers);

		bowl.gameObject.SendMessage("atAnimStart");
		Assert.Equal(4, bowl.GetComponent<SpriteRenderer>().sortingOrder);
		bowl.gameObject.SendMessage("startFilling");
		SpriteRenderer filling = bowl.BowlColor.GetComponent<SpriteRenderer>();
		Assert.Same(bowl.hairColor, filling.sprite);
		Assert.Equal(new Color(1, 1, 1, 0), filling.color);
		Assert.Equal(new[] { "click" }, bowl.BowlColor.GetComponent<Animator>().triggers);
		bowl.gameObject.SendMessage("DipSound");
		Assert.True(GameObject.Find("Sounds").audio.isPlaying);
		bowl.gameObject.SendMessage("atAnimEnd");
		Assert.Equal(5, AppController.hairColor);
		Assert.True(bowl.model.activeSelf);
		Assert.Equal(2, bowl.GetComponent<SpriteRenderer>().sortingOrder);
		Scene.Tap(other.gameObject);
		Assert.Equal(new[] { "click" }, other.GetComponent<Animator>().triggers);
		bowl.gameObject.SetActive(false);
		Assert.Equal(0.14f, water.volume);
	}

	// A registering loadingHairColor, as the colour scene has it, with its two tasks.
	static loadingHairColor Registered() {
		loadingHairColor register = Scene.Add<loadingHairColor>("hairColor", 100, 100);
		// With path hair/h, style 2 and colour 5, the expected sprite name is hair/h2 (5);
		// Resources.Load names what it returns by the path it was given.
		register.path = "hair/h";
		register.unlockSceneGOb = Scene.Add("tasks", 100, 100);
		register.unlockSceneGOb.AddComponent<unlockScene>().IsWorkDone = new bool[2];
		return register;
	}

	/// <summary>
	/// GameObject.Find returns only active objects still in the scene, so the two null asserts hold
	/// whether the panel was destroyed or turned off.
	/// </summary>
	[Fact]
	public void ApplyingTheColourLoadsItsSpriteAndClosesThePanel() {
		Scene.Fresh();
		Scene.Resource("hair/h2 (5)");
		AppController.hairNumber = 2;
		AppController.hairColor = 5;
		loadingHairColor register = Registered();
		deactivation apply = Scene.Add<deactivation>("apply");
		apply.parent = Scene.Add("panel", 100, 100);
		apply.transform.parent = apply.parent.transform;
		Scene.Frames();
		selection.isClickAllow = false;
		Scene.Tap(apply.gameObject);
		Assert.Equal("hair/h2 (5)", register.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(register.unlockSceneGOb.GetComponent<unlockScene>().IsWorkDone[1]);
		Assert.True(selection.isClickAllow);
		Assert.Null(GameObject.Find("panel"));
		Assert.Null(GameObject.Find("apply"));
	}

	/// <summary>
	/// Style 1 picks hairs[1] and colour 3 loads hair/h1 (3); a colour of -1 must clear a sprite
	/// already set.
	/// </summary>
	[Fact]
	public void TheStoredStyleAndColourAreShownInTheNextScene() {
		Scene.Fresh();
		Scene.Resource("hair/h1 (3)");
		AppController.hairNumber = 1;
		AppController.hairColor = 3;
		Registered();
		loadHair style = Scene.Add<loadHair>("style");
		style._loadHair = true;
		style.hairs = new[] { new Sprite(), new Sprite() };
		loadingHairColor colour = Scene.Add<loadingHairColor>("colour");
		colour.LoadHairColor = true;
		Scene.Frames();
		Assert.Same(style.hairs[1], style.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("hair/h1 (3)", colour.GetComponent<SpriteRenderer>().sprite.name);

		AppController.hairColor = -1;
		colour = Scene.Add<loadingHairColor>("colour");
		colour.LoadHairColor = true;
		colour.GetComponent<SpriteRenderer>().sprite = new Sprite();
		Scene.Frames();
		Assert.Null(colour.GetComponent<SpriteRenderer>().sprite);
	}

	static combWorking Comb() {
		combWorking comb = Scene.Add<combWorking>("comb", 0, -3);
		comb.otherCollider = Scene.Add("hairTarget", 0, 1);
		comb.otherCollider.collider2D.size = new Vector2(2, 2);
		comb.hand = Scene.Add("hand", 100, 100);
		comb.hairs = Scene.Many(2);
		comb.hairsSprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
		comb.bar = Scene.Add("bar", 100, 100);
		comb.bar.SetActive(false);
		AppController.modelNumber = 1;
		Scene.Frames();
		return comb;
	}

	/// <summary>
	/// For a camera at the origin with the stub's size 5, these map to world (0, -3) on the comb
	/// and (0, 1) inside the hair target, e.g. y = (256 / 1280 × 2 − 1) × 5 = −3.
	/// </summary>
	static readonly Vector2 onComb = new Vector2(360, 1280 * 0.2f), onHair = new Vector2(360, 1280 * 0.6f);

	/// <summary>
	/// The hair starts on frame 3 of hairsSprites. Six moves with 0.6 as the last argument take it
	/// to frame 5, finish the combing, show the bar, and turn off the comb and its target.
	/// </summary>
	[Fact]
	public void CombingTheHairStepsItsFramesUntilDone() {
		Scene.Fresh();
		combWorking comb = Comb();
		SpriteRenderer hair = comb.hairs[1].GetComponent<SpriteRenderer>();
		Assert.Same(comb.hairsSprites[3], hair.sprite);
		Scene.Touch(onComb, TouchPhase.Began);
		Assert.False(comb.hand.activeSelf);
		for (int i = 0; i < 6; i++)
			Scene.Touch(onHair, TouchPhase.Moved, default, 0.6f);
		Assert.Same(comb.hairsSprites[5], hair.sprite);
		Assert.True(combWorking.isCombDone);
		Assert.True(comb.bar.activeSelf);
		Assert.False(comb.gameObject.activeSelf || comb.otherCollider.activeSelf);
	}

	/// <summary>
	/// One move drags the comb to the touch's y of 1, and Ended returns it to -3. Afterwards one
	/// move does not set the Sounds clip but a second does, so combing done before the release does
	/// not count.
	/// </summary>
	[Fact]
	public void ReleasingTheCombLosesItsTimeAndSnapsItBack() {
		Scene.Fresh();
		combWorking comb = Comb();
		AudioSource sounds = GameObject.Find("Sounds").audio;
		Scene.Touch(onComb, TouchPhase.Began);
		Scene.Touch(onHair, TouchPhase.Moved, default, 0.6f);
		Assert.Equal(1f, comb.transform.position.y, 3);
		Scene.Touch(onHair, TouchPhase.Ended);
		Assert.Equal(-3f, comb.transform.position.y);
		Scene.Touch(onComb, TouchPhase.Began);
		Scene.Touch(onHair, TouchPhase.Moved, default, 0.6f);
		Assert.Null(sounds.clip);
		Scene.Touch(onHair, TouchPhase.Moved, default, 0.6f);
		Assert.Same(sounds.GetComponent<soundHandLer>().sound[3], sounds.clip);
	}

	// A 2-wide texture of 10 rows, opaque, behind a ShowPixels sprite; jump is 10 / 3 = 3 rows.
	static ShowPixels Pixels(bool wantToEmpty) {
		Texture2D texture = new Texture2D(2, 10, TextureFormat.ARGB32, false);
		texture.SetPixels(Enumerable.Repeat(new Color(1, 0, 0, 1), 20).ToArray());
		ShowPixels pixels = Scene.Add<ShowPixels>("pixels");
		pixels.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 2, 10), Vector2.zero, 100);
		pixels.constIncrement = 3;
		pixels.WantToEmpty = wantToEmpty;
		Scene.Frames();
		return pixels;
	}

	// The alpha of each row, bottom first.
	static string Rows(ShowPixels pixels) {
		Texture2D texture = pixels.GetComponent<SpriteRenderer>().sprite.texture;
		return string.Concat(Enumerable.Range(0, 10).Select(y => texture.GetPixels(0, y, 2, 1).All(c => c.a == 1) ? "1" : "0"));
	}

	/// <summary>
	/// The helper fills the texture opaque, yet Rows reads all 0 before filling. StartFiling
	/// restores rows 0–2 at once and three more each frame, so two frames reach nine rows and the
	/// third restores the last, one-row block.
	/// </summary>
	[Fact]
	public void FillingRestoresTheSpriteBottomUpOneBlockAFrame() {
		Scene.Fresh();
		ShowPixels pixels = Pixels(false);
		Assert.Equal("0000000000", Rows(pixels));
		pixels.StartFiling();
		Assert.Equal("1110000000", Rows(pixels));
		Scene.Frames(2);
		Assert.Equal("1111111110", Rows(pixels));
		Scene.Frames();
		Assert.Equal("1111111111", Rows(pixels));
	}

	[Fact]
	public void EachCallRestoresOneBlockAndTheLastIsShorter() {
		Scene.Fresh();
		ShowPixels pixels = Pixels(false);
		pixels.PixelbyPixel();
		Assert.Equal("1110000000", Rows(pixels));
		pixels.PixelbyPixel();
		pixels.PixelbyPixel();
		pixels.PixelbyPixel();
		Assert.Equal("1111111111", Rows(pixels));
	}

	/// <summary>
	/// Erasing clears the top three rows first. The test expects six rows clear after three calls,
	/// and all ten after four frames of PixelrReverse, with no out-of-range block logged by
	/// Texture2D.
	/// </summary>
	[Fact]
	public void ErasingGoesTopDownAndStopsAsItsCommentSays() {
		Scene.Fresh();
		ShowPixels pixels = Pixels(true);
		Assert.Equal("1111111111", Rows(pixels));
		pixels.PixelbyPixelReverse();
		Assert.Equal("1111111000", Rows(pixels));
		pixels.PixelbyPixelReverse();
		pixels.PixelbyPixelReverse();
		Assert.Equal("1111000000", Rows(pixels));

		pixels.StartCoroutine(pixels.PixelrReverse());
		Scene.Frames(4);
		Assert.Equal("0000000000", Rows(pixels));
		Assert.DoesNotContain("Texture rectangle is out of bounds", Debug.logged);
	}

	/// <summary>
	/// From a full texture it restores rows 0–2 at once; from either start, three frames fill all
	/// ten rows.
	/// </summary>
	[Fact]
	public void AFullCopyIsEmptiedAndFilledAgain() {
		Scene.Fresh();
		ShowPixels pixels = Pixels(true);
		pixels.LoadDumySpriteAndFiiling();
		Assert.Equal("1110000000", Rows(pixels));
		Scene.Frames(3);
		Assert.Equal("1111111111", Rows(pixels));

		pixels = Pixels(false);
		pixels.LoadDumySpriteAndFiiling();
		Scene.Frames(3);
		Assert.Equal("1111111111", Rows(pixels));
	}
}
