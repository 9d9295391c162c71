// Stand-in for NGUI's UIWidget: the size, alpha and draw call of a drawn UI element.
public class UIWidget : UnityEngine.MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public float alpha = 1f;

    /// <summary>
    /// Nothing is drawn here, so no widget is ever in a draw call.
    /// </summary>
    public UIDrawCall drawCall { get { return null; } }
}

/// <summary>
/// The batch a widget is drawn in; only its render queue is read.
/// </summary>
public class UIDrawCall
{
    public int renderQueue = 3000;
}
