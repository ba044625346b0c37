/*
 * Tracks which tasks of a scene are done: UpdateStatus marks one, and once all are true the next
 * Update sets the hint's Iscomplete flag, clears the flags and shows NextSceneIndication.
 */
using UnityEngine;

public class unlockScene : MonoBehaviour {		
	
	private bool isSceneComplete;
	public int sceneNumber;
	public bool[] IsWorkDone;
	public GameObject NextSceneIndication;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if(isSceneComplete)
		{					
			showHint.Iscomplete = true;
			for(int i = 0;  i < IsWorkDone.Length; i++)
			{
				IsWorkDone[i] = false;
			}
			isSceneComplete = false;
			NextSceneIndication.SetActive(true);
		}
	}
	
	/// <summary>
	/// Enabling resets every flag, so progress never carries over between activations.
	/// </summary>
	void OnEnable()
	{
		for(int i = 0;  i < IsWorkDone.Length; i++)
		{
			IsWorkDone[i] = false;
		}
		isSceneComplete = false;
	}
	
	public void UpdateStatus(int indexNumber)
	{		
		bool isOver = true;
		
		IsWorkDone[indexNumber] = true;
		
		for(int i=0 ; i < IsWorkDone.Length; i++)
		{
			if(!IsWorkDone[i])
			{
				isOver = false;
			}
		}
		
		isSceneComplete = isOver;
	}
}
