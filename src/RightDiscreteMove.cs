using UnityEngine;

public class RightDiscreteMove : MonoBehaviour {
	private float initialTime;
	private int time = 50;
	private float speed = .1f;

	// Use this for initialization
	void Start () {
		initialTime = Time.timeSinceLevelLoad;

		// Each full 40 seconds since load shortens the step interval by 0.01, e.g. 95 s gives
		// 0.08.
		int n = (int)(Time.timeSinceLevelLoad / 40.0f);

		speed = speed - (n * 0.01f);

	}
	
	// Update is called once per frame
	void Update () {
		if(initialTime < Time.timeSinceLevelLoad && time > 0) {
			Vector3 temp = new Vector3(transform.position.x + 0.5f, transform.position.y, transform.position.z);

			initialTime += speed;
			transform.position = temp;
			time--;
		}
	}
}
