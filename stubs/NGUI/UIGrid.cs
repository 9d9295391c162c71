// Stand-in for NGUI's UIGrid: lays out its active children in rows of cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells per row; 0 puts every child on one row.
    public int maxPerLine = 0;

    /// <summary>
    /// Active children, in sibling order, go left to right from the grid's origin, then row by
    /// row downward. Inactive children are skipped.
    /// </summary>
    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            int column = maxPerLine > 0 ? index % maxPerLine : index;
            int row = maxPerLine > 0 ? index / maxPerLine : 0;
            child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
            index++;
        }
    }
}
