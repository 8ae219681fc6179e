/*
 * Keeps a shadow object 3 units above the player's moto, facing straight down and turned to the
 * moto's heading. init takes the moto from the scene loader, and Update repeats the same placement
 * each frame.
 */
using UnityEngine;

public class DalneroClass_Shadow : MonoBehaviour {
	
	public static DalneroClass_Shadow instance;
	
	//shadow 
	private Transform myTransform;
	//player
	private Transform playerMoto;
	//Stroed this script
	void Awake () {
		
		instance=this;
		
		myTransform=transform;
		
	}
	public void init()
	{
		playerMoto=DalneroClass_GameSceneLoader.playerMoto.transform;
		
		transform.position=playerMoto.position+Vector3.up*3;
        transform.eulerAngles = new Vector3(90, playerMoto.eulerAngles.y, 0);
	}
	void OnDestroy()
	{
		instance=null;
	}
    // Update is called once per frame

	void Update () {
		
		// playerMoto is only assigned in init.
		myTransform.position=playerMoto.position+Vector3.up*3;
        myTransform.eulerAngles = new Vector3(90, playerMoto.eulerAngles.y, 0);

	}
}
