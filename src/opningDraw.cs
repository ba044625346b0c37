/*
 * Counts seconds since the last touch, hiding the hand on a touch and showing it after 3 idle
 * seconds; clicking this collider fires the "start" trigger.
 */
using UnityEngine;

public class opningDraw : MonoBehaviour {
	Animator anim;
	float time=0;
	public GameObject hand;


	void Start () {
		anim=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		if(Utility.isTouched()){
			hand.SetActive(false);
			time=0;
		}
		if(Utility.isClicked_2D(collider2D))
		{
			anim.SetTrigger("start");
			if(AppController.isSound){
				audio.Play();
			}
		}if(time>3)
		{
			hand.SetActive(true);
		}
	}
}
