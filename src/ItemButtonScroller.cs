using UnityEngine;

/*
 * http://answers.unity3d.com/questions/549217/gui-button-on-scrollview.html
 */

public class ItemButtonScroller : MonoBehaviour {
	/// <summary>
	/// customStyles holds one style per item. When isItemsLock is set, the last style is the lock
	/// overlay and is not an item.
	/// </summary>
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;	// the skin for window
	/// <summary>
	/// Index into UnlockedArray.ItemsList: 0 Heal, 1 Socks, 2 Vamp, 3 Decoration.
	/// </summary>
	public int lockerId;
	
	// Dependant on nothing
	public enum ORIENTATION  { VERTICAL = 0, HORIZONTAL = 1 }
	public int scrollerId;
	public ORIENTATION orientation = ORIENTATION.VERTICAL;	
	/// <summary>
	/// Seconds over which the release velocity is interpolated toward zero.
	/// </summary>
	public float inertiaDuration = 0.75f;
	public Vector2 windowPosition;
	public Vector2 windowSize;
	public Vector2 listPadding;
	public Vector2 buttonMargin;
	public Vector2 scrollBarPosition;
	public float scrollerSpeed;
	public float itemSizeFactor = 1.0f;
	/// <summary>
	/// Items across the non-scrolling axis. DoWindow treats 0 as 1.
	/// </summary>
	public int parallelItems = 1;
	public GameObject listener;
	public bool isItemsLock;
	
	private int totalItems;
	private float scrollVelocity;
	private float timeTouchPhaseEnded;
	private float previousDelta;
	private int direction;
	/// <summary>
	/// -1 means no tap is pending. Any scroll over 5 px clears it.
	/// </summary>
	private int selectedItemIndex = -1;	// just to keep record of the clicked item index

	// Dependant on one or more items from above
	private Vector2 itemsIn_axis;
	private Vector2 itemSize;
	private Rect windowRect;
	private Vector2 listVisibleInWindowSize;
	private Rect rBtn;
	private Rect rLock;
	private int[] lockedItemArray;
	
	
	void Start () {
		if (isItemsLock) {
			// Excludes the lock style from the count, so 9 styles give 8 items.
			totalItems = optionsSkin.customStyles.Length - 1;
			// Per-item thresholds of games played. UnlockedArray.Awake must have filled ItemsList,
			// and the array needs an entry for every item index.
			lockedItemArray = (int[]) UnlockedArray.ItemsList [lockerId];
		} else {
			totalItems = optionsSkin.customStyles.Length;
		}
		
		
		// Every cell uses the first style's background size, scaled to screen by AppController.
		itemSize.x = AppController.getMWidth (optionsSkin.customStyles [0].normal.background.width);
		itemSize.y = AppController.getMHeight (optionsSkin.customStyles [0].normal.background.height);
		itemSize.x = itemSize.x * itemSizeFactor;
		itemSize.y = itemSize.y * itemSizeFactor;				
	}

	void Update() {
		if(!AppController.isDialogue)
		{
			// With no touch or with multitouch, a pending tap is dropped and only inertia runs.
			if(Input.touchCount!= 1) {	// receive now touch /  multitouch 
				selectedItemIndex = -1;
				if(scrollVelocity != 0.0f) {
					float t = Time.time;
					t -= timeTouchPhaseEnded;
					// t is the elapsed time as a fraction of inertiaDuration. The inertia stops once
					// t reaches 1, when v has come down to zero.
					t /= inertiaDuration;
					
					float v = Mathf.Lerp(scrollVelocity , 0 , t);
					
					// Screen y grows upward and GUI y downward, so y is added and x subtracted.
					// Either way the content follows the finger.
					if(orientation == ORIENTATION.VERTICAL) {
						scrollBarPosition.y += v * Time.deltaTime;
					}
					else {
						scrollBarPosition.x -= v * Time.deltaTime;
					}
					
					if(t >= 1.0f) {
						scrollVelocity = 0.0f;
					}
				}
				return;
			}
			
			Touch touch = Input.touches[0];
			bool isTouchInList = IsTouchInsideList(touch.position);
			// A press inside the list records a candidate tap and stops any running inertia.
			if(touch.phase == TouchPhase.Began && isTouchInList) {	// mouse down
				selectedItemIndex = TouchToRowIndex(touch.position);
				previousDelta = 0.0f ;
				scrollVelocity = 0.0f;
			}
			else if(touch.phase == TouchPhase.Canceled || !isTouchInList) {	// touch canceled or moved outside of the list
				selectedItemIndex = -1;
				// reset the previous delta to 0
				previousDelta = 0.0f ;
			}
			else if(touch.phase == TouchPhase.Moved && isTouchInList) {	// mouse drag
				if(orientation == ORIENTATION.VERTICAL) {
					// Moves of 5 px or less are not scrolling, so a slightly shaky tap still
					// selects.
					if(touch.deltaPosition.y > 5.0f || touch.deltaPosition.y < -5.0f) {
						selectedItemIndex  = - 1;	// There was some scrolling motion, now cancel the row selection
						previousDelta = touch.deltaPosition.y;
						scrollBarPosition.y += touch.deltaPosition.y;
					}
					
					// direction is ±1 below 20 px, ±2 from 20 and ±3 above 70. A delta of exactly
					// +20 leaves the previous value.
					if(touch.deltaPosition.y == 0.0f) {
						direction = 0;
					}
					if(touch.deltaPosition.y < 20.0f) {
						if(touch.deltaPosition.y > 0.0f) {
							direction = 1;
						}
					}
					if(touch.deltaPosition.y > 20.0f) {
						direction = 2;
					}
					if(touch.deltaPosition.y > 70.0f) {
						direction = 3;
					}
					if(touch.deltaPosition.y < 0.0f) {
						if(touch.deltaPosition.y > -20.0f) {
							direction = -1;
						}
					}
					if(touch.deltaPosition.y <= -20.0f) {
						direction = -2;
					}
					if(touch.deltaPosition.y < -70.0f) {
						direction = -3;
					}
				}
				else {
					if(touch.deltaPosition.x > 5.0f || touch.deltaPosition.x < -5.0f) {
						selectedItemIndex  = - 1;	// There was some scrolling motion, now cancel the row selection
						previousDelta = touch.deltaPosition.x;
						scrollBarPosition.x -= touch.deltaPosition.x;
					}
					if(touch.deltaPosition.x == 0.0f) {
						direction = 0;
					}
					if(touch.deltaPosition.x < 20.0f) {
						if(touch.deltaPosition.x > 0.0f) {
							direction = 1;
						}
					}
					if(touch.deltaPosition.x > 20.0f) {
						direction = 2;
					}
					if(touch.deltaPosition.x > 70.0f) {
						direction = 3;
					}
					if(touch.deltaPosition.x < 0.0f) {
						if(touch.deltaPosition.x > -20.0f) {
							direction = -1;
						}
					}
					if(touch.deltaPosition.x <= -20.0f) {
						direction = -2;
					}
					if(touch.deltaPosition.x < -70.0f) {
						direction = -3;
					}
				}
			}
			else if(touch.phase == TouchPhase.Ended && isTouchInList) {	// mouse up
				// A release with a tap still pending is a selection.
				if(selectedItemIndex > -1)
				{
					// Row touched
					Debug.Log("Player selected row " + selectedItemIndex);
					onItemClicked(selectedItemIndex);					
					scrollVelocity = 0.0f;
					previousDelta = 0.0f;
					direction = 0;
					selectedItemIndex = -1;	// Reset it after processing
				}
				else {
					// This was some scrolling motion, give some inertia to the scroll position
					scrollVelocity = direction * scrollerSpeed / touch.deltaTime;						
					timeTouchPhaseEnded = Time.time;
				}
			}
		}
	}
	
	void OnGUI() {
		if(!AppController.isDialogue)
		{
			// These rects are rebuilt every GUI pass. IsTouchInsideList reads them, so before the
			// first OnGUI they are zero and no touch lands in the list.
			windowRect = new Rect(AppController.getMWidth(windowPosition.x), AppController.getMHeight(windowPosition.y), AppController.getMWidth(windowSize.x),  AppController.getMHeight(windowSize.y));
			listVisibleInWindowSize = new Vector2(windowRect.width - 2 * AppController.getMWidth(listPadding.x), windowRect.height - 2 * AppController.getMHeight(listPadding.y));
			// scrollerId is the GUI window id and must differ between scrollers shown together.
			GUI.Window (scrollerId, windowRect, DoWindow, string.Empty, rowSelectedStyle);
		}
	}
	
	// The Window function
	void DoWindow (int windowID) {
		// The view for scroll position
		Rect rView = new Rect (
			AppController.getMWidth(listPadding.x)
			, AppController.getMHeight(listPadding.y)
			, listVisibleInWindowSize.x
			, listVisibleInWindowSize.y
		);		
		
		// Guards the divisions below.
		if(parallelItems == 0) {
			parallelItems = 1;
		}
		int itemsIn_2ndAxis = 0;
		int _1stAxisPosition = 0 ;
		// Ceiling division: 7 items with 3 across need 3 lines.
		if(totalItems % parallelItems == 0) {
			itemsIn_2ndAxis = totalItems / parallelItems ;
		}
		else {
			itemsIn_2ndAxis = totalItems / parallelItems  + 1;
		}
		// Items are always placed row by row, left to right. Only the grid shape depends on
		// orientation.
		if(orientation == ORIENTATION.HORIZONTAL) {
			itemsIn_axis.x =  itemsIn_2ndAxis;
			itemsIn_axis.y = parallelItems ;
		}
		else {
			itemsIn_axis.x = parallelItems ;
			itemsIn_axis.y = itemsIn_2ndAxis;
		}
		
		// The actual size of the scroll view	= Content = nXn no of buttons
		Vector2 rowSize = new  Vector2(
			itemsIn_axis.x * (itemSize.x + AppController.getMWidth(buttonMargin.x))
		,itemsIn_axis.y * (itemSize.y + AppController.getMHeight(buttonMargin.y))
		);		
		
		// The view relative to the scroll view {left-top origin where as total height/width of content define the bottom right bound}
		Rect rTotal = new Rect (0 , 0 	// Scroll View position => its awalys left top - origin
			, rowSize.x, rowSize.y );	// content - item count and their size
				
		// The returned position is written back so drags stay within the content.
		scrollBarPosition = GUI.BeginScrollView (rView, scrollBarPosition, rTotal ,false , false);
		
		// Relative to the scroll view {left-top origin of the scroll view}
		rBtn = new Rect (AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y)
			, itemSize.x, itemSize.y);	// button 
		
		if(isItemsLock)
		{
			// The lock is placed at the button centre offset by (-40, -60) design units and is
			// sized 80 by 120. Both sizes scale with getMWidth.
			rLock = new Rect (AppController.getMWidth(buttonMargin.x - 40) + rBtn.width/2, AppController.getMHeight(buttonMargin.y - 60) + rBtn.height/2, AppController.getMWidth(80.0f), AppController.getMWidth (120.0f));
		}
		
		// Iterate
		for(int i = 0; i < totalItems; i++) {
			// Display only the button which are inside of the scroll view's bound
			if(rBtn.xMax >= scrollBarPosition.x && rBtn.xMin <= scrollBarPosition.x + rView.width) {
				GUI.Button (rBtn, string.Empty, optionsSkin.customStyles[i]);
				
				// The overlay is drawn after its item so it lies on top. It shows only until
				// purchase or until the threshold is met.
				if(AppController.isPurchased == 0 && isItemsLock && checkUnlockButtonState(i))
				{
					GUI.Button (rLock, string.Empty, optionsSkin.customStyles[optionsSkin.customStyles.Length - 1]);
				}
			}
			_1stAxisPosition = (int)(i % itemsIn_axis.x);
			// set the label rect according to the new index
			if(_1stAxisPosition < itemsIn_axis.x - 1) {
				// index is not magically at one end.. its just plain old normal index - increment x
				rBtn.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
				// Moves the lock by the same step as the button so it stays over its item.
				if(isItemsLock)
					rLock.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
			}
			else {
				// index has collided with the horizontal limits - so go for next vertical line
				rBtn.x = AppController.getMWidth(buttonMargin.x);
				rBtn.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
				if(isItemsLock)
                {
					// Returns the lock to the first column along with the button.
					rLock.x = AppController.getMWidth(buttonMargin.x - 40) + rBtn.width/2;
					rLock.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
				}
			}				
		}
		
		// End scroll view
		GUI.EndScrollView ();	
	}
	
	int TouchToRowIndex(Vector2 touchPos) {		
		// convert touch position from screen space to GUISpace
		int itemIndex_2ndAxis = -1;
		int itemIndex_1stAxis = -1;
		
			// Converts to content coordinates: flips y, adds the scroll offset and removes the
			// window and padding offsets.
			float clickPos = Screen.height - touchPos.y;
		clickPos += scrollBarPosition.y;
		clickPos -= AppController.getMHeight(windowPosition.y);
		clickPos -= AppController.getMHeight(listPadding.y);
		// Example: item height 100 plus margin 20, clickPos 250 gives row 2.
		itemIndex_2ndAxis = Mathf.FloorToInt(clickPos / (itemSize.y + AppController.getMHeight(buttonMargin.y)));
		
		// now find the column index relative to the list window horizontal position, list padding and the item size 
		float _1stAxisPosition = touchPos.x;
		_1stAxisPosition += scrollBarPosition.x;
		_1stAxisPosition -= AppController.getMWidth(windowPosition.x);
		_1stAxisPosition -= AppController.getMWidth(listPadding.x);
		itemIndex_1stAxis = Mathf.FloorToInt(_1stAxisPosition / (itemSize.x + AppController.getMWidth(buttonMargin.x)));
		
		// protect against out of bound index
		itemIndex_2ndAxis = Mathf.Min(itemIndex_2ndAxis, (int) itemsIn_axis.y - 1);
		itemIndex_1stAxis = Mathf.Min(itemIndex_1stAxis, (int) itemsIn_axis.x - 1);
		
		// calculate row index
		int itemIndex = itemIndex_2ndAxis * (int) itemsIn_axis.x + itemIndex_1stAxis;
		
		return itemIndex;
	}
		
	bool IsTouchInsideList(Vector2 touchPos) {
		Vector2 convertedTouchPos = Vector2.zero;
		if(orientation == ORIENTATION.VERTICAL) {
			// convert touch position from screen space to GUISpace
			convertedTouchPos = new Vector2(touchPos.x, Screen.height - touchPos.y);
		}
		else {
			// convert touch position from screen space to GUISpace
			convertedTouchPos = new Vector2(touchPos.x, Screen.height - touchPos.y);
		}
		
		Rect rList = new Rect (AppController.getMWidth(listPadding.x) + windowRect.x
			, AppController.getMHeight(listPadding.y) + windowRect.y
			, listVisibleInWindowSize.x , listVisibleInWindowSize.y);
				
		return rList.Contains(convertedTouchPos);
	}
	
	void onItemClicked(int itemIndex) {
		// ignore touches on the empty cells of an incomplete last row
		if(itemIndex >= totalItems)
		{
			return;
		}
		
		if(isItemsLock)
        {
			if(checkUnlockButtonState(itemIndex) && AppController.isPurchased == 0)
			{
				// Games still needed. Example: threshold 5 with 2 played gives 3.
				AppController.toPlay = lockedItemArray[itemIndex] - AppController.gamePlayed;
				AppController.showPurchaseDialogue = true;
			}					
			else
			{
				// SendMessage requires the listener to have a receiver of this name.
				listener.SendMessage("IndexRecievedSuccess", itemIndex);
			}
		}						
		else
		{
			listener.SendMessage("IndexRecieved", itemIndex);
		}
	}
	
	bool checkUnlockButtonState(int indexNumber)
	{
		// True means the item is still locked.
		if(AppController.gamePlayed < lockedItemArray[indexNumber])
		{
			return true;
		}
		
		return false;
	}
}
