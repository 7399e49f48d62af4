/*
 * Keeps the player's daily-reward state in step with the server through global events and a claim
 * request. The config event builds a DailyRewardConfig. The player-data event stores the next
 * reward time, total claims and next gift. The claim event posts to api/game/dailygift. A
 * successful claim response goes back through OnNetworkRefreshPlayerData, then is announced as
 * DailyReward_ClaimFinished with the granted cards and the reward that was claimed. Methods that
 * read m_config need the config event to have arrived first.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DailyRewardManager : MonoBehaviour
{
	private int m_totalGiftsClaimed = 0;

	private LadderPrize m_nextReward = null;

	/// <summary>
	/// The value is MinValue until player data arrives, so TimeToNextGift is negative while
	/// m_nextReward is still null.
	/// </summary>
	private DateTime m_dateNextRewardAvailable = DateTime.MinValue;

	/// <summary>
	/// Received is reset when a claim starts and set when its success response returns, and
	/// Requested is true while a claim is in flight.
	/// </summary>
	private bool m_networkClaimPrizesReceived = false;
	private bool m_networkClaimPrizesRequested = false;
	private bool m_debugNetworkUnlockRequested = false;

	private List<RouterSubscription> m_subscriptions = new List<RouterSubscription>();

	private DailyRewardConfig m_config = null;

	private void Awake()
	{
		m_subscriptions.Add( EventRouter.Global.Subscribe( OnPlayerDataReceived, GameEventCode.Network_ReceivedDailyRewardPlayerData ) ); 
		m_subscriptions.Add( EventRouter.Global.Subscribe( OnConfigReceived, GameEventCode.Network_ReceivedDailyRewardConfig ) ); 
		m_subscriptions.Add( EventRouter.Global.Subscribe( OnRequestClaimPrizes, GameEventCode.DailyReward_Claim ) ); 
	}

	private void Start()
	{
		DebugPanel.RegisterSection( "Daily Reward", 90, RenderDebugPanel );
	}

	private void OnRequestClaimPrizes( Enum evt, object parameter)
	{
		NetworkClaimReward();
	}

	private void OnConfigReceived( Enum evt, object parameter)
	{
		var data = parameter as Dictionary<string, object>;
		if(null != data)
		{
			m_config = new DailyRewardConfig(data);
		}
		else
		{
			Debug.LogError("DailyRewardManager:OnConfigReceived expected to a receive a Dictionary<string,object>!");
		}
	}

	private void OnPlayerDataReceived( Enum evt, object parameter )
	{
		var data = parameter as Dictionary<string, object>;
		if (null != data)
		{
			OnNetworkRefreshPlayerData (data);
		}
		else
		{
			Debug.LogError("DailyRewardManager:OnPlayerDataReceived expected to a receive a Dictionary<string,object>!");
		}
	}

	private void RenderDebugPanel()
	{ 
		GUILayout.BeginVertical();

		if (null != m_nextReward)
		{
			GUILayout.Label(string.Format("Reward: {0}", m_nextReward.Type));
			switch (m_nextReward.Type)
			{
			case MatchPrizeData.PrizeType.Card:
			case MatchPrizeData.PrizeType.CardPack:
			case MatchPrizeData.PrizeType.GroupCard:
					GUILayout.Label(string.Format("Value: {0}", m_nextReward.GetPrizeValueAsString()));
					break;
			case MatchPrizeData.PrizeType.XP:
			case MatchPrizeData.PrizeType.Cash:
			case MatchPrizeData.PrizeType.Gold:
			case MatchPrizeData.PrizeType.RaceQuota:
			case MatchPrizeData.PrizeType.GarageSlots:
					GUILayout.Label(string.Format("Value: {0}", m_nextReward.IntValue));
					break;
			}
			GUILayout.Label(string.Format("Total claims: {0}", m_totalGiftsClaimed));
			GUILayout.Label(string.Format("Next reward: {0}", m_dateNextRewardAvailable.ToString()));

		}
		// The Unlock button is greyed out while a debug unlock is pending, and GUI.enabled is set
		// back to true so later panel drawing is unaffected.
		GUI.enabled = !m_debugNetworkUnlockRequested;
		// The button only appears while no gift is claimable and this component is enabled.
		if (!IsGiftAvailable && enabled && GUILayout.Button("Unlock"))
		{
			DebugRequestUnlock();
		}
		GUI.enabled = true;

		GUILayout.EndVertical();
	}


	public DailyRewardConfigPrize GetNextPrizeFocus( out int numDaysAway )
	{
		// Calling this before the config event has set m_config throws.
		return m_config.GetNextPrizeFocus (m_totalGiftsClaimed, out numDaysAway);
	}

	public DailyRewardConfigPrize GetCurrentRewardConfig()
	{
		// Example: 30 claims in a 28-day cycle give index 2, and a day missing from the map yields
		// null.
		var index = m_totalGiftsClaimed % m_config.MaxConsecutiveDays;

		DailyRewardConfigPrize currentRewardPrize;
		if (m_config.ConsecutiveDays.TryGetValue (index, out currentRewardPrize))
		{
			return currentRewardPrize;	
		}
		
		return null;
	}

	public bool NetworkClaimPrizesReceived
	{
		get
		{
			return m_networkClaimPrizesReceived;
		}
	}

	public bool NetworkClaimPrizesRequested
	{
		get
		{
			return m_networkClaimPrizesRequested;
		}
	}

	public TimeSpan TimeToNextGift
	{
		get
		{
			// The result is positive while the player waits and zero or negative once the gift can
			// be claimed.
			return m_dateNextRewardAvailable - Game.ServerTime;
		}
	}

	public int TotalGiftsClaimed
	{
		get 
		{ 
			return m_totalGiftsClaimed; 
		} 
	}

	public bool IsGiftAvailable
	{
		get 
		{
			// Both a known next gift and an elapsed wait are required.
			if(null == m_nextReward) return false;
			return TimeToNextGift.TotalSeconds <= 0.0;
		}
	}

	public LadderPrize CurrentReward
	{
		get
		{
			// This returns null during the wait. After the wait it returns m_nextReward, which may
			// itself be null.
			if(TimeToNextGift.TotalSeconds > 0.0)
			{
				return null;
			}
			return m_nextReward;
		}
	}

	public DailyRewardConfig Config
	{
		get
		{
			return m_config;
		}
	}

	public void OnNetworkRefreshPlayerData( Dictionary<string, object> json)
	{	
		// An empty or missing date string means the next gift is available at the current server
		// time.
		var dateNextConsecutiveGiftAvailable = json["dateNextConsecutiveGiftAvailable"] as string;
		if(!String.IsNullOrEmpty(dateNextConsecutiveGiftAvailable))
		{				
			m_dateNextRewardAvailable = TimeUtils.ParseJavaScriptISODateTimeString(dateNextConsecutiveGiftAvailable);
		}
		else
		{
			m_dateNextRewardAvailable = Game.ServerTime;
		}
		
		m_totalGiftsClaimed = (int) (long)json["totalGiftsClaimed"];

		// When nextGift is absent the previous m_nextReward is kept. The type and value keys are
		// copied to the names LadderPrize reads.
		var nextGiftJSON = json["nextGift"] as Dictionary<string, object>;
		if (null != nextGiftJSON)
		{
			nextGiftJSON["prizeType"] = nextGiftJSON["type"];
			nextGiftJSON["prizeValue"] = nextGiftJSON["value"];
			m_nextReward = new LadderPrize(nextGiftJSON);
		}
	}

	private void NetworkClaimReward()
	{
		m_networkClaimPrizesReceived = false;
		Game.SetRequestContext(Game.RequestAnalyticsContext.DailyReward, string.Empty, string.Empty);

		// The reward is captured before the request because the success handler refreshes player
		// data and replaces m_nextReward with the following gift. The event must report the gift
		// just claimed.
		var pendingReward = m_nextReward;

		// This stores whatever NetworkRequest returns, and each callback sets it back to false.
		m_networkClaimPrizesRequested = Game.Get.NetworkRequest(
			"api/game/dailygift", new Dictionary<string,object>(),
			delegate( IDictionary<string, object> response )
			{
				// Without dailyGift no state changes and no ClaimFinished event is routed, yet the
				// claim is still marked as received.
				if(response.ContainsKey("dailyGift"))
				{
					OnNetworkRefreshPlayerData (response["dailyGift"] as Dictionary<string, object>);

					List<CardRecord> cards = null;
					if (response.ContainsKey ("cards")) 
					{
						var cardsArray = response ["cards"] as List<object>;
						if (null != cardsArray) 
						{
							cards = new List<CardRecord>();
							for (int i = 0; i < cardsArray.Count; i++) 
							{
								cards.Add (new CardRecord (cardsArray [i] as Dictionary<string, object>));
							}
						}
					}

					var eventData = new Dictionary<string, object>();
					// cards stays null when the response has no card list.
					eventData["cards"] = cards;								
					eventData["reward"] = pendingReward;				
					
					EventRouter.Global.RouteEvent(GameEventCode.DailyReward_ClaimFinished, eventData);
				}
				m_networkClaimPrizesReceived = true;
				m_networkClaimPrizesRequested = false;
			},
			delegate( int statusCode, string message )
			{
				// On failure only the in-flight flag is cleared, and m_networkClaimPrizesReceived
				// stays false.
				m_networkClaimPrizesRequested = false;
			},
			false);
	}

	public void DebugRequestUnlock()
	{
		Debug.Log("DebugDailyRewards:Unlock");

		m_debugNetworkUnlockRequested =
			Game.Get.NetworkRequest(
				"debug/api/user/unlockdailygift", new Dictionary<string,object>(),
				delegate( IDictionary<string, object> response )
				{
					// The response's dailyGift refreshes local state, and then screens are told to
					// refresh instead of a claim being announced.
					OnNetworkRefreshPlayerData (response["dailyGift"] as Dictionary<string, object>);
					List<CardRecord> cards = null;

					if (response.ContainsKey ("cards")) 
					{
						var cardsArray = response ["cards"] as List<object>;
						if (null != cardsArray) 
						{
							cards = new List<CardRecord>();
							for (int i = 0; i < cardsArray.Count; i++) 
							{
								cards.Add (new CardRecord (cardsArray [i] as Dictionary<string, object>));
							}
						}
					}

					EventRouter.Global.RouteEvent( UIEventCode.Screen_RefreshContent );
					m_debugNetworkUnlockRequested = false;
				},
				delegate( int statusCode, string message )
				{
					m_debugNetworkUnlockRequested = false;
					Debug.LogError("DebugDailyRewards - " + string.Format( "Status Code: {0} - Error Message: {1}", statusCode, message));
				},
			true);
	}
}
