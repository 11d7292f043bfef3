// Stand-in for the EnhancedScroller asset-store plug-in (echo17; EnhancedUI, EnhancedUI.EnhancedScroller): every cell is
// "visible": ReloadData asks the Delegate for the count, sizes and views and keeps the views, in data order, in the
// first child "Container" between "First Padder" and "Last Padder"; recycled views wait under the inactive "Recycled Cells".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI
{
    public class SmallList<T>
    {
        readonly List<T> items = new List<T>();
        public int Count;
        public T this[int i] { get => items[i]; set => items[i] = value; }
        public void Add(T item) { items.Add(item); Count = items.Count; }
        public void RemoveAt(int i) { items.RemoveAt(i); Count = items.Count; }
        public bool Contains(T item) => items.Contains(item);
    }
}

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
        [NonSerialized] internal EnhancedScrollerCellView prefab;   // the prefab this view was made from
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum TweenType { immediate, linear, easeInOutBack }

        [NonSerialized] IEnhancedScrollerDelegate del;
        [NonSerialized] readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();
        [NonSerialized] Transform container, recycledRoot;

        public IEnhancedScrollerDelegate Delegate { get => del; set => del = value; }

        void Awake() => Ensure();

        void Ensure()
        {
            if (container != null) return;
            container = transform.Find("Container") ?? Child("Container", transform, 0);
            if (container.Find("First Padder") == null) Child("First Padder", container, 0);
            if (container.Find("Last Padder") == null) Child("Last Padder", container, int.MaxValue);
            recycledRoot = transform.Find("Recycled Cells");
            if (recycledRoot == null) { recycledRoot = Child("Recycled Cells", transform, 1); recycledRoot.gameObject.SetActive(false); }
        }

        static Transform Child(string name, Transform parent, int index)
        {
            var t = new GameObject(name).transform;
            t.SetParent(parent, false);
            t.SetSiblingIndex(index);
            return t;
        }

        public void ReloadData(float scrollPositionFactor = 0, bool extra = false)
        {
            Ensure();
            foreach (Transform t in container)
            {
                var view = t.GetComponent<EnhancedScrollerCellView>();
                if (view == null) continue;
                t.SetParent(recycledRoot, false);
                recycled.Add(view);
            }
            if (del == null) return;
            int n = del.GetNumberOfCells(this);
            var sizes = new float[n];
            for (int i = 0; i < n; i++) sizes[i] = del.GetCellViewSize(this, i);
            for (int i = 0; i < n; i++)
            {
                var view = del.GetCellView(this, i, i);
                if (view == null) continue;
                var rt = (RectTransform)view.transform;
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, sizes[i]);
                view.transform.SetParent(container, false);
                view.transform.SetSiblingIndex(container.childCount - 2);   // just before "Last Padder"
            }
        }

        // Reuses a recycled view made from the same prefab, else instantiates the prefab.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            Ensure();
            var view = recycled.Find(v => v != null && ReferenceEquals(v.prefab, cellPrefab));
            if (view != null) recycled.Remove(view);
            else { view = Instantiate(cellPrefab); view.prefab = cellPrefab; }
            view.transform.SetParent(container, false);
            view.transform.SetSiblingIndex(container.childCount - 2);   // just before "Last Padder"
            return view;
        }

        // Every cell is in view: there is nothing to scroll to.
        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0, float cellOffset = 0, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0)
        {
        }
    }
}
