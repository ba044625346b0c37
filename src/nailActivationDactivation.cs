using UnityEngine;

public class nailActivationDactivation : MonoBehaviour
{
    public GameObject nail;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    /// <summary>
    /// Takes no arguments and has no callers here, so it is presumably fired by name, for example
    /// from an animation event.
    /// </summary>
    void nailLayer()
    {
        nail.GetComponent<SpriteRenderer>().sortingLayerName = "fg";
    }
}
