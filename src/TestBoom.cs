/*
 * Every frame while tnt is set, spawns the explosion at each collider within 1 unit of tnt and
 * destroys that collider's object.
 */
using UnityEngine;

public class TestBoom : MonoBehaviour {

	public Transform explosion;
	public Transform tnt;
	private Collider[] collidedObj;
	private Transform trigObj;

	void Boom() {
		collidedObj = Physics.OverlapSphere(tnt.transform.position, 1f);
		foreach (Collider hit in collidedObj) {
			Instantiate(explosion, hit.transform.position, transform.rotation);
			Destroy(hit.gameObject);
		}
	}

	void Start () {
	
	}

	void Update () {
		if (tnt != null) {
			Boom();
		}
	}
}
