/*
 * A clothing option button. On a click while no purchase dialogue is open, the option is chosen if
 * it is unlocked or the game is purchased. Choosing it stores its number in the AppController slot
 * picked by its flags, updates the unlock scene, puts Image on the listener's renderer and closes
 * the parent panel. A locked option instead records how many more games are needed and raises the
 * purchase dialogue.
 */
using UnityEngine;

public class listnerClothes : MonoBehaviour
{
    public Sprite Image;
    public GameObject listner, _unlockScene;    
    public bool isPenth = false;
    public bool isShirt = false;
    public bool isBelt = false;
    public bool isShoe = false;
    public GameObject parent;
    public int unlockNumber;

    private unlockScene unLock;
    SpriteRenderer sprendrer;

    public int number;


    // Use this for initialization
    void Start()
    {
        sprendrer = listner.GetComponent<SpriteRenderer>();
        // CheckUnlockState returns true while the option is still locked, so child 0, the lock
        // marker, is hidden only for unlocked options.
        if (!CheckUnlockState())
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        unLock = _unlockScene.GetComponent<unlockScene>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(collider2D) && !AppController.showPurchaseDialogue)
        {
            // After a purchase, the lock marker is hidden on the first click.
            if (AppController.isPurchased == 1)
                gameObject.transform.GetChild(0).gameObject.SetActive(false);

            if (!CheckUnlockState() || AppController.isPurchased == 1)
            {
                soundHandLer.playClip(0, false);
                OnSelectionSucceed();
            }
            else
            {
                soundHandLer.playClip(1, false);
                OnSelectionFailed();
                
            }                                      
        }
    }

    bool CheckUnlockState()
    {
        // With unlockNumber 3, the option unlocks once gamePlayed reaches 3.
        if (unlockNumber <= AppController.gamePlayed)
            return false;
        return true;
    }
    void OnSelectionSucceed()
    {
        // Flags are tested belt, pants, shoe, shirt, and the first true one wins; with none set,
        // only the sprite changes and the panel closes.
        if (isBelt)
        {
            AppController.belt = number;
            unLock.UpdateStatus(0);
        }
        else if (isPenth)
        {
            AppController.penth = number;
            // Pants number 1 puts the shoe at sorting order 3, beneath them; any other pants put
            // it at 5.
            if (number == 1)
                GameObject.Find("shoe").GetComponent<SpriteRenderer>().sortingOrder = 3;
            else
                GameObject.Find("shoe").GetComponent<SpriteRenderer>().sortingOrder = 5;
            unLock.UpdateStatus(1);
        }
        else if (isShoe)
        {
            AppController.shoe = number;
            unLock.UpdateStatus(3);
        }
        else if(isShirt)
        {
            AppController.shirt = number;
            unLock.UpdateStatus(2);
        }

        // Re-enables the scroller button so another panel can be opened.
        btnShowScroller.isclickAlow = true;
        sprendrer.sprite = Image;
        Debug.Log(number);
        parent.SetActive(false);
        return;            
    }
    void OnSelectionFailed()
    {
        // With unlockNumber 5 and gamePlayed 2, toPlay becomes 3.
        AppController.toPlay = unlockNumber - AppController.gamePlayed;
        AppController.showPurchaseDialogue = true;
    }
}
