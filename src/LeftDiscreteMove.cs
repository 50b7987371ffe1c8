/*
 * Moves its object left in 0.5-unit steps, up to 50 of them. The step interval shrinks by 0.01 s
 * for every full 40 s since level load, so at 85 s it is 0.08 s.
 */
using UnityEngine;

public class LeftDiscreteMove : MonoBehaviour
{
    float nextStepTime;
    int stepsLeft = 50;
    float stepInterval = 0.1f;

    // Use this for initialization
    void Start()
    {
        nextStepTime = Time.timeSinceLevelLoad;
        int periods = (int)(Time.timeSinceLevelLoad / 40);
        stepInterval = stepInterval - (periods*0.01f);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (nextStepTime < Time.timeSinceLevelLoad && stepsLeft > 0)
        {
            // Advancing from the last scheduled time, not the current time, lets a late frame
            // catch up over the following frames.
            nextStepTime += stepInterval;
            transform.position = new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z);
            stepsLeft--;
        }
    }
}
