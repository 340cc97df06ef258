using UnityEngine;

/// <summary>
/// Fits an orthographic camera to a 750 by 1334 design so the full design width stays visible.
/// </summary>
public class ScreenDisplay : MonoBehaviour {

    public        bool fitwidth=true;//default is fit width,for background image.if is false,for main camera.
    public const float DesignWidth  = 750;
    public const float DesignHeigh = 1334;
    
	// Use this for initialization
	void Start () 
    {
        if (fitwidth)
        {
            Camera cam = this.GetComponent<Camera>();
            //Fit the width by design. for example:width = 720, height = 1480, then orthographicSize = 740.
            float cameraWidth = cam.orthographicSize * 2 /Screen.height * Screen.width;//current width
            // Only narrower screens are adjusted; wider ones keep the set size. The size is scaled
            // relative to half of DesignHeigh.
            if (cameraWidth < ScreenDisplay.DesignWidth)
            {
                float designOrthographicSize = ScreenDisplay.DesignWidth / Screen.width * Screen.height;//Screen.width相当于设计分辨率
                cam.orthographicSize = designOrthographicSize * (0.5f ) * (cam.orthographicSize / (DesignHeigh / 2));
            }
        }
	}

	// Update is called once per frame
	void Update () 
    {
    }
}
