using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exposes a list of tool transforms through a lazily created static instance.
/// </summary>
public class Singleton : MonoBehaviour {
    private static Singleton instance = null;
	[SerializeField]
    public List<Transform> ALLTools = new List<Transform>();

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public static Singleton Instance
    {
        get
        {
            if (instance == null)
            {
                // The scene's instance holds the tools; without one, a new one is put on its own
                // GameObject, as a component needs one.
                instance = (Singleton)FindObjectOfType(typeof(Singleton)) ?? new GameObject("Singleton").AddComponent<Singleton>();
            }
            return Singleton.instance;
        }
    }
}
