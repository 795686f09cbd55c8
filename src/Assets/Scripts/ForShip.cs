using UnityEngine;

/// <summary>
/// The z position is set every frame: -310 while the menu canvas is enabled and -400 otherwise.
/// </summary>
public class ForShip : MonoBehaviour {

    public Canvas Menu;
	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        if (Menu.enabled){
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -310);

        }else{
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -400);
        }
    }
}
