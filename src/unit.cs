/*
 * Plain data holder for one unit's amount, rate and cost, plus an upgrade level and cost; it is
 * not a MonoBehaviour, so Unity never calls its Start or Update.
 */
using UnityEngine;

public class Unit {

	public float AMT;
	public float PPS;
	public float Cost;
	public float UpgradeLevel;
	public float UpgradeCost;

	void Start () {
	}
	
	void Update () {
	}

	public void setAMT(float amt) {
		this.AMT = amt;
	}

	public float getAMT() {
		return this.AMT;
	}

	public void setPPS(float pps) {
		this.PPS = pps;
	}

	public float getPPS() {
		return this.PPS;
	}

	public void setCost(float cost) {
		this.Cost = cost;
	}

	public float getCost() {
		return this.Cost;
	}

	public void setUpgradeLevel(float lvl) {
		this.UpgradeLevel = lvl;
	}
	
	public float getUpgradeLevel() {
		return this.UpgradeLevel;
	}
}
