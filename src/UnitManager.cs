/*
 * Builds the static ten-entry Units table from saved values, with a shared Prestige value that
 * scales every default. Start loads Prestige once per run, guarded by the static didOnce flag, and
 * then calls updateAll. updateAll rebuilds the whole array, so Prestige must be loaded before it
 * runs, or the defaults are scaled by 0. Each unit reads its amount, rate and cost from the keys
 * unitN_AMT, unitN_PPS and unitN_Cost. A missing amount becomes 0, and a missing rate or cost
 * becomes a base value times Prestige. SavePrestige writes Prestige back under its own key.
 */
using UnityEngine;

public class UnitManager : MonoBehaviour {
	
	/// <summary>
	/// Null until updateAll first runs; each call replaces the array, so references to an earlier
	/// array keep the old units.
	/// </summary>
	public static Unit[] Units = null;
	/// <summary>
	/// Multiplier applied to every default rate and cost; it is 1 when nothing is saved.
	/// </summary>
	public static float Prestige;
	/// <summary>
	/// Static, so a later Start in the same run skips the reload and does not overwrite an
	/// in-memory Prestige with the saved value.
	/// </summary>
	public static bool didOnce = false;

	// Use this for initialization
	void Start () {
		if (!didOnce) {
			if (CryptoPlayerPrefs.HasKey ("Prestige")) {
				Prestige = CryptoPlayerPrefs.GetFloat ("Prestige");
			} else {
				// A fresh game starts at 1, so the defaults are the unscaled base values.
				Prestige = 1;
			}
			didOnce = true;
		}
		// Runs on every Start, not just the first, so the table is rebuilt from storage each time.
		updateAll ();
	}

	public static void SavePrestige() {
		CryptoPlayerPrefs.SetFloat ("Prestige", Prestige);
	}
	
	/// <summary>
	/// Saved fields are used exactly as stored, and only missing fields fall back to defaults, so a
	/// saved cost is not rescaled when Prestige changes.
	/// </summary>
	public static void updateAll () {
		// Sized for exactly ten units, filled at indices 0 through 9 below.
		Units = new Unit[10];
		Unit temp1 = new Unit();
		if (CryptoPlayerPrefs.HasKey ("unit1_AMT")) {
			temp1.setAMT(CryptoPlayerPrefs.GetFloat("unit1_AMT"));
		} else {
			temp1.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit1_PPS")) {
			temp1.setPPS(CryptoPlayerPrefs.GetFloat("unit1_PPS"));
		} else {
			// Example: with Prestige 2 and no saved rate, unit 1 gets 0.035 × 2 = 0.07.
			temp1.setPPS(0.035f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit1_Cost")) {
			temp1.setCost(CryptoPlayerPrefs.GetFloat("unit1_Cost"));
		} else {
			// With no save, unit 1 costs 15 at Prestige 1 and 30 at Prestige 2.
			temp1.setCost(15f * Prestige);
		}
		// The array index is the unit number minus one, while the keys use the 1-based number.
		Units[0] = temp1;
		
		Unit temp2 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit2_AMT")) {
			temp2.setAMT(CryptoPlayerPrefs.GetFloat("unit2_AMT"));
		} else {
			temp2.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit2_PPS")) {
			temp2.setPPS(CryptoPlayerPrefs.GetFloat("unit2_PPS"));
		} else {
			temp2.setPPS(0.33f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit2_Cost")) {
			temp2.setCost(CryptoPlayerPrefs.GetFloat("unit2_Cost"));
		} else {
			temp2.setCost(100f * Prestige);
		}
		Units[1] = temp2;
		
		Unit temp3 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit3_AMT")) {
			temp3.setAMT(CryptoPlayerPrefs.GetFloat("unit3_AMT"));
		} else {
			temp3.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit3_PPS")) {
			temp3.setPPS(CryptoPlayerPrefs.GetFloat("unit3_PPS"));
		} else {
			temp3.setPPS(1.5f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit3_Cost")) {
			temp3.setCost(CryptoPlayerPrefs.GetFloat("unit3_Cost"));
		} else {
			temp3.setCost(500f * Prestige);
		}
		Units[2] = temp3;
		
		Unit temp4 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit4_AMT")) {
			temp4.setAMT(CryptoPlayerPrefs.GetFloat("unit4_AMT"));
		} else {
			temp4.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit4_PPS")) {
			temp4.setPPS(CryptoPlayerPrefs.GetFloat("unit4_PPS"));
		} else {
			temp4.setPPS(3.3f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit4_Cost")) {
			temp4.setCost(CryptoPlayerPrefs.GetFloat("unit4_Cost"));
		} else {
			temp4.setCost(3000f * Prestige);
		}
		Units[3] = temp4;
		
		Unit temp5 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit5_AMT")) {
			temp5.setAMT(CryptoPlayerPrefs.GetFloat("unit5_AMT"));
		} else {
			temp5.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit5_PPS")) {
			temp5.setPPS(CryptoPlayerPrefs.GetFloat("unit5_PPS"));
		} else {
			temp5.setPPS(15f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit5_Cost")) {
			temp5.setCost(CryptoPlayerPrefs.GetFloat("unit5_Cost"));
		} else {
			temp5.setCost(10000f * Prestige);
		}
		Units[4] = temp5;
		
		Unit temp6 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit6_AMT")) {
			temp6.setAMT(CryptoPlayerPrefs.GetFloat("unit6_AMT"));
		} else {
			temp6.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit6_PPS")) {
			temp6.setPPS(CryptoPlayerPrefs.GetFloat("unit6_PPS"));
		} else {
			temp6.setPPS(33f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit6_Cost")) {
			temp6.setCost(CryptoPlayerPrefs.GetFloat("unit6_Cost"));
		} else {
			temp6.setCost(40000f * Prestige);
		}
		Units[5] = temp6;
		
		Unit temp7 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit7_AMT")) {
			temp7.setAMT(CryptoPlayerPrefs.GetFloat("unit7_AMT"));
		} else {
			temp7.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit7_PPS")) {
			temp7.setPPS(CryptoPlayerPrefs.GetFloat("unit7_PPS"));
		} else {
			temp7.setPPS(150f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit7_Cost")) {
			temp7.setCost(CryptoPlayerPrefs.GetFloat("unit7_Cost"));
		} else {
			temp7.setCost(200000f * Prestige);
		}
		Units[6] = temp7;
		
		Unit temp8 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit8_AMT")) {
			temp8.setAMT(CryptoPlayerPrefs.GetFloat("unit8_AMT"));
		} else {
			temp8.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit8_PPS")) {
			temp8.setPPS(CryptoPlayerPrefs.GetFloat("unit8_PPS"));
		} else {
			temp8.setPPS(1750f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit8_Cost")) {
			temp8.setCost(CryptoPlayerPrefs.GetFloat("unit8_Cost"));
		} else {
			temp8.setCost(1500000f * Prestige);
		}
		Units[7] = temp8;
		
		Unit temp9 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit9_AMT")) {
			temp9.setAMT(CryptoPlayerPrefs.GetFloat("unit9_AMT"));
		} else {
			temp9.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit9_PPS")) {
			temp9.setPPS(CryptoPlayerPrefs.GetFloat("unit9_PPS"));
		} else {
			temp9.setPPS(33000f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit9_Cost")) {
			temp9.setCost(CryptoPlayerPrefs.GetFloat("unit9_Cost"));
		} else {
			temp9.setCost(250000000f * Prestige);
		}
		Units[8] = temp9;
		
		Unit temp10 = new Unit ();
		if (CryptoPlayerPrefs.HasKey ("unit10_AMT")) {
			temp10.setAMT(CryptoPlayerPrefs.GetFloat("unit10_AMT"));
		} else {
			temp10.setAMT(0f);
		}
		if (CryptoPlayerPrefs.HasKey ("unit10_PPS")) {
			temp10.setPPS(CryptoPlayerPrefs.GetFloat("unit10_PPS"));
		} else {
			temp10.setPPS(333000f * Prestige);
		}
		if (CryptoPlayerPrefs.HasKey ("unit10_Cost")) {
			temp10.setCost(CryptoPlayerPrefs.GetFloat("unit10_Cost"));
		} else {
			temp10.setCost(1254000000f * Prestige);
		}
		Units[9] = temp10;
	}
}
