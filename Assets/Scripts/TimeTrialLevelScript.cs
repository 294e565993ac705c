/*
 * Runs a timed puzzle level in which every gear shares one randomly drawn formula and the player
 * solves as many as possible before a countdown ends. Awake draws the first formula from a pool of
 * unused indices. Update handles clicks on the back, restart, hint and next buttons and ticks the
 * timer each frame. The public CheckWinCondition raises the solved count shown in SolvedNum and
 * reveals the next button. When time runs out, TheEnd saves the count and best score to
 * PlayerPrefs and loads the Result scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeTrialLevelScript : MonoBehaviour {
	
	public float gridSize;
	public float levelTime;
	public GameObject backButton;
	public GameObject restartButton;
	public GameObject nextLevelButton;
	public TextMesh TimerLabel;
	public TextMesh SolvedNum;
	public TextMesh HintLabel;
	public GearsTrial[] gearsArray;

	int stateCounter = 0;
	bool isWin = false;
	bool timeGo = false;
	bool isHintEnable;
	int f_Number = 0,f_MaxNum = 0;
	string timeString;

	/// <summary>
	/// Formula indices not yet played; once it empties it is refilled with every index, so a
	/// formula repeats only after all have been used.
	/// </summary>
	List<int> unusedFormulas;

	void Awake(){
		unusedFormulas = new List<int>();
		for (int i = 0; i < gearsArray[0].formulaAray.Length; i++) {
			unusedFormulas.Add(i);
		}

		int rand = unusedFormulas[UnityEngine.Random.Range(0,unusedFormulas.Count)];
		for (int i = 0; i < gearsArray.Length; i++) {
			gearsArray[i].formulaNumber =  rand;
		}

		unusedFormulas.Remove(rand);
		if(unusedFormulas.Count < 1){
			for (int i = 0; i < gearsArray[0].formulaAray.Length; i++) {
				unusedFormulas.Add(i);
			}
		}


	}

	// Use this for initialization
	void Start () {

		int counter = 1;
		for (int i = 0; i < gearsArray.Length; i++) {
			// Gears are spaced evenly and centred on x = 10; for example gridSize 8 with 3 gears
			// gives a spacing of 2 and x positions of 8, 10 and 12.
			gearsArray[i].transform.position = new Vector3 ( (float)(( gridSize / (gearsArray.Length + 1) ) * counter + ( 10d - ( gridSize / 2 ) )), 0 , 0);
			counter++;
		}

		if(gearsArray.Length != 0){
			f_MaxNum = gearsArray[0].formulaAray.Length;
		}else{
			Debug.LogError("There is no Gears added to sceneManager");
		}
		nextLevelButton.renderer.enabled = false;
		nextLevelButton.collider.enabled = false;

		timeGo = true;
		// Passing true draws the starting time on the label without subtracting a frame.
		StopWatch(true);
	}

	// Update is called once per frame
	void Update () {


		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(backButton.transform.collider.Raycast(ray ,out hit, 100f)){
				AutoFade.LoadLevel("TimeTrialLevelSelection",0.4f,0.4f,Color.black);
			}else if(restartButton.transform.collider.Raycast(ray ,out hit,100f)){

				AutoFade.LoadLevel(Application.loadedLevel,0.4f,0.4f,Color.black);

			}else if( HintLabel.transform.collider.Raycast(ray ,out hit,100f) ){
				isHintEnable = !isHintEnable;
				if(isHintEnable){
					HintLabel.text = "Noob Mode : On";
				}else{
					HintLabel.text = "Noob Mode : Off";
				}

				for (int i = 0; i < gearsArray.Length; i++) {
					gearsArray[i].isHint = isHintEnable;
				}

			}else if(nextLevelButton.transform.collider.Raycast(ray ,out hit,100f) && isWin){

					int rand = unusedFormulas[UnityEngine.Random.Range(0,unusedFormulas.Count)];
					for (int i = 0; i < gearsArray.Length; i++) {
						gearsArray[i].formulaNumber =  rand;
						// Adds one for each gear, not one for each level.
						f_Number++;
						gearsArray[i].Prepare();
					}

					unusedFormulas.Remove(rand);
					if(unusedFormulas.Count < 1){
						for (int i = 0; i < gearsArray[0].formulaAray.Length; i++) {
							unusedFormulas.Add(i);
						}
					}
				nextLevelButton.renderer.enabled = false;
				nextLevelButton.collider.enabled = false;

			}
		}//end oif mubutton

		if(timeGo){
			StopWatch(false);
		}


	}

	void OnGUI(){

	}

	public void CheckWinCondition(){
		for (int i = 0; i < gearsArray.Length; i++) {
			// A puzzle counts as solved only when every gear is in state 2 and valid during this
			// pass.
			if(gearsArray[i].gearState == 2 && gearsArray[i].isValid == true){
				stateCounter++;
				if(stateCounter == gearsArray.Length){
					isWin = true;
					// Strips the 9-character "Solved : " prefix, parses the number, adds one and
					// writes the label back.
					SolvedNum.text = "Solved : " + (int.Parse(SolvedNum.text.Substring(9,SolvedNum.text.Length - 9)) + 1).ToString () ;
					Win();
				}
			}
		}
		// Reset so that the next call counts from zero.
		stateCounter = 0;
	}

	public void Win(){
		for (int i = 0; i < gearsArray.Length; i++) {
			gearsArray[i].freezGear = true;
		}
		nextLevelButton.renderer.enabled = true;
		nextLevelButton.collider.enabled = true;
	}

	void TheEnd(){

		for (int i = 0; i < gearsArray.Length; i++) {
			gearsArray[i].freezGear = true;
		}
		
		timeGo = false;

		int solvedNum =  int.Parse(SolvedNum.text.Substring(9,SolvedNum.text.Length - 9));

		PlayerPrefs.SetInt("tempKey",solvedNum);
		PlayerPrefs.SetString("LevelType",Application.loadedLevelName);

		// A missing key reads as 0, so the first positive score in a scene becomes its best score.
		if(solvedNum > PlayerPrefs.GetInt(Application.loadedLevelName + "_BestScore")){
			PlayerPrefs.SetInt(Application.loadedLevelName + "_BestScore", solvedNum);
		}
		AutoFade.LoadLevel("Result",0.4f,0.4f,Color.black);

	}

	void StopWatch(bool once){

		if(!once){
			levelTime -= Time.deltaTime;
		}

		// Builds the label as 0M:SS, padding seconds below 10; for example 75.4 s shows "01:15"
		// and 65 s shows "01:05".
		if( (int)((levelTime % 60d) )  < 10){
			timeString = "0" + ((int)(levelTime/60d)).ToString() + ":0"  + ((int)(levelTime % 60d)).ToString();
		}else{
			timeString = "0" + ((int)(levelTime/60d)).ToString() + ":"  + ((int)(levelTime % 60d)).ToString();
			
		}

		TimerLabel.text = timeString;
		// Any value below 1 already shows 00:00, so the level ends once time drops to 0.9 s or
		// less.
		if(levelTime <= 0.9){
			TheEnd();
		}

	}//end of stop watch

}
