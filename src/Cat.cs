/*
 * Data for one cat: its number, its unlock flag, the hat, glasses and shoes currently worn, and an
 * unlock array for each item kind.
 */
using UnityEngine;

public class Cat {
	public int catNo {get;set;}
	public int currHat {get;set;}
	public int currGlasses {get;set;}
	public int currShoes {get;set;}
	public bool catUnlocked {get;set;}
	public bool[] unlockedHats = new bool[6];
    public bool[] unlockedGlasses = new bool[5];
    public bool[] unlockedShoes = new bool[5];

	public Cat(){
		catNo = 0;
		// Each current item starts at -1, outside the index ranges of the unlock arrays (0–5 for
		// hats, 0–4 for glasses and shoes).
		currHat = -1;
		currGlasses = -1;
		currShoes = -1;
		catUnlocked = false; 
	}
	
	
	
}
