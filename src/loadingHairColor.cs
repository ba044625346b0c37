/*
 * One component plays two roles, chosen by LoadHairColor. With the flag false, the instance
 * registers its renderer, path and unlock scene in static fields, so the static loadImage can
 * change that renderer. With the flag true, the instance loads its own sprite once in Start from
 * the shared path. The registering instance's Start must run before loadImage is called and before
 * any loading instance reads _path.
 */
using UnityEngine;

public class loadingHairColor : MonoBehaviour
{
    public string path;
    public GameObject unlockSceneGOb;
    public bool LoadHairColor = false;

    static SpriteRenderer _sprendrer;
    static  string _path;
    static unlockScene _unlockScene;
    // Use this for initialization
	void Start ()
	{
	    if (!LoadHairColor)
	    {
            _unlockScene = unlockSceneGOb.GetComponent<unlockScene>();
            _sprendrer = GetComponent<SpriteRenderer>();
            _path = path;
	    }
	    else
        {
            // -1 means no colour is chosen, so the sprite is cleared.
            if (AppController.hairColor != -1)
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(_path + AppController.hairNumber + " (" + AppController.hairColor + ")");
            else
                GetComponent<SpriteRenderer>().sprite = null;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The resource name is the path, the hair number, a space and the colour in parentheses; hair
    /// 2 with colour 4 loads path + "2 (4)".
    /// </summary>
    public static void loadImage()
    {
        _unlockScene.UpdateStatus(1);
        _sprendrer.sprite = Resources.Load<Sprite>(_path + AppController.hairNumber + " (" + AppController.hairColor + ")");
    }
}
