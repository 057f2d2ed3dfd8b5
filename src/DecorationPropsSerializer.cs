/*
 * Wraps the decoration unlock hashtable for saving, stamped with the current time when built from
 * a table; the empty constructor sets neither.
 */
using UnityEngine;
using System.Collections;
using System;

public class DecorationPropsSerializer {
	
	public Hashtable propsData {get;set;}
	public DateTime appPauseTime {get;set;}

	public DecorationPropsSerializer(){
	}
	
	public DecorationPropsSerializer(Hashtable props){
		propsData = props; 
		appPauseTime = System.DateTime.Now;
	}
}
