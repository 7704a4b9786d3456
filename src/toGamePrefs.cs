/*
 * Writes the PlayerPrefs string "fromMenu" as "true" in the first frame that any of the five start
 * flags is set, after Start has cleared them all. The single doOnce counter is shared, so after
 * one write no flag writes again while this object exists.
 */
using UnityEngine;

public class toGamePrefs : MonoBehaviour {
	//Play game
	public bool startJavelin;

	//K8
	public bool startWeightlifting;

	//K7
	public bool startHammerThrow;

	//K9
	public bool startLongJump;

	public bool startArchery;

	private int doOnce;

	// Use this for initialization
	void Start () {
		startJavelin = false;
		startWeightlifting = false;
		startHammerThrow= false;
		startLongJump = false;
		startArchery = false;
		doOnce = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (startJavelin) {
			if (doOnce < 1){
				PlayerPrefs.SetString("fromMenu", "true");
				doOnce++;
			}
		} else if(startWeightlifting) {
			if(doOnce < 1){
				PlayerPrefs.SetString("fromMenu", "true");
				doOnce ++;
			}
		} else if(startHammerThrow) {
			if(doOnce < 1){
				PlayerPrefs.SetString("fromMenu", "true");
				doOnce ++;
			}
		}else if(startLongJump) {
			if(doOnce < 1){
				PlayerPrefs.SetString("fromMenu", "true");
				doOnce ++;
			}
		}else if(startArchery) {
			if(doOnce < 1){
				PlayerPrefs.SetString("fromMenu", "true");
				doOnce ++;
			}
		}
	}
}
