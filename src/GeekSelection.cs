using UnityEngine;

public class GeekSelection : MonoBehaviour
{

    public int modelNumber = 0;

    public GameObject[] Models;
    public GameObject nail;

    // Use this for initialization
    void Start()
	{
        //hide all other models
        foreach (GameObject go in Models)
        {
            go.SetActive(false);
        }

        // The index comes from the shared AppController.modelNumber, not this instance's field, so
        // the last chosen model stays shown when the scene reloads. It must be below
        // Models.Length.
        Models[AppController.modelNumber].SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
        if(Utility.isClicked_2D(collider2D))
        {
            //change models when clicked
            Debug.Log(modelNumber);

            Utility.SoundPollInitCall();
            AppController.modelNumber=modelNumber;
          
            foreach (GameObject go in Models)
            {
                // Only the others are hidden. The selected model is reactivated inside the loop,
                // which is harmless because SetActive(true) is repeated.
                if (go != Models[AppController.modelNumber])
                {
                    go.SetActive(false);
                }
                
                Models[AppController.modelNumber].SetActive(true);//reactivate the selected model
                // Puts the nail on the "mg" layer after a model change. nailLayer later moves it
                // back to "fg".
                nail.GetComponent<SpriteRenderer>().sortingLayerName = "mg";             
            }
        }
	}
}
