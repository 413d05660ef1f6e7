/*
 * Drives the player ship as a physics body. Update turns keyboard, tilt or the leftDown/rightDown
 * flags into velocity, and FixedUpdate clamps, tilts and damps the ship and regrows it after a
 * hit. Shots wait parented on the ship as preloaded barrels that timers refill, and fire releases
 * them left then right in turn. A trigger hit spends a life and shrinks the ship so it can regrow,
 * or ends play by setting menu.gameState to 3. Nothing moves or fires while menu.gameState is 0 or
 * 3.
 */
using UnityEngine;

public class playerCon : MonoBehaviour
{
	public static int moveSpeed = 7;
	public GameObject myShot;
	float nextFireTime;
	private float fireDelay = 0.17f;
	private int shotSpeed = 45;
	private float leftMin = -4.5f;
	private float rightMax = 4.5f;
	public GameObject killPlayer;
	private float tiltAngle = 3.0f;
	Quaternion toRot = Quaternion.Euler (0, 0, 0);
	private float origY;
	bool goLeft;
	bool goRight;
	Vector3 startScale; 
	public GameObject engine; 
	Vector3 startPosition;
	public GameObject leftBarrel;
	public GameObject rightBarrel;
	int barrel;
	public Transform leftBarrelPos;
	public Transform rightBarrelPos;
	
	void Start()
	{
		origY = (transform.position).y;
		startScale = transform.localScale;
		startPosition = transform.position;
		loadLeft ();
		loadRight ();
		// Refills the barrels every 3 and 3.1 seconds after a 1 second delay; the load methods do
		// nothing while a shot is still loaded.
		InvokeRepeating ("loadLeft", 1.0f, 3.0f);
		InvokeRepeating ("loadRight", 1.0f, 3.1f);
	}
	
	void FixedUpdate ()
	{
		if(menu.gameState == 0 || menu.gameState == 3 )
		{
			return;
		}
		// After a hit the ship starts at 10% scale and grows 2% per physics step, so 0.1 × 1.02^n
		// passes full size after about 117 steps; the collider and engine stay off until then.
		if(transform.localScale.x < startScale.x)
		{
			transform.localScale = transform.localScale * 1.02f;
		}
		else
		{
			gameObject.GetComponent<Collider>().enabled = true;
			engine.SetActive(true);
		}
		// Keeps x within -4.5..4.5 and pins y and z to 0.
		GetComponent<Rigidbody>().position = new Vector3 (Mathf.Clamp (GetComponent<Rigidbody>().position.x, leftMin, rightMax), 0, 0);
		toRot = Quaternion.Euler (0, 0, GetComponent<Rigidbody>().velocity.x * -tiltAngle);
		// The Lerp factor grows with Time.time and Lerp clamps it at 1, so from 20 seconds of game
		// time on the ship snaps straight to its target tilt.
		transform.rotation = Quaternion.Lerp (transform.rotation, toRot, Time.time * 0.05f);
		// Cuts velocity by 20% each physics step, so the ship coasts to a stop once input stops
		// setting it.
		GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * 0.8f;
	}

	void Update ()
	{
		if (menu.gameState == 0 || menu.gameState == 3) {
			return;
		}

		// platformVersion 2 uses the keyboard; any other value uses tilt or the direction flags,
		// as menu.controls chooses.
		switch (menu.platformVersion) {
		case (2):
			if (Input.GetKey (KeyCode.Space)) {
				fire ();
			}
			// Right wins when both arrows are held; with neither held, FixedUpdate's damping slows
			// the ship.
			if (Input.GetKey (KeyCode.RightArrow)) {
				GetComponent<Rigidbody> ().velocity = Vector3.right * moveSpeed;
			} else
			if (Input.GetKey (KeyCode.LeftArrow)) {
				GetComponent<Rigidbody> ().velocity = Vector3.right * -moveSpeed;
			}
			break;
		default:
			if (menu.controls == 0) {
				// Tilt steering, e.g. acceleration.x 0.2 gives 7 × 0.2 × 5 = 7 units/s; any touch
				// fires.
				GetComponent<Rigidbody> ().velocity = Vector3.right * moveSpeed * Input.acceleration.x * 5.0f;
				if (Input.touchCount > 0) {
					fire ();
				}
			} else {
								
				// Left is checked second, so it wins when both flags are set.
				if (goRight) {
					GetComponent<Rigidbody> ().velocity = Vector3.right * moveSpeed;
				}
				
				if (goLeft) {
					GetComponent<Rigidbody> ().velocity = Vector3.right * -moveSpeed;
				}
			}
			break;
		}
	}
	
	public void loadLeft(){
		if (leftBarrel == null) {	
			// Spawns the shot 0.4 units ahead in z, scaled by the ship's size ratio, and parents
			// it so it rides with the ship until fired.
			leftBarrel = Instantiate (myShot, new Vector3 (leftBarrelPos.position.x, leftBarrelPos.position.y, leftBarrelPos.position.z + 0.4f * (transform.localScale.x / startScale.x)), Quaternion.Euler (0, 90, 90)) as GameObject;
			leftBarrel.transform.parent = this.transform;
			// Shrinks the shot to match a ship that is still regrowing.
			if (transform.localScale.x < startScale.x) {
				leftBarrel.transform.localScale = leftBarrel.transform.localScale * (transform.localScale.x / startScale.x);
			}
		}
	}
	
	public void loadRight(){
		if (rightBarrel == null) {
			rightBarrel = Instantiate (myShot, new Vector3 (rightBarrelPos.position.x, rightBarrelPos.position.y, rightBarrelPos.position.z + 0.4f * (transform.localScale.x / startScale.x)), Quaternion.Euler (0, 90, 90)) as GameObject;
			rightBarrel.transform.parent = this.transform;
			if (transform.localScale.x < startScale.x) {
				rightBarrel.transform.localScale = rightBarrel.transform.localScale * (transform.localScale.x / startScale.x);
			}
		}
	}

	public void leftDown()
	{
		goLeft = true;
	}
	
	public void leftUp()
	{
		goLeft = false;
	}
	
	public void rightDown()
	{
		goRight = true;
	}
	
	public void rightUp()
	{
		goRight = false;
	}
	
	public void fire(){
		if(menu.gameState == 0 || menu.gameState == 3 )
		{
			return;
		}
		// Allows at most one shot per 0.17 s, from either barrel.
		if (Time.time < nextFireTime) {
			return;
		}

		nextFireTime = Time.time + fireDelay;

		// barrel flips even when the chosen side is empty, so a press may fire nothing and the
		// next press tries the other side.
		if (barrel == 0) {
			if (leftBarrel != null) {

				leftBarrel.transform.parent = null;
				leftBarrel.GetComponent<myShot>().shotSpeed = shotSpeed;
				leftBarrel.GetComponent<CapsuleCollider>().enabled = true;
				leftBarrel = null;
				// Reloads this side after fireDelay, ahead of the repeating refill.
				Invoke ("loadLeft", fireDelay);
				GetComponent<AudioSource>().Play ();
			}
			barrel = 1;
		}  else {
			if (rightBarrel != null) {
				rightBarrel.GetComponent<myShot>().shotSpeed = shotSpeed;
				rightBarrel.transform.parent = null;
				rightBarrel.GetComponent<CapsuleCollider>().enabled = true;
				rightBarrel = null;
				GetComponent<AudioSource>().Play ();
				Invoke ("loadRight", fireDelay);
			}
			barrel = 0;
		}
	}
	void OnTriggerEnter (Collider coll){
		// Hits count only while gameState is 1.
		if (menu.gameState != 1) {
			return;
		}
		Object.Destroy (Object.Instantiate (killPlayer, transform.position, transform.rotation), 1);
		// An alien shot is destroyed; anything else is moved to (-10,-10,-10) and counted as
		// killed.
		if (coll.name == "alienShot(Clone)") {
			Object.Destroy (coll.gameObject);
		} else {
			coll.gameObject.transform.position = new Vector3 (-10, -10, -10);
			menu.aliensKilled++;
		}
		menu.lives--;
		if (menu.lives > 0) {
			// Removes one object tagged littleShip, then restarts the ship at 10% scale with its
			// collider and engine off so FixedUpdate regrows it.
			GameObject sms = GameObject.FindWithTag("littleShip");
			Object.Destroy(sms);
			transform.localScale = startScale * 0.1f;
			engine.SetActive(false);
			gameObject.GetComponent<Collider>().enabled = false;
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, origY, gameObject.transform.position.z);
			loadLeft ();
			loadRight ();
		} else {
			// With no lives left, gameState 3 halts Update, FixedUpdate and fire, and the ship is
			// parked at (-30,-30,-30).
			menu.gameState = 3;
			transform.position =  new Vector3 (-30, -30, -30);
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}

	/// <summary>
	/// Restores the scale and position saved in Start and stops the ship; the barrels and gameState
	/// are left unchanged.
	/// </summary>
	public void resetShip(){
		transform.localScale = startScale;
		transform.position = startPosition;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
