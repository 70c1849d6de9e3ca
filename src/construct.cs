/*
 * Counts units of its own team and of the other team inside its trigger, with the team taken from
 * its tag at Start ("1", otherwise "0"). Update keeps contested true while it is movable and any
 * enemy is counted.
 */
using UnityEngine;

[System.Serializable] 
public class construct  : MonoBehaviour
{
    public	bool contested;
    public	bool movable = true;
    public	bool prot = true;
    public	int allies;
    public	int enemies;
    string team = "0";
    string enem = "1";


    public void Start() {
    	if (gameObject.tag == "1") {
    		team = "1";
    		enem = "0";
    	}
    }

    public void Update()
    {
    	if (movable)
	    	if (enemies != 0)
	    		contested = true;
	    	else
	    		contested = false;
    }

    public void OnTriggerEnter(Collider  other)
    {
        // Tags other than the two teams change neither count.
        if (other.gameObject.tag == team)
        	allies += 1;
        else if (other.gameObject.tag == enem)
        	enemies +=1;
    }
    public void OnTriggerExit(Collider  other)
    {
        if (other.gameObject.tag == team)
        	allies -= 1;
        else if (other.gameObject.tag == enem)
        	enemies -=1;
    }
}
