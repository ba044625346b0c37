/*
 * After timeDelay seconds without a touch, moves the hand pointer to the position of the first
 * unfinished, unskipped task of an unlockScene, and repeats every timeDelay seconds until the
 * scene is complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class showHint : MonoBehaviour {
	
	public GameObject Hand;	
	public Vector2[] position;
	public GameObject unlcScene;
	static public bool isHintShow;
	public static float count;
	public float timeDelay = 5 ;
	private unlockScene _unlockScene;
	public List<int> SkipIndex = new List<int>();
	public static bool Iscomplete ;
	public  static bool _showHint = true;

	void Start () {
		
		count = 0;
		_unlockScene = unlcScene.GetComponent<unlockScene>();
		_showHint = true;
		Iscomplete = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(_showHint && !Iscomplete)
		{
			count += Time.deltaTime;		
			
			if(count >= timeDelay)
			{
				for(int i = 0 ; i < _unlockScene.IsWorkDone.Length; i++)
				{
					if(!_unlockScene.IsWorkDone[i] && !SkipIndex.Contains(i) )
					{
						transform.position = position[i];
						Hand.SetActive(true);
						isHintShow = true;
						break;
					}
				}
				count = 0;
			}
		}
		else
			count = 0;
		
		// Any touch hides the hand and restarts the idle timer, so the hint reappears only after a
		// full timeDelay of inactivity.
		if(Utility.isTouched())
		{			
			Hand.SetActive(false);
			isHintShow = true;
			count = 0;
		}
	}	
}
