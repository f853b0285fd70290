using UnityEngine;

/// <summary>
/// Moves the object by a fixed step each frame with WASD or the arrow keys; Escape goes to the
/// scores scene.
/// </summary>
public class simpleMove : MonoBehaviour {


	private Vector3 lastMovedPosition;
	public float movingSpeed = 0.2f;

	/// <summary>
	/// Preset weapon slots, with selectedWeapon left at 0, the pistol.
	/// </summary>
	private weapon[] _weapons;
	private int selectedWeapon;

	// Use this for initialization
	void Start () {

		_weapons = new weapon[2];
		
		// weapon derives from MonoBehaviour, so each is added to this object, and setting ammoType
		// fills in its damage and fire rate.
		_weapons[0] = gameObject.AddComponent<weapon>();
		_weapons[0].ammoType = weapon.ammoTypeEn._pistol;
		
		_weapons[1] = gameObject.AddComponent<weapon>();
		_weapons[1].ammoType = weapon.ammoTypeEn._rocket;

	}
	
	void FixedUpdate () {

	}


	void OnCollision(Collision other)
	{
		Debug.DrawRay(lastMovedPosition, lastMovedPosition, Color.white);
	}
	
	void OnCollisionEnter(Collision collision) {
		Debug.DrawRay(lastMovedPosition, lastMovedPosition, Color.white);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("hScores");
			return;
		}

		lastMovedPosition = this.transform.position;
		Vector3 pos = transform.position;
		// Left wins over right and up over down, because each axis uses else-if.
		if (Input.GetKey("a") || Input.GetKey("left"))
		{
			pos.x -= movingSpeed;
		}
		else if (Input.GetKey("d") || Input.GetKey("right"))
		{
			pos.x += movingSpeed;
		}
		transform.position = pos;
		
		pos = transform.position;
		if (Input.GetKey("w") || Input.GetKey("up"))
		{
			pos.y += movingSpeed;
		}
		else if (Input.GetKey("s") || Input.GetKey("down"))
		{
			pos.y -= movingSpeed;
		}
		transform.position = pos;

		if(Input.GetButtonDown("Fire1"))
		{
			_weapons[selectedWeapon].fireWeapon();
		}
	}
	
	
	private void spawnBullet()
	{
	}
}
