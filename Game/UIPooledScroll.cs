using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling grid with one active entry per data item; entries are made from the prefab and kept
/// for reuse.
/// </summary>
public class UIPooledScroll : UIElement
{
    private List<GameObject> m_entries = new List<GameObject>();

    public virtual IList GridDataSource { get { return null; } }
    public virtual GameObject GridEntryPrefab { get { return null; } }

    public override void OnRefreshContent(object parameter)
    {
        base.OnRefreshContent(parameter);
        int count = GridDataSource == null ? 0 : GridDataSource.Count;
        while (m_entries.Count < count && GridEntryPrefab != null)
        {
            GameObject entry = Instantiate(GridEntryPrefab);
            entry.transform.parent = transform;
            m_entries.Add(entry);
        }
        for (int i = 0; i < m_entries.Count; i++)
        {
            m_entries[i].SetActive(i < count);
        }
    }
}
