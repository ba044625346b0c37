using UnityEngine;

public class loadingModel : MonoBehaviour {

	// Use this for initialization
	public GameObject[] model;
	void Start () {
		// Hides every model, then shows the chosen one. modelNumber must be in range.
		foreach(GameObject go in model)
		{
			go.SetActive(false);
		}
		model[AppController.modelNumber].SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
