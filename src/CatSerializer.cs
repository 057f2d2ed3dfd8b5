/*
 * Holds the cat list for saving, with a timestamp taken when the list constructor runs; the empty
 * constructor sets neither.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CatSerializer {
	
	public List<Cat> catData {get;set;}
	public DateTime appPauseTime {get;set;}

	public CatSerializer(){
	}
	
	public CatSerializer(List<Cat> cats){
		catData = cats; 
		appPauseTime = System.DateTime.Now;
	}
}
