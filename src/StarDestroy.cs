/*
 * Counts two shields down; when the count reaches zero, destroys ShieldPatrick and broadcasts
 * Shield_Gone to this object and its children.
 */
using UnityEngine;

public class StarDestroy : MonoBehaviour {
	
	public GameObject Shield1;
	public GameObject Shield2;

	public GameObject ShieldPatrick;

	/// <summary>
	/// Set to 2 in Start; each ShieldN_Dead call decrements it, so calling the same one twice also
	/// reaches zero.
	/// </summary>
	int Shield_G_Num = 0;
	
	// Use this for initialization
	void Start () {
	

		Shield_G_Num = 2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Shield1_Dead () {
		Destroy(Shield1);
		Shield_G_Num--;
		if(Shield_G_Num <= 0)
		{
			Destroy(ShieldPatrick);
			BroadcastMessage("Shield_Gone");
		}
	}

	public void Shield2_Dead () {
		Destroy(Shield2);
		Shield_G_Num--;
		if(Shield_G_Num <= 0)
		{
			Destroy(ShieldPatrick);
			BroadcastMessage("Shield_Gone");
		}
	}


}
