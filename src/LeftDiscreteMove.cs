using UnityEngine;

/// <summary>
/// Moves the block 0.5 left per step, at most 50 steps. At most one step happens per frame, so a
/// low frame rate slows it.
/// </summary>
public class LeftDiscreteMove : MonoBehaviour
{
    float initialTime;
    int time = 50;
    float speed = 0.1f;

    // Use this for initialization
    void Start()
    {
        initialTime = Time.timeSinceLevelLoad;
        int plus = (int)(Time.timeSinceLevelLoad / 40);
        // The step interval shrinks by 0.01 for every 40 s since level load: 0.1 at the start,
        // 0.09 after 40 s, 0.08 after 80 s.
        speed = speed - (plus*0.01f);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (initialTime < Time.timeSinceLevelLoad && time > 0)
        {
            Vector3 pos_nxt = new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z);
            initialTime += speed;
            transform.position = pos_nxt;
            time--;
        }
    }
}
