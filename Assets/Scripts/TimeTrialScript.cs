using UnityEngine;

[System.Serializable]
public class TimeTrialScript : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only this object's own collider is tested, within 100 units, so clicks elsewhere
			// never start the fade.
			if(transform.collider.Raycast(ray, out hit, 100.0f))
				AutoFade.LoadLevel("TimeTrialLevelSelection", 0.4f, 0.4f, Color.black);
		}
	
	}

	public void Main () {
	
	}
}
