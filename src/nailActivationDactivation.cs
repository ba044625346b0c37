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

    // Fired by name from an animation event; puts the nail back on the "fg" layer.
    void nailLayer()
    {
        nail.GetComponent<SpriteRenderer>().sortingLayerName = "fg";
    }
}
