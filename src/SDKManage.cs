using UnityEngine;

/// <summary>
/// Switch read by TGSDKCallBack; when false, ad calls are skipped.
/// </summary>
public class SDKManage : MonoBehaviour
{
    //SDK不为空，则使用SDK
    public static bool isTapTap = true;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
