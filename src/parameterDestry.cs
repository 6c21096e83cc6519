using UnityEngine;

/// <summary>
/// Destroys whatever it collides with, but only objects whose tag equals tagName.
/// </summary>
public class parameterDestry : MonoBehaviour {

    public string tagName = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter (Collision collision){

        if(collision.gameObject.tag == tagName)
            Destroy(collision.gameObject);



    }

}
