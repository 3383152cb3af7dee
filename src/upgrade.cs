/*
 * Plain amount-and-cost record for one upgrade; it is not a MonoBehaviour, so its Start and Update
 * never run.
 */
using UnityEngine;

public class Upgrade {
	
	public float AMT;
	public float Cost;
	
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
	
	public void setCost(float cost) {
		this.Cost = cost;
	}
	
	public float getCost() {
		return this.Cost;
	}
}
