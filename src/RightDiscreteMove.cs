/*
 * Moves the object right by 0.5 units per step, fifty steps in all, one step each interval.
 */
using UnityEngine;

public class RightDiscreteMove : MonoBehaviour {
	private float nextStepTime;
	private int stepsLeft = 50;
	private float stepInterval = .1f;

	// Use this for initialization
	void Start () {
		nextStepTime = Time.timeSinceLevelLoad;

		int periods = (int)(Time.timeSinceLevelLoad / 40.0f);

		// Each full 40 seconds since level load shortens the 0.1 interval by 0.01; at 85 seconds
		// periods is 2, giving 0.08.
		stepInterval = stepInterval - (periods * 0.01f);

	}
	
	// Update is called once per frame
	void Update () {
		if(nextStepTime < Time.timeSinceLevelLoad && stepsLeft > 0) {
			nextStepTime += stepInterval;
			transform.position = new Vector3(transform.position.x + 0.5f, transform.position.y, transform.position.z);
			stepsLeft--;
		}
	}
}
