// Stand-in for EnhancedScroller (echo17): asks its delegate for one cell view per row and lays them out top to bottom.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public IEnhancedScrollerDelegate Delegate { get; set; }

        readonly List<EnhancedScrollerCellView> _shown = new List<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> _recycled = new List<EnhancedScrollerCellView>();

        /// <summary>
        /// Recycles the cell views shown, then places a cell view for each row, in row order, below the one before.
        /// </summary>
        public void ReloadData(float scrollPositionFactor = 0)
        {
            foreach (EnhancedScrollerCellView cell in _shown)
            {
                cell.gameObject.SetActive(false);
                _recycled.Add(cell);
            }
            _shown.Clear();
            float y = 0;
            int count = Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                EnhancedScrollerCellView cell = Delegate.GetCellView(this, i, i);
                cell.transform.SetSiblingIndex(i);
                cell.transform.localPosition = new Vector3(0, -y, 0);
                cell.gameObject.SetActive(true);
                y += Delegate.GetCellViewSize(this, i);
                _shown.Add(cell);
            }
        }

        /// <summary>
        /// A recycled cell view if there is one, else a new copy of the prefab under the scroller.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            if (_recycled.Count == 0)
            {
                return Instantiate(cellPrefab, transform);
            }
            EnhancedScrollerCellView cell = _recycled[0];
            _recycled.RemoveAt(0);
            return cell;
        }
    }
}
