/*
 * Sets the draw order for this object: a UI object gets its own Canvas with overridden sorting,
 * and otherwise every Renderer below it takes the same order.
 */
using UnityEngine;
public class UIDepth : MonoBehaviour
{
    public int order = 0;
    public bool isUI = true;
    // Use this for initialization
    void Start()
    {
        if (isUI)
        {
            Canvas canvas = this.GetComponent<Canvas>();
            if (canvas == null)
            {
                // A Canvas is added only if none exists, so an existing one keeps its other
                // settings.
                canvas = this.gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renders = this.GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renders)
            {
                render.sortingOrder = order;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
