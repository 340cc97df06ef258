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
                // Creating a MonoBehaviour with new leaves it without a GameObject, so the
                // instance holds no scene data.
                instance = new Singleton();
            }
            return Singleton.instance;
        }
    }
}
