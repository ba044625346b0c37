using UnityEngine;

public class closingSelection : MonoBehaviour
{

    public GameObject parent;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(collider2D))
        {
            Utility.SoundPollInitCall();
            // Re-enables clicks on the selection buttons before the panel is hidden.
            selection.isClickAllow = true;
            parent.SetActive(false);
        }

    }

   
}
