using UnityEngine;

/// <summary>
/// The player. While a regrown block's cube slides out, it walks the cube's way at the cube's pace,
/// 2 units per second, never past the distance it was last given, and stands still after stop().
/// </summary>
public class SwipeHandler : MonoBehaviour {

	private bool walking;
	private float distanceLeft;

	void Update () {
		if (walking)
		{
			Vector3 target = new Vector3(transform.position.x + distanceLeft, transform.position.y, transform.position.z);
			Vector3 next = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 2);
			distanceLeft -= next.x - transform.position.x;
			transform.position = next;
		}
	}

	// Called every frame of a regrowth with the distance the cube still has to go.
	public void move(float distance)
	{
		walking = true;
		distanceLeft = distance;
	}

	public void stop()
	{
		walking = false;
	}
}
