/*
 * A hair option button. It works like a clothing option, but its listener, selection and colour
 * renderers are arrays indexed by the current model. Choosing the option records the hair number,
 * moves the sprite from the listener onto the selection renderer, and clears any hair colour. It
 * also closes the panel and marks hair as selected. A locked option raises the purchase dialogue
 * with the number of games still needed.
 */
using UnityEngine;

public class listnerHair : MonoBehaviour
{
    public Sprite Image;
    public GameObject[] listner;
    public GameObject _unlockScene;
    public GameObject[] listnerSelection;
    public GameObject parent;
    public GameObject[] hairColor;
    public int unlockNumber;
        
    SpriteRenderer sprendrerListner;
    SpriteRenderer sprendrerSelection;
    public int number;

    // Use this for initialization
    void Start()
    {
        // The renderers are cached for the model chosen when Start runs, so a later model change
        // is not picked up.
        sprendrerListner = listner[AppController.modelNumber].GetComponent<SpriteRenderer>();
        sprendrerSelection = listnerSelection[AppController.modelNumber].GetComponent<SpriteRenderer>();
        if (!CheckUnlockState())
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(collider2D) && !AppController.showPurchaseDialogue)
        {
            if (AppController.isPurchased == 1)
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // The success sound here is clip 1 and the failure sound is clip 2.
            if (!CheckUnlockState() || AppController.isPurchased == 1) {
                soundHandLer.playClip(1, false);
                OnSelectionSucceed();
            }
            else
            {
                OnSelectionFailed();
                soundHandLer.playClip(2, false);
            }
                
            
        }
    }

    bool CheckUnlockState()
    {
        if (unlockNumber <= AppController.gamePlayed)
            return false;
        return true;
    }
    void OnSelectionSucceed()
    {
        AppController.hairNumber = number;
        selection.isClickAllow = true;
        sprendrerListner.sprite = null;
        sprendrerSelection.sprite = Image;
        listnerSelection[AppController.modelNumber].SetActive(true);
        // Colour sprites are looked up by hair number, so a new hairstyle drops its colour; -1
        // means no colour.
        hairColor[AppController.modelNumber].GetComponent<SpriteRenderer>().sprite = null;
        AppController.hairColor = -1;
        Debug.Log(number);
        parent.SetActive(false);
        _unlockScene.GetComponent<unlockScene>().UpdateStatus(0);
        selection.isHairSelected = true;
        Utility.SoundPollInitCall();
    }

    void OnSelectionFailed()
    {
        // For example, unlockNumber 4 and gamePlayed 1 give toPlay 3.
        AppController.toPlay = unlockNumber - AppController.gamePlayed;
        AppController.showPurchaseDialogue = true;
    }
}
