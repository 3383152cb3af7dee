/*
 * Builds the static upgrades table of ten entries when the component starts. Each entry reads its
 * amount and cost from upgradeN_AMT and upgradeN_Cost, falling back to an amount of 1 and a fixed
 * base cost. Unlike unit defaults, these costs are not scaled by Prestige. Every Start replaces
 * the whole array, so the saved values are the source and any unsaved in-memory changes are
 * dropped.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour {
	
	/// <summary>
	/// Null until the first Start; indices 0 to 9 hold upgrades 1 to 10.
	/// </summary>
	public static Upgrade[] upgrades;
	
	// Use this for initialization
	void Start () {
		// A new array is made each time, so references taken before Start still point at the old
		// table.
		upgrades = new Upgrade[10];
		Upgrade temp1 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade1_AMT")) {
			temp1.setAMT(CryptoPlayerPrefs.GetFloat("upgrade1_AMT"));
		} else {
			// An unsaved upgrade starts at amount 1, whereas units start at 0.
			temp1.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade1_Cost")) {
			temp1.setCost(CryptoPlayerPrefs.GetFloat("upgrade1_Cost"));
		} else {
			// Fixed cost with no Prestige factor: 450 on a fresh save, whatever Prestige is.
			temp1.setCost(450f);
		}
		// Stored only after both fields are set, so the slot is never seen half filled.
		upgrades[0] = temp1;
		
		Upgrade temp2 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade2_AMT")) {
			temp2.setAMT(CryptoPlayerPrefs.GetFloat("upgrade2_AMT"));
		} else {
			temp2.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade2_Cost")) {
			temp2.setCost(CryptoPlayerPrefs.GetFloat("upgrade2_Cost"));
		} else {
			temp2.setCost(3000f);
		}
		upgrades[1] = temp2;
		
		Upgrade temp3 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade3_AMT")) {
			temp3.setAMT(CryptoPlayerPrefs.GetFloat("upgrade3_AMT"));
		} else {
			temp3.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade3_Cost")) {
			temp3.setCost(CryptoPlayerPrefs.GetFloat("upgrade3_Cost"));
		} else {
			temp3.setCost(25000f);
		}
		upgrades[2] = temp3;
		
		Upgrade temp4 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade4_AMT")) {
			temp4.setAMT(CryptoPlayerPrefs.GetFloat("upgrade4_AMT"));
		} else {
			temp4.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade4_Cost")) {
			temp4.setCost(CryptoPlayerPrefs.GetFloat("upgrade4_Cost"));
		} else {
			temp4.setCost(90000f);
		}
		upgrades[3] = temp4;
		
		Upgrade temp5 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade5_AMT")) {
			temp5.setAMT(CryptoPlayerPrefs.GetFloat("upgrade5_AMT"));
		} else {
			temp5.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade5_Cost")) {
			temp5.setCost(CryptoPlayerPrefs.GetFloat("upgrade5_Cost"));
		} else {
			temp5.setCost(300000f);
		}
		upgrades[4] = temp5;
		
		Upgrade temp6 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade6_AMT")) {
			temp6.setAMT(CryptoPlayerPrefs.GetFloat("upgrade6_AMT"));
		} else {
			temp6.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade6_Cost")) {
			temp6.setCost(CryptoPlayerPrefs.GetFloat("upgrade6_Cost"));
		} else {
			temp6.setCost(1200000f);
		}
		upgrades[5] = temp6;
		
		Upgrade temp7 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade7_AMT")) {
			temp7.setAMT(CryptoPlayerPrefs.GetFloat("upgrade7_AMT"));
		} else {
			temp7.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade7_Cost")) {
			temp7.setCost(CryptoPlayerPrefs.GetFloat("upgrade7_Cost"));
		} else {
			temp7.setCost(6000000f);
		}
		upgrades[6] = temp7;
		
		Upgrade temp8 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade8_AMT")) {
			temp8.setAMT(CryptoPlayerPrefs.GetFloat("upgrade8_AMT"));
		} else {
			temp8.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade8_Cost")) {
			temp8.setCost(CryptoPlayerPrefs.GetFloat("upgrade8_Cost"));
		} else {
			temp8.setCost(45000000f);
		}
		upgrades[7] = temp8;
		
		Upgrade temp9 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade9_AMT")) {
			temp9.setAMT(CryptoPlayerPrefs.GetFloat("upgrade9_AMT"));
		} else {
			temp9.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade9_Cost")) {
			temp9.setCost(CryptoPlayerPrefs.GetFloat("upgrade9_Cost"));
		} else {
			temp9.setCost(3762000000f);
		}
		upgrades[8] = temp9;
		
		Upgrade temp10 = new Upgrade ();
		if (CryptoPlayerPrefs.HasKey ("upgrade10_AMT")) {
			temp10.setAMT(CryptoPlayerPrefs.GetFloat("upgrade10_AMT"));
		} else {
			temp10.setAMT(1);
		}
		if (CryptoPlayerPrefs.HasKey ("upgrade10_Cost")) {
			temp10.setCost(CryptoPlayerPrefs.GetFloat("upgrade10_Cost"));
		} else {
			// At 120000000000 this is beyond the range where float holds every integer exactly, so
			// it is stored to about seven significant digits.
			temp10.setCost(120000000000f);
		}
		// Last slot, so any index into upgrades must stay below 10.
		upgrades[9] = temp10;
	}
}
