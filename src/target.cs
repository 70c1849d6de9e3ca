using UnityEngine;

// object target: usally a hole, every X time it action over the object

public class target{
	public GameObject obj;
	public float time;
	public float temp; // temporal time, when the time reach 0, the function returns true
	
	public target(GameObject o, float t){
		obj = o;
		time = t;
		temp = t;
	}

	/// <summary>
	/// Counts down by frame time and returns true once per period, refilling temp to time. A timer
	/// built with 0 never fires.
	/// </summary>
	public virtual bool bupdate(){
		System.Console.WriteLine(temp);
		if(temp!=0){
			temp-=Time.deltaTime;
			if(temp<=0){
				temp = time;
				return true;
			}
			System.Console.WriteLine("no");
			return false;
		}return false;	
	}
	
	public virtual GameObject getObj(){
		return obj;
	}
}
