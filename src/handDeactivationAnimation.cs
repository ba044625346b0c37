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

    /// <summary>
    /// Takes no arguments and has no callers here, so it is presumably an animation event that
    /// hides the hand when its clip ends.
    /// </summary>
    void deavtivate()
    {
        gameObject.SetActive(false);
    }
}
