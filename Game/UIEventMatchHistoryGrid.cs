/*
 * Supplies a pooled scroll grid with match-history rows: on awake it requests the entry prefab by
 * name, and each content refresh rebuilds the row list before handing off to the base refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEventMatchHistoryGrid : UIPooledScroll
{
    [SerializeField]
    private string m_matchHistoryGridEntryPrefabName = null;
    private GameObject m_matchHistoryEntryPrefab = null;

    private List<TestMatchHistoryData> m_matchHistory = new List<TestMatchHistoryData>();

    public override void AwakeCallback()
    {
        base.AwakeCallback();
        // GridEntryPrefab stays null until this callback runs, and stays null if the loaded
        // resource is not a GameObject.
        Game.AsyncLoadDelegate.LoadResource(m_matchHistoryGridEntryPrefabName, false, delegate(UnityEngine.Object loadedResource) { m_matchHistoryEntryPrefab = loadedResource as GameObject; }, false);
    }
    public override void OnRefreshContent(object parameter)
    {
        // TMP test update
        m_matchHistory.Clear();
        // Clearing first keeps refreshes from accumulating; Unity's integer Random.Range excludes
        // its maximum, so names run Player0–Player99 and scores -100 to 99, with positions 1 to 5.
        for (int i = 0; i < 5; ++i)
        {
            TestMatchHistoryData matchData = new TestMatchHistoryData();
            matchData.UserId = Framework.Types.GUID.Invalid;
            matchData.SocialId = null;
            matchData.SocialName = "Player" + UnityEngine.Random.Range(0, 100);
            matchData.Score = UnityEngine.Random.Range(-100, 100);
            matchData.Position = i + 1;

            m_matchHistory.Add(matchData);
        }
        base.OnRefreshContent(parameter);
    }
    public override System.Collections.IList GridDataSource { get { return m_matchHistory; } }
    public override GameObject GridEntryPrefab { get { return m_matchHistoryEntryPrefab; } }
}
