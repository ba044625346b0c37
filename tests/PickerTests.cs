/*
 * Exercises the item picker and the wardrobe listeners. ItemButtonScroller draws one GUI button
 * per skin style, and a pressed index reaches ListnerLoadByPath, which loads the sprite named by
 * its path plus that index. Other tests cover unlock thresholds from UnlockedArray, the purchase
 * dialogue, and the panel show and close buttons. They also cover clothes and accessory listeners
 * that store choices in AppController statics and mark unlockScene tasks. Positions are read from
 * GUI.drawn and pressed with Scene.Press. The static panel, body and tasks fields hold the current
 * Wardrobe fixture, so Item<T> needs Wardrobe first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests {
	// A scroller as the scenes make it: items of 100x100 in a window at (60, 200) of 600x400 with a
	// padding of 10 and margins of 20, so a cell's pitch is 120 and the list starts at (70, 210).
	static ItemButtonScroller Scroller(int items, bool locked, ItemButtonScroller.ORIENTATION orientation = ItemButtonScroller.ORIENTATION.VERTICAL, int parallelItems = 3) {
		// Creates a resource named by the item count; tests that press an item add that item's
		// file themselves.
		Scene.Resource("x/item (" + items + ")");
		GUISkin skin = new GUISkin();
		// A locked scroller gets one extra style after the items, drawn as the lock overlay, so
		// index items is the lock.
		skin.customStyles = new GUIStyle[items + (locked ? 1 : 0)];
		for (int i = 0; i < skin.customStyles.Length; i++) {
			skin.customStyles[i] = new GUIStyle();
			skin.customStyles[i].normal.background = new Texture2D(100, 100, TextureFormat.ARGB32, false);
		}
		ItemButtonScroller scroller = Scene.Add<ItemButtonScroller>("scroller", 100, 100);
		ListnerLoadByPath listener = Scene.Add<ListnerLoadByPath>("listener", 100, 100);
		listener.Path = "x/item (";
		listener.Scroller = scroller.gameObject;
		scroller.optionsSkin = skin;
		scroller.listener = listener.gameObject;
		scroller.isItemsLock = locked;
		// lockerId 1 selects the second threshold list, Socks, in the locker order checked by
		// TheThresholdsAreListedInLockerOrderAndKeptAcrossLoads.
		scroller.lockerId = 1;
		scroller.orientation = orientation;
		scroller.parallelItems = parallelItems;
		scroller.windowPosition = new Vector2(60, 200);
		scroller.windowSize = new Vector2(600, 400);
		scroller.listPadding = new Vector2(10, 10);
		scroller.buttonMargin = new Vector2(20, 20);
		scroller.scrollerSpeed = 10;
		Scene.Frames();
		return scroller;
	}

	// Where the scroller drew the item (or the lock overlay, after the items), in whole pixels.
	static Rect Item(ItemButtonScroller scroller, int index) {
		// Takes the last record drawn with the item's style, so after several frames it is the
		// current position; rounding drops fractions left by scrolling.
		Rect r = GUI.drawn.Last(d => d.style == scroller.optionsSkin.customStyles[index]).rect;
		return new Rect(System.MathF.Round(r.x), System.MathF.Round(r.y), System.MathF.Round(r.width), System.MathF.Round(r.height));
	}

	static string Loaded(ItemButtonScroller scroller) {
		Sprite sprite = scroller.listener.GetComponent<SpriteRenderer>().sprite;
		// Null means the listener has loaded nothing.
		return sprite == null ? null : sprite.name;
	}

	[Fact]
	public void TappingAnItemSendsItsIndexToTheListener() {
		Scene.Fresh();
		Scene.Resource("x/item (4)");
		ItemButtonScroller scroller = Scroller(7, false);
		Scene.Press(Item(scroller, 4));
		Assert.Equal("x/item (4)", Loaded(scroller));
		Assert.True(scroller.gameObject.activeSelf);
	}

	[Fact]
	public void TheGridFollowsOrientationAndParallelItems() {
		Scene.Fresh();
		ItemButtonScroller scroller = Scroller(7, false);
		// Vertical with three per row, a cell sits at (70 + 20 + 120·column, 210 + 20 + 120·row).
		// Item 4 is row 1, column 1, at (210, 350); item 6 is row 2, column 0, at (90, 470).
		Assert.Equal(new Rect(210, 350, 100, 100), Item(scroller, 4));
		Assert.Equal(new Rect(70 + 20, 210 + 260, 100, 100), Item(scroller, 6));

		Scene.Fresh();
		// Horizontal with two rows, seven items fill four per row. Item 3 is row 0, column 3, at
		// (450, 230); item 5 is row 1, column 1, at (210, 350).
		scroller = Scroller(7, false, ItemButtonScroller.ORIENTATION.HORIZONTAL, 2);
		Assert.Equal(new Rect(450, 230, 100, 100), Item(scroller, 3));
		Assert.Equal(new Rect(210, 350, 100, 100), Item(scroller, 5));
		Scene.Resource("x/item (5)");
		Scene.Press(Item(scroller, 5));
		Assert.Equal("x/item (5)", Loaded(scroller));
	}

	[Fact]
	public void TheEmptyCellOfAnIncompleteLastRowIsIgnored() {
		Scene.Fresh();
		ItemButtonScroller scroller = Scroller(7, false);
		// Row 2, column 2 would hold item 7, but only items 0 to 6 exist, so the press loads
		// nothing.
		Scene.Press(new Rect(70 + 260, 210 + 260, 100, 100));
		Assert.Null(Loaded(scroller));
	}

	[Fact]
	public void ADragScrollsToTheContentsEndAndAReleaseKeepsItMoving() {
		Scene.Fresh();
		ItemButtonScroller scroller = Scroller(12, false, ItemButtonScroller.ORIENTATION.VERTICAL, 2);
		// Touch y counts from the bottom, so 1280 - 300 is 300 px from the top, inside the window
		// that spans 200 to 600.
		Vector2 at = new Vector2(200, 1280 - 300);
		Scene.Touch(at, TouchPhase.Began);
		Scene.Touch(at, TouchPhase.Moved, new Vector2(0, 50));
		// One 50 px upward move scrolls the list up, so item 0 moves from y 230 to 180.
		Assert.Equal(180f, Item(scroller, 0).y);
		for (int i = 0; i < 10; i++)
			Scene.Touch(at, TouchPhase.Moved, new Vector2(0, 50));
		// Twelve items in rows of two make six rows. The scroll range is 6·120 + 2·10 - 400 = 340,
		// so eleven moves of 50 px stop at 230 - 340.
		Assert.Equal(230f - 340, Item(scroller, 0).y);

		// Two moves back and a release leave the list coasting. Its per-frame steps shrink, it has
		// stopped by the ninth frame, and the drag loads no item.
		Scene.Touch(at, TouchPhase.Moved, new Vector2(0, -50));
		Scene.Touch(at, TouchPhase.Moved, new Vector2(0, -50));
		Scene.Touch(at, TouchPhase.Ended);
		float[] y = new float[10];
		for (int i = 0; i < y.Length; i++) {
			Scene.Frames();
			y[i] = Item(scroller, 0).y;
		}
		Assert.True(y[1] - y[0] > y[2] - y[1] && y[2] - y[1] > 0);
		Assert.Equal(y[8], y[9]);
		Assert.Null(Loaded(scroller));
	}

	/// <summary>
	/// Sets Socks thresholds of 1, 2 and 3 games, the list that lockerId 1 reads, and runs a frame
	/// so they reach ItemsList.
	/// </summary>
	static void Thresholds() {
		UnlockedArray unlocks = Scene.Add<UnlockedArray>("unlocks", 100, 100);
		unlocks.Socks = new[] { 1, 2, 3 };
		Scene.Frames();
	}

	[Fact]
	public void ALockedItemAsksForMoreGamesAndHoldsTheScrollerUntilClosed() {
		Scene.Fresh();
		Scene.Add<AppController>("app", 100, 100);
		Thresholds();
		// With two games played, items 0 and 1 are open and item 2 needs one more, so toPlay
		// becomes 1. The single lock overlay is item 2's cell shifted 10 right and 10 up, at
		// 80x120.
		AppController.gamePlayed = 2;
		ItemButtonScroller scroller = Scroller(3, true);
		GUIStyle lockStyle = scroller.optionsSkin.customStyles[3];
		Assert.Single(GUI.drawn, d => d.style == lockStyle);
		Assert.Equal(new Rect(70 + 260 + 10, 210 + 20 - 10, 80, 120), Item(scroller, 3));
		Scene.Resource("x/item (1)");
		Rect open = Item(scroller, 1);
		Scene.Press(open);
		Assert.Equal("x/item (1)", Loaded(scroller));
		// Choosing an open item hides the scroller, so it is reactivated and a frame is run before
		// the next press.
		Assert.False(scroller.gameObject.activeSelf);

		scroller.gameObject.SetActive(true);
		Scene.Frames();
		Rect locked = Item(scroller, 2);
		// The locked item opens the purchase dialogue. While it is up, the lock is not drawn and
		// presses on open items load nothing until OK closes it.
		Scene.Press(locked);
		Assert.Equal(1, AppController.toPlay);
		Assert.True(AppController.isDialogue);
		Assert.DoesNotContain(GUI.drawn, d => d.style == lockStyle);
		// Clearing the sprite makes the next Loaded check see only loads after this point.
		scroller.listener.GetComponent<SpriteRenderer>().sprite = null;
		Scene.Press(open);
		Assert.Null(Loaded(scroller));
		Scene.Press(GUI.drawn.Single(d => d.text == "OK").rect);
		Assert.False(AppController.showPurchaseDialogue);
		Assert.False(AppController.isDialogue);
		Scene.Press(open);
		Assert.Equal("x/item (1)", Loaded(scroller));
		Assert.Equal(1, ListnerLoadByPath.count);
	}

	[Fact]
	public void APurchaseUnlocksEveryItem() {
		Scene.Fresh();
		Thresholds();
		// isPurchased 1 lifts every threshold: no lock overlay is drawn, and item 2, which needs
		// three games, loads without the dialogue.
		AppController.isPurchased = 1;
		ItemButtonScroller scroller = Scroller(3, true);
		Assert.DoesNotContain(GUI.drawn, d => d.style == scroller.optionsSkin.customStyles[3]);
		Scene.Resource("x/item (2)");
		Scene.Press(Item(scroller, 2));
		Assert.Equal("x/item (2)", Loaded(scroller));
		Assert.False(AppController.showPurchaseDialogue);
	}

	[Fact]
	public void TheThresholdsAreListedInLockerOrderAndKeptAcrossLoads() {
		Scene.Fresh();
		UnlockedArray unlocks = Scene.Add<UnlockedArray>("unlocks", 100, 100);
		unlocks.Heal = new int[1];
		unlocks.Socks = new int[2];
		unlocks.Vamp = new int[3];
		unlocks.Decoration = new int[4];
		Scene.Frames();
		// ItemsList holds the four arrays themselves in the order Heal, Socks, Vamp, Decoration.
		Assert.Equal(new object[] { unlocks.Heal, unlocks.Socks, unlocks.Vamp, unlocks.Decoration }, UnlockedArray.ItemsList.ToArray());
		// After LoadLevel(1), the unlocks object is still found while SoundPoll is not.
		Application.LoadLevel(1);
		Scene.Frames();
		Assert.NotNull(GameObject.Find("unlocks"));
		Assert.Null(GameObject.Find("SoundPoll"));
	}

	[Fact]
	public void AShowButtonOpensItsPanelAloneUntilItsCloseButton() {
		Scene.Fresh();
		GameObject[] panels = Scene.Many(2);
		btnShowScroller show = Scene.Add<btnShowScroller>("show", -1, -3);
		btnShowScroller other = Scene.Add<btnShowScroller>("other", 1, -3);
		closebtnScroller close = Scene.Add<closebtnScroller>("close", 0, 3, panels[1]);
		// Both buttons share the panels array. Only show has number 1; other keeps its default,
		// and its tap does not open panel 0 while panel 1 is up.
		show.scroller = other.scroller = panels;
		show.number = 1;
		close.parent = panels[1];
		Scene.Frames();
		Assert.False(panels[0].activeSelf || panels[1].activeSelf);
		Scene.Tap(show.gameObject);
		Scene.Tap(other.gameObject);
		Assert.False(panels[0].activeSelf);
		Assert.True(panels[1].activeSelf);
		Assert.False(btnShowScroller.isclickAlow);
		Scene.Frames();
		Scene.Tap(close.gameObject);
		Assert.False(panels[1].activeSelf);
		Assert.True(btnShowScroller.isclickAlow);
	}

	/// <summary>
	/// Set by Wardrobe and read by Item&lt;T&gt;, so each test that uses them calls Wardrobe after
	/// Scene.Fresh.
	/// </summary>
	static GameObject panel, body;
	static unlockScene tasks;

	// A clothes or accessories panel over the body, with four tasks and the shoe.
	static void Wardrobe() {
		// Clothes choices change the sorting order of the object found by the name shoe.
		Scene.Add("shoe", 100, 100);
		panel = Scene.Add("panel", 100, 100);
		body = Scene.Add("body", 100, 100);
		tasks = Scene.Add<unlockScene>("tasks", 100, 100);
		tasks.IsWorkDone = new bool[4];
		tasks.NextSceneIndication = Scene.Add("next", 100, 100);
	}

	/// <summary>
	/// Uses dynamic so one builder fills the same-named fields on both listener types. The lock
	/// becomes child 0, and number is x + 2, so items at x -2 to 1 get numbers 0 to 3.
	/// </summary>
	static T Item<T>(float x, int unlockNumber) where T : Component, new() {
		dynamic item = Scene.Add<T>("item" + x, x, 0, panel);
		Scene.Add("lock", 100, 100, item.gameObject);
		item.listner = body;
		item._unlockScene = tasks.gameObject;
		item.parent = panel;
		item.unlockNumber = unlockNumber;
		item.number = (int)x + 2;
		item.Image = new Sprite();
		return item;
	}

	/// <summary>
	/// The lock child that Item&lt;T&gt; added is active while the item is locked.
	/// </summary>
	static bool Locked(Component item) {
		return item.transform.GetChild(0).gameObject.activeSelf;
	}

	[Fact]
	public void ALockedClothesItemOpensThePurchaseDialogueAndItsButtonClosesIt() {
		Scene.Fresh();
		Scene.Add<AppController>("app", 100, 100);
		Wardrobe();
		listnerClothes locked = Item<listnerClothes>(-1, 4);
		listnerClothes open = Item<listnerClothes>(1, 1);
		locked.isShirt = open.isShirt = true;
		Scene.Frames();
		Assert.True(Locked(locked));
		Assert.False(Locked(open));
		// Scene.Fresh left one game played and this item needs 4, so the tap sets toPlay to 3 and
		// shows the message.
		Scene.Tap(locked.gameObject);
		Assert.Equal(3, AppController.toPlay);
		Assert.Contains(GUI.drawn, d => d.text == "Play 3 more games to unlock this item");
		// While the dialogue is open, tapping the open item changes nothing.
		Scene.Tap(open.gameObject);
		Assert.Null(body.GetComponent<SpriteRenderer>().sprite);
		Scene.Press(GUI.drawn.Single(d => d.text == "OK").rect);
		Assert.False(AppController.showPurchaseDialogue || AppController.isDialogue);
		// After OK, the open item (number 3, from x 1 + 2) dresses the body, is stored as shirt
		// and closes the panel.
		Scene.Tap(open.gameObject);
		Assert.Same(open.Image, body.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(3, AppController.shirt);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void ClothesAreStoredByCategoryAndMarkTheirTask() {
		Scene.Fresh();
		Wardrobe();
		listnerClothes[] items = { Item<listnerClothes>(-2, 1), Item<listnerClothes>(-1, 1), Item<listnerClothes>(0, 1), Item<listnerClothes>(1, 1) };
		items[0].isBelt = items[1].isPenth = items[2].isShirt = items[3].isShoe = true;
		Scene.Frames();
		// isclickAlow is cleared so the loop can show that each choice sets it back.
		btnShowScroller.isclickAlow = false;
		// Each category's item marks the task of the same index, belt 0, penth 1, shirt 2 and shoe
		// 3, and stores its number 0 to 3.
		for (int task = 0; task < 4; task++) {
			panel.SetActive(true);
			Scene.Tap(items[task].gameObject);
			Assert.True(tasks.IsWorkDone[task]);
			Assert.True(btnShowScroller.isclickAlow);
			Assert.False(panel.activeSelf);
		}
		Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { AppController.belt, AppController.penth, AppController.shirt, AppController.shoe });
		Assert.Equal(3, GameObject.Find("shoe").GetComponent<SpriteRenderer>().sortingOrder);
		// Choosing the penth item again with number 2 moves the shoe's sorting order from 3 to 5.
		items[1].number = 2;
		panel.SetActive(true);
		Scene.Tap(items[1].gameObject);
		Assert.Equal(5, GameObject.Find("shoe").GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void AccessoriesAreStoredByKindAndBraceletsMoveToTheirPlace() {
		Scene.Fresh();
		Wardrobe();
		listnerItems[] items = { Item<listnerItems>(-2, 1), Item<listnerItems>(-1, 1), Item<listnerItems>(0, 1), Item<listnerItems>(1, 3) };
		items[0].isBracelets = items[1].isBag = items[2].isGlasses = items[3].isNeclace = true;
		items[0].BraceletsPosition = new Vector2(1, 1);
		Scene.Frames();
		for (int task = 0; task < 3; task++) {
			panel.SetActive(true);
			Scene.Tap(items[task].gameObject);
			Assert.True(tasks.IsWorkDone[task]);
			Assert.Same(items[task].Image, body.GetComponent<SpriteRenderer>().sprite);
		}
		Assert.Equal(new[] { 0, 1, 2 }, new[] { AppController.isBracelets, AppController.isBag, AppController.isGlasses });
		// The bracelet tap placed the body relative to BraceletsPosition (1, 1).
		Assert.Equal(1 - 0.374772f, body.transform.position.x);
		Assert.Equal(1 + 3.119946f, body.transform.position.y);
		panel.SetActive(true);
		// The necklace needs three games with one played, so the tap sets toPlay 2, opens the
		// dialogue and leaves the panel open.
		Scene.Tap(items[3].gameObject);
		Assert.Equal(2, AppController.toPlay);
		Assert.True(AppController.showPurchaseDialogue);
		Assert.True(panel.activeSelf);
	}

	[Fact]
	public void APurchaseUnlocksEveryClothesItemAndAccessory() {
		Scene.Fresh();
		Wardrobe();
		listnerClothes shirt = Item<listnerClothes>(-1, 9);
		listnerItems bag = Item<listnerItems>(1, 9);
		shirt.isShirt = bag.isBag = true;
		Scene.Frames();
		// isPurchased is set after Start, so the tap itself unlocks the item and hides its lock.
		// The shirt stores number 1 and the bag number 3.
		AppController.isPurchased = 1;
		Scene.Tap(shirt.gameObject);
		Assert.False(Locked(shirt));
		Assert.Equal(1, AppController.shirt);
		panel.SetActive(true);
		Scene.Tap(bag.gameObject);
		Assert.False(Locked(bag));
		Assert.Equal(3, AppController.isBag);
		Assert.False(AppController.showPurchaseDialogue);
	}

	[Fact]
	public void TheStoredAccessoriesAreShown() {
		Scene.Fresh();
		Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		loadingJuliry[] shown = { Scene.Add<loadingJuliry>("glasses"), Scene.Add<loadingJuliry>("bag"), Scene.Add<loadingJuliry>("band"), Scene.Add<loadingJuliry>("necklace") };
		// Each display indexes the shared sprites with its own AppController value: glasses 1, bag
		// 2, bracelets 3 for the band, and necklace 0.
		shown[0].isGlasses = shown[1].isBag = shown[2].isBand = shown[3].isNeckles = true;
		foreach (loadingJuliry item in shown)
			item.juilryItems = sprites;
		AppController.isGlasses = 1;
		AppController.isBag = 2;
		AppController.isBracelets = 3;
		AppController.isNeclace = 0;
		Scene.Frames();
		Assert.Equal(new[] { sprites[1], sprites[2], sprites[3], sprites[0] }, shown.Select(item => item.GetComponent<SpriteRenderer>().sprite));
	}
}
