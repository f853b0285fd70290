/*
 * Holds one weapon's stats; setting ammoType loads that type's damage, splash radius, image index
 * and fire rate.
 */
using UnityEngine;

public class weapon : MonoBehaviour {

	public enum ammoTypeEn
	{
		_unselected = 0,
		_pistol,
		_rocket,
		_chainsaw
	};

	public int damage;
	public float splashRadius = 1;
	public int imageIndex;
	public float speed = 1;
	public float fireRate = 1.1f;
	public float lastFiredTimer;

	private int _ammoAmount;
	private ammoTypeEn _ammoType;

	public int ammoAmount
	{
		get
		{
			if(ammoType == ammoTypeEn._pistol)
			{
				return 1;
			}
			return _ammoAmount;
		}
		set
		{
			// Assigning adds to the stored amount instead of replacing it, so setting 5 twice
			// stores 10.
			_ammoAmount += value;
		}
	}

	public ammoTypeEn ammoType
	{
		get
		{
			return _ammoType;
		}
		set
		{
			_ammoType = value;
			weaponDefSettings();
		}
	}

	public void fireWeapon() {
		lastFiredTimer -= Time.deltaTime;
		// Each call counts the cooldown down by one frame's time; once it reaches zero it restarts
		// at fireRate.
		if(lastFiredTimer <= 0)
		{
			lastFiredTimer = fireRate;
		}
		
	}

	private void weaponDefSettings()
	{
		// Types with no case here, such as _chainsaw, keep their current values.
		switch (_ammoType)
		{
		case ammoTypeEn._pistol:
		{
			damage = 1;
			splashRadius = 1;
			imageIndex = 0;
			fireRate = 1.1f;
		}
			break;
		case ammoTypeEn._rocket:
		{
			damage = 10;
			splashRadius = 5;
			imageIndex = 1;
			fireRate = 3f;
		}
			break;
		}	
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
