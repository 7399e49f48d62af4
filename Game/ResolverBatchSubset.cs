/*
 * Runs challenge simulations for every pairing of a challenge from m_challengeSubset with a card
 * from m_cardSubset. Each pairing's results go to their own CSV file. After all pairings, it
 * writes a log file and quits the application. Start sets m_challengeGUID and m_cardGUID as shared
 * state for each pairing, and RunJob and GenerateCardList read them. RunJob leaves its CSV text in
 * m_output, which WriteOutput then saves, so the two calls must stay paired in that order. Log
 * only records after OpenLogFile has created the buffer, and CloseLogFile writes that buffer out.
 */
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using RangeAttribute = UnityEngine.RangeAttribute;

using UnityEngine;

using System.IO;


public class ResolverBatchSubset : MonoBehaviour
{
    private const string k_inputFile = "input.txt";

    private const int k_upgradeTypes = 4;
    /// <summary>
    /// Any upgrade combination whose levels add up to more than this is skipped when the card list
    /// is generated.
    /// </summary>
    private const int k_maxUpgradeSlots = 32;

    /// <summary>
    /// This is the highest level tried for each upgrade type. GenerateCardList further limits it to
    /// the library's maximum level.
    /// </summary>
    [SerializeField, Range(0,9)]
    private int m_upgradeLevels = 3;

    private enum LogType
    {
        Default,
        Warning,
        Error,
    }

    [SerializeField]
    private int m_nChallenges = 10;

    [SerializeField]
    private int m_nCards = 100;

	[SerializeField]
	private GUID[] m_challengeSubset;

	[SerializeField]
	private GUID[] m_cardSubset;

    [SerializeField]
    private bool m_debug = false;

    /// <summary>
    /// This is the pairing currently being processed. Start reassigns it before each RunJob and
    /// WriteOutput.
    /// </summary>
    private GUID m_cardGUID = GUID.Invalid;
    private GUID m_challengeGUID = GUID.Invalid;

    private string m_output;

    private StringBuilder m_log;

    private void Start()
    {
        OpenLogFile();

		for (int c = 0; c < m_challengeSubset.Length; c++)
		{
			m_challengeGUID = m_challengeSubset [c];
			
			for (int d = 0; d < m_cardSubset.Length; d++)
			{
				m_cardGUID = m_cardSubset [d];

				// Run batch test
				RunJob ();
				
				// Write this batch to file
				WriteOutput ();
			}
		}

        // Job finished
        Finish();
    }

    /// <summary>
    /// Builds every upgrade variant of the current card and resolves each one against the current
    /// challenge. Each variant produces one CSV row. The Rank column is only the 1-based generation
    /// order; rows are not sorted by result.
    /// </summary>
    private void RunJob()
    {
        Log("ChallengeID: " + m_challengeGUID.ToString() + " CardID: " + m_cardGUID.ToString());
        CardRecord[] cardList = GenerateCardList();
        ChallengeData challenge = Game.ChallengeList.GetEntryByGuid(m_challengeGUID);

        int nCards = cardList.Length;
        StringBuilder output = new StringBuilder();
        Stopwatch stopwatch = new Stopwatch();

        // The track spline is loaded before any resolve runs.
        challenge.LoadTrackSplineNow();
                
        output.Append("Rank,CarGUID,Engine,Weight,Chassis,Gearing,Result,Time,Distance,Speed\n");
        
        stopwatch.Start();

        for (int i = 0; i < nCards; i++)
        {
            // A new resolver for each variant means no resolver state carries over between rows.
            ChallengeResolverHelper resolver = new ChallengeResolverHelper();

            ChallengeResult.ChallengeStats stats = resolver.CalculateChallengeResult(challenge, cardList[i]);

            output.Append((i + 1).ToString());
            output.Append(",");
            output.Append(cardList[i].CardData.Guid.ToString());
            output.Append(",");

            // The four upgrade columns are written in array order. They line up with the Engine,
            // Weight, Chassis and Gearing header columns.
            for (int j = 0; j < k_upgradeTypes; j++)
            {
                output.Append(cardList[i].Upgrades[j].DisplayString());
                output.Append(",");
            }

            output.Append(stats.m_DNF ? "DNF" : "Finished");
            output.Append(",");
            output.Append(stats.m_timeTaken.ToString());
            output.Append(",");
            output.Append(stats.m_distanceTravelled.ToString());
            output.Append(",");
            output.Append(stats.m_highestSpeedReached.ToString());
            output.Append("\n");
        }

        stopwatch.Stop();

        if (m_debug)
        {
            Log("Time Taken: " + stopwatch.ElapsedMilliseconds + " ms");
        }

        // This is kept for WriteOutput and is replaced on the next pairing.
        m_output = output.ToString();
    }

    private void WriteOutput()
    {
        // The name combines both GUIDs, so running the same pairing again overwrites its earlier
        // file.
        string outputFilename = m_challengeGUID.ToString() + "_" + m_cardGUID.ToString() + ".csv";

        string streamingPath = Application.persistentDataPath;

        // On the Linux player, output goes to the current working directory instead of the
        // persistent data folder.
        if (Application.platform == RuntimePlatform.LinuxPlayer)
        {
            // swap persistentdata over to local data
            streamingPath = ".";
        }

        string fullpath = Path.Combine(streamingPath, outputFilename);
    
        File.WriteAllText(fullpath, m_output);
    }
 
    private void Finish()
    {
        Log("Finsihed Job");
        CloseLogFile();
        Application.Quit();
    }

    /// <summary>
    /// Enumerates upgrade levels 0 to maxUpgrades for the first three types and keeps the fourth at
    /// 0. For example, m_upgradeLevels 3 with a library maximum of 5 gives maxUpgrades 3, which
    /// yields 4×4×4 = 64 cards.
    /// </summary>
    private CardRecord[] GenerateCardList()
    {
        CardData cardData = Game.CardList.GetEntryByGuid(m_cardGUID);
        List<CardRecord> cardList = new List<CardRecord>();

        int maxUpgrades = Mathf.RoundToInt(Mathf.Min(m_upgradeLevels, Game.CardUpgradeLibrary.GetMaxUpradeLevel(1)));

        for (int i = 0; i <= maxUpgrades; i++)
        {
            for (int j = 0; j <= maxUpgrades; j++)
            {
                for (int k = 0; k <= maxUpgrades; k++)
                {
                    int l = 0;

                    if (i + j + k + l > k_maxUpgradeSlots)
                    {
                        continue;
                    }

                    // Each combination gets a fresh record built from the same card data.
                    CardRecord card = new CardRecord(cardData);

                    // Set upgrades in this combination
                    CardRecord.UpgradeData[] upgrades = new CardRecord.UpgradeData[k_upgradeTypes];

                    for(int u = 0; u < upgrades.Length; u++)
                    {
                        upgrades [u] = new CardRecord.UpgradeData();
                    }

                    // Each level is split into stage and sub-stage indices by the CardRecord
                    // helpers before being applied.
                    upgrades[0].SetUpgradeIndices(CardRecord.GetStageIndex(i), CardRecord.GetSubStageIndex(i));
                    upgrades[1].SetUpgradeIndices(CardRecord.GetStageIndex(j), CardRecord.GetSubStageIndex(j));
                    upgrades[2].SetUpgradeIndices(CardRecord.GetStageIndex(k), CardRecord.GetSubStageIndex(k));
                    upgrades[3].SetUpgradeIndices(CardRecord.GetStageIndex(l), CardRecord.GetSubStageIndex(l));

                    card.ApplyUpgradesForBatchResolve(upgrades);

                    cardList.Add(card);
                }
            }
        }

        return cardList.ToArray();
    }

    private void OpenLogFile()
    {
        m_log = new StringBuilder();
    }

    /// <summary>
    /// Messages also go to the Unity console. In the buffer, only warnings and errors get a prefix.
    /// If the buffer has not been created, the message is dropped entirely, console output
    /// included.
    /// </summary>
    private void Log(string msg, LogType logType = LogType.Default)
    {
        if (m_log != null)
        {
            string prefix = string.Empty;

            switch(logType)
            {
                case LogType.Default:
                    Debug.Log(msg);
                    break;

                case LogType.Warning:
                    prefix = "Warning: ";
                    Debug.LogWarning(msg);
                    break;

                case LogType.Error:
                    prefix = "Error: ";
                    Debug.LogError(msg);
                    break;
            }

            if (!string.IsNullOrEmpty(prefix))
            {
                m_log.Append(prefix);
            }

            m_log.Append(msg);

            m_log.Append("\n");
        }
    }

    private void CloseLogFile()
    {
        if (m_log != null)
        {
			// A fixed name means each run overwrites the previous log.
			string file = "BatchResolverSubset_LOG.txt";

            string streamingPath = Application.persistentDataPath;

            if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                // swap persistentdata over to local data
                streamingPath = ".";
            }

            string fullpath = Path.Combine(streamingPath, file);

            File.WriteAllText(fullpath, m_log.ToString());
        }
    }
}
