/*
 * Detaches one child of this object and hands it to 2D physics so it drops away. addGravity
 * unparents child i, adds a Rigidbody2D of mass 5 and pushes it right and down.
 */
using UnityEngine;

public class BlockFallingApart : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void fall(int i) {
        GameObject block = transform.GetChild(i).gameObject;
        block.AddComponent<Rigidbody>();
        block.GetComponent<Rigidbody>().mass = 5;
    }

    public void addGravity(int i) {
        GameObject block = transform.GetChild(i).gameObject;
		// Unparenting first means later moves of the parent no longer carry the falling piece
		// along.
		block.transform.parent = null;
		block.AddComponent<Rigidbody2D>();
        block.GetComponent<Rigidbody2D>().mass = 5;
        block.GetComponent<Rigidbody2D>().AddForce(new Vector2(100, -100));
    }
}
