using UnityEngine;

public class handDeactivationAnimation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    // Fired by name from an animation event; hides the hand when its clip ends.
    void deavtivate()
    {
        gameObject.SetActive(false);
    }
}
