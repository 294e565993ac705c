/*
 * Handles one clickable gear in a set of linked gears. A mouse release over this gear turns it and
 * each gear in otherGearsArray, unless it is animating or frozen. Each turn plays the clip named
 * after the gear's current state. ChangeState steps gearState through 0 to 3, and on reaching 2 it
 * marks the gear valid and asks the scene manager to check for a win. Prepare sets the formula's
 * start angle, and hint mode tints the gear and its links green.
 */
using UnityEngine;

public class GearsTrial : MonoBehaviour {

	public TimeTrialLevelScript sceneManager;
	public GearsTrial[] otherGearsArray;
	public int[] formulaAray;
	public int formulaNumber;
	public int gearState;
	public bool isValid;
	public bool freezGear;
	internal bool isHint;

	AudioSource a_Rotate;
	AudioSource a_RotateDone;

	// Use this for initialization
	void Start () {
		Component[] audios = GetComponents(typeof(AudioSource));
		// Needs at least two AudioSource components: the first sounds a turn, the second sounds
		// reaching state 2.
		a_Rotate = audios[0] as AudioSource;
		a_RotateDone = audios[1] as AudioSource;
		Prepare();
	}

	// Turns the gear to its start in the current formula.
	public void Prepare(){
		// Turns by the difference from the current state, so a formula of 270 with gearState 1
		// turns by 180 and leaves state 3.
		transform.Rotate(0, formulaAray[formulaNumber] - gearState * 90, 0);
		gearState = formulaAray[formulaNumber] / 90;
		isValid = true;
		freezGear = false;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(transform.collider.Raycast(ray, out hit, 100f) && !transform.animation.isPlaying && !freezGear){
				RotateGear();
				for (int i = 0; i < otherGearsArray.Length; i++) {
					otherGearsArray[i].RotateGear();
				}
			}
		}
	}

	public void RotateGear(){
		isValid = false;
		transform.animation.Play("c" + gearState);
		a_Rotate.Play();
	}

	public void ChangeState(){
		gearState++;
		if(gearState == 2){
			isValid = true;
			sceneManager.CheckWinCondition();
			a_RotateDone.Play();
		}else if(gearState == 4){
			gearState = 0;
		}
	}

	void OnMouseEnter(){
		if(isHint){
			for (int i = 0; i < otherGearsArray.Length; i++) {
				otherGearsArray[i].renderer.material.color = new Color(0, 1f, 0.14f, 1f);
			}
			renderer.material.color = new Color(0, 1f, 0.14f, 1f);
		}
	}

	void OnMouseExit(){
		for (int i = 0; i < otherGearsArray.Length; i++) {
			otherGearsArray[i].renderer.material.color = new Color(1, 1, 1, 1);
		}
		renderer.material.color = new Color(1, 1, 1, 1);
	}
}
