/*
 * Runs a weapon shop screen that keeps the coin balance, the selected weapon and each weapon's
 * ownership in PlayerPrefs, with a weapon counted as owned when "weapon"+index is 1 or more. Start
 * finds the Weapon1..WeaponN scene objects and takes each one's selection marker and lock overlay.
 * It then restores the saved selection and shows the locks. Buying takes the price and draws a
 * random unowned weapon from a range set by the saved level and by whether weapons 0–15 or 0–20
 * are all owned. The drawn weapon is then unlocked, selected and scrolled into view.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponController : MonoBehaviour
{
	WeaponSprite wp;

	[Header (" Weapon Shop ")]
	public Text coinText;
		public GameObject[] weapons;
		public GameObject[] BtnSelected;
		public GameObject[] BtnLock;
		public int[] weaponHasBuy;

		public int coin;
		public int numSelecting;
		public int price = 100;
		public bool check15;
		public bool check20;

		int r;
		int num;

  // Use this for initialization
  void Start () {
		numSelecting = PlayerPrefs.GetInt( "select" );
		// Weapon 0 is marked owned on every start, so it never shows a lock.
		PlayerPrefs.SetInt( "weapon0", 1 );
		coin = PlayerPrefs.GetInt("coin");
		coinText.text = coin.ToString();

		// Scene objects are numbered from 1, so Weapon1 fills slot 0; the arrays must already be
		// sized in the inspector.
		for( int i = 1; i <= weapons.Length; i++ ) {
			weapons[i - 1] = GameObject.Find("Weapon" + i);
		}
		for( int i = 0; i < weapons.Length; i++ ) {
			// Child 1 is taken as the selection marker and child 2 as the lock overlay.
			BtnSelected[i] = weapons [i].transform.GetChild (1).gameObject;
			BtnLock[i] = weapons [i].transform.GetChild(2).gameObject;
		}
		OnClickSelectWeapon( numSelecting );
		UpdateShop ();

	}

	public void OnClickSelectWeapon( int num ) {
		numSelecting = num;
		PlayerPrefs.SetInt ("select", numSelecting);

		for( int i = 0; i < weapons.Length; i++ ) {
			if (i == numSelecting) {
				BtnSelected[i].SetActive (true);
			} else {
				BtnSelected[i].SetActive(false);
			}
		}

			// The sprite component is looked up by tag once and then cached.
			if( wp == null ) {
				wp = GameObject.FindWithTag("sprWeapon").GetComponent<WeaponSprite>();
			}

			wp.UpdateWeapon(numSelecting);
	}

	public void OnClickBuyRandom() {
		int CheckWpBought = 0;
		for (int i = 0; i < weapons.Length; i++) {
			if (PlayerPrefs.GetInt ("weapon" + i) >= 1) {
				CheckWpBought++;
			}
		}
		if (CheckWpBought >= 24) {
			return;
		}
		// With too few coins, nothing is spent or drawn.
		if (coin >= price) {
			coin -= price;
			coinText.text = coin.ToString ();
			PlayerPrefs.SetInt ("coin", coin);
			RandomWeapon ();
		}
	}
		
	private void UpdateShop(){
		for (int i = 0; i < weapons.Length; i++) {
			if (PlayerPrefs.GetInt ("weapon" + i) >= 1) {
				BtnLock [i].SetActive (false);
			} else {
				BtnLock [i].SetActive (true);
			}
		}
	}

	private void RandomWeapon(){
		int getlevel = PlayerPrefs.GetInt ("level");
		//check weapon register all wp ? ( 15 )
		int checkLength = 0;
		for (int i = 0; i < 16; i++) {
			if (PlayerPrefs.GetInt ("weapon" + i) >= 1) {
				checkLength++;
			}
		}
		if (checkLength >= 16) {
			// The flags are only ever set to true here, so once a band is complete it stays
			// skipped.
			check15 = true;
		}
		//check weapon register all wp ? ( 20 )
		int checkLength2 = 0;
		for (int i = 0; i < 21; i++) {
			if (PlayerPrefs.GetInt ("weapon" + i) >= 1) {
				checkLength2++;
			}
		}
		if (checkLength2 >= 21) {
			check20 = true;
		}
		if( getlevel < 30 && check15 == false) { // เลเวลไม่ถึง 30 (wp 0-15)
			Debug.Log (" 15 wp ");
			r = Random.Range( 0, 100 );
			// Random.Range with ints excludes its upper bound. For example, r of 20–99 (80%) gives
			// weapons 0–5, r of 2–19 gives 5–10 and r of 0–1 gives 10–15.
			if (r >= 20) {
				num = Random.Range (0, 6);
			} else if( r < 20 && r >= 2) {
				num = Random.Range (5, 11);
			} else if( r < 2) {
				num = Random.Range (10, 16);
			}
		} else if (getlevel < 50 && check20 == false) { // เลเวลไม่ถึง 50 (wp 0-21)
			Debug.Log (" 20 wp ");
			r = Random.Range (0, 100);
			if(r >= 50) {
				num = Random.Range (0, 11);
			}else if( r < 50 && r >= 15) {
				num = Random.Range (10, 16);
			}else if( r < 15) {
				num = Random.Range (15, 21);
			}
		} else {
			Debug.Log (" all wp ");
			int r = Random.Range (0, 100);
			if (r < 50) {
				num = Random.Range (0, 28);
			} else if( r < 85) {
				num = Random.Range (0, 31);
			} else if( r < 100) {
				num = Random.Range (0, 34);
			}
		}

		int setWpNum = PlayerPrefs.GetInt ("weapon" + num);
		// An already owned draw starts the whole draw again recursively until an unowned weapon
		// comes up.
		if (setWpNum >= 1) {
				Debug.Log (" random again ");
				RandomWeapon ();
		} else {
				PlayerPrefs.SetInt ("weapon" + num, 1);
				UpdateShop ();
				OnClickSelectWeapon (num);

				int pageIndex;
				// Pages hold nine weapons each, so weapon 12 is on page 1.
				if (num < 9) {
						pageIndex = 0;
				} else if (num < 18) {
						pageIndex = 1;
				} else if (num < 27) {
						pageIndex = 2;
				} else {
						pageIndex = 3;
				}
				ContentShop.instance.MoveToPage (pageIndex);
				Debug.Log (" update shop after buy complete ");
		}

	}
		
	void Update() {
		// The coin text is reread every frame, so coin changes made elsewhere show up.
		coin = PlayerPrefs.GetInt ("coin");
		coinText.text = coin.ToString ();
	}
}
