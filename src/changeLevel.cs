using UnityEngine;

public class changeLevel : MonoBehaviour {
	
	public int sceneNum;
	
	private float counter;
	public float TimeDelay = 5f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// counter is never reset, so LoadLevel is called every frame after the delay until the
		// scene changes.
		counter += Time.deltaTime;
		
		if(counter >= TimeDelay)
		{
			Application.LoadLevel(sceneNum);
		}
	}
}
