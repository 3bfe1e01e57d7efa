using UnityEngine;

public class testEffect : MonoBehaviour {
	
	public GameObject temp;
	// Use this for initialization
	void Start () {
	
	}
	
	private GameObject tempDes;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.V) ){
			if(tempDes != null)
			{
				// V replaces the previous spawn with a fresh instance of temp at the origin.
				DestroyImmediate(tempDes);
			}
		tempDes = Instantiate(temp,Vector3.zero,Quaternion.identity) as GameObject;
		}
	}
}
