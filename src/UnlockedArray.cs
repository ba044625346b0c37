/*
 * Stores the unlock-threshold arrays in the static ItemsList at indices 0 to 3, where the scroller
 * reads them by lockerId, and keeps this object across scene loads.
 */
using UnityEngine;
using System.Collections;

public class UnlockedArray : MonoBehaviour {
	
	public int[] Heal;
	public int[] Socks;
	public int[] Vamp;
	public int[] Decoration;
	public static ArrayList ItemsList = new ArrayList();
	
	void Awake () 
	{
		ItemsList.Add(Heal);
		ItemsList.Add(Socks);
		ItemsList.Add(Vamp);
		ItemsList.Add(Decoration);
	}
	
	void Start () {
	
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Update () {
	
	}
}
