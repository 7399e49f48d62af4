// Stand-in for the maker's backend and game server (not that service): it logs in by device id at
// once, keeps the player's document in memory, read from a JSON file (the setting
// ZALNOVIA_PLAYER_DOCUMENT names it; unset, the default player.json beside the game), and answers
// the server functions the game calls on a later frame, as a real server would, with the game's own
// card upgrade rules. Sign-in through
// other services is not available here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Loads the player's document into m_document in LogInWithDeviceId, and later calls read or change
/// it, so that login comes first; the other sign-ins only raise ServerLogInFail. Data crosses
/// through Copy, a JSON round trip, so callers share no objects with the document, and numbers come
/// back as long or double. Execute queues a copy of each request stamped with the frame count, and
/// Update answers only requests from earlier frames, so a reply comes a frame later at the soonest.
/// Route needs a dailyGift entry for every function. An unknown name (404) or an early gift claim
/// (400) throws ServerError, which Answer passes to the failure callback, if there is one.
/// </summary>
public class ZalnoviaBackend : MonoBehaviour, IZalnoviaBackend
{
	public enum AuthenticationError
	{
		ProviderNotAvailable,
	}

	public class PublicPlayerData
	{
	}

	public class SecurePlayerData
	{
	}

	private class Request
	{
		public int Frame;
		public string Function;
		public IDictionary<string, object> Data;
		public Action<IDictionary<string, object>> OnSuccess;
		public Action<int, string> OnFailure;
	}

	private class ServerError : Exception
	{
		public int Status;

		public ServerError(int status, string message) : base(message)
		{
			Status = status;
		}
	}

	public const string kPlayerDocumentSetting = "ZALNOVIA_PLAYER_DOCUMENT";

	public event Action<bool> ServerLogInSuccess;
	public event Action<AuthenticationError, PublicPlayerData, IDictionary<string, object>> ServerLogInFail;

	private Dictionary<string, object> m_document;
	private string m_userId;
	private List<Request> m_requests = new List<Request>();
	private System.Random m_random = new System.Random();

	public string UserId { get { return m_userId; } }
	public bool IsConnected { get { return m_userId != null; } }
	public bool IsLoggedIn { get { return m_userId != null; } }

	public void LogOut()
	{
		m_userId = null;
	}

	public void LogInWithDeviceId(string deviceId = null, string displayName = null)
	{
		string path = Environment.GetEnvironmentVariable(kPlayerDocumentSetting);
		if (string.IsNullOrEmpty(path))
		{
			path = Path.Combine(AppContext.BaseDirectory, "player.json");
		}
		m_document = (Dictionary<string, object>)Prime31.Json.decode(File.ReadAllText(path));
		m_userId = deviceId ?? "device-" + Environment.MachineName;
		if (ServerLogInSuccess != null)
		{
			ServerLogInSuccess(false);
		}
	}

	public void LogInWithFacebook(string accessToken, bool allowSwitch = true, bool allowConnect = true)
	{
		LogInFailed();
	}

	public void LogInWithGameCenter(string playerId, string playerName, string publicKeyUrl, string signature, long timestamp, string salt, bool allowSwitch = true, bool allowConnect = true)
	{
		LogInFailed();
	}

	public void LogInWithPlayGameServices(string accessToken, bool allowSwitch = true, bool allowConnect = true)
	{
		LogInFailed();
	}

	public void LogInWithCredentials(string username, string password)
	{
		LogInFailed();
	}

	private void LogInFailed()
	{
		if (ServerLogInFail != null)
		{
			ServerLogInFail(AuthenticationError.ProviderNotAvailable, null, null);
		}
	}

	public void GetSecurePlayerData(Action<SecurePlayerData> callback)
	{
		callback(new SecurePlayerData());
	}

	public void GetPlayerData(Action<IDictionary<string, object>> callback)
	{
		callback(Copy(m_document));
	}

	public void SetPlayerData(IDictionary<string, object> data, Action<bool> callback = null)
	{
		m_document = Copy(data);
		if (callback != null)
		{
			callback(true);
		}
	}

	public void UpdatePlayerData(IDictionary<string, object> upsert, IList<string> delete, Action<bool> callback = null)
	{
		foreach (KeyValuePair<string, object> entry in Copy(upsert))
		{
			m_document[entry.Key] = entry.Value;
		}
		foreach (string key in delete)
		{
			m_document.Remove(key);
		}
		if (callback != null)
		{
			callback(true);
		}
	}

	public void Execute(string function, Action<IDictionary<string, object>> successCallback = null, Action<int, string> failureCallback = null)
	{
		Execute(function, new Dictionary<string, object>(), successCallback, failureCallback);
	}

	public void Execute(string function, IDictionary<string, object> data, Action<IDictionary<string, object>> successCallback = null, Action<int, string> failureCallback = null)
	{
		m_requests.Add(new Request { Frame = Time.frameCount, Function = function, Data = Copy(data), OnSuccess = successCallback, OnFailure = failureCallback });
	}

	private void Update()
	{
		foreach (Request request in m_requests.ToArray())
		{
			if (request.Frame < Time.frameCount)
			{
				m_requests.Remove(request);
				Answer(request);
			}
		}
	}

	private void Answer(Request request)
	{
		object context;
		Debug.Log("ZalnoviaBackend: " + request.Function + (request.Data.TryGetValue("requestContext", out context) ? " " + JsonSerializer.Serialize(context) : ""));
		Dictionary<string, object> response;
		try
		{
			response = Route(request.Function, request.Data);
		}
		catch (ServerError error)
		{
			if (request.OnFailure != null)
			{
				request.OnFailure(error.Status, error.Message);
			}
			return;
		}
		if (request.OnSuccess != null)
		{
			request.OnSuccess(Copy(response));
		}
	}

	private Dictionary<string, object> Route(string function, IDictionary<string, object> data)
	{
		Dictionary<string, object> response = new Dictionary<string, object>();
		Dictionary<string, object> gift = (Dictionary<string, object>)m_document["dailyGift"];
		switch (function)
		{
			case "api/game/dailygift":
				ClaimDailyGift(gift, response);
				break;
			case "debug/api/user/unlockdailygift":
				gift["dateNextConsecutiveGiftAvailable"] = IsoDate(DateTime.UtcNow);
				break;
			case "api/game/rewardedAd":
				WatchRewardedAd((string)data["cardRecordId"], (string)data["part"], response);
				return response;
			default:
				throw new ServerError(404, "No such function: " + function);
		}
		response["dailyGift"] = gift;
		return response;
	}

	/// <summary>
	/// The reward for a watched ad: the card's part upgraded one step, and the watch counted in
	/// the player's ad record (a new cap period when the last one is over).
	/// </summary>
	private void WatchRewardedAd(string cardRecordId, string part, Dictionary<string, object> response)
	{
		Dictionary<string, object> card = ((List<object>)m_document["cards"]).Find(c => (string)((Dictionary<string, object>)c)["cardRecordId"] == cardRecordId) as Dictionary<string, object>;
		CardUpgradeData.Type type;
		CardRecord.UpgradeData next = null;
		if (card != null && Enum.TryParse(part, true, out type))
		{
			next = CardRecord.UpgradeData.GetNextUpgradeData(new CardRecord(card).GetUpgradeData(type), null);
		}
		if (next == null)
		{
			response["error"] = "No " + part + " upgrade for card " + cardRecordId;
			return;
		}
		card[part + "Major"] = (long)next.Major;
		card[part + "Minor"] = (long)next.Minor;

		Dictionary<string, object> ad = (Dictionary<string, object>)m_document["rewardedAd"];
		RewardedAdConfig config = new RewardedAdConfig(ad);
		DateTime now = DateTime.UtcNow;
		bool newCapPeriod = config.NumAdsWatchedThisCapPeriod == 0 || now > config.TimeFirstAdWatchedInCapPeriod.AddSeconds(config.CapPeriodSeconds)
			|| (config.ResetCapAtMidnight && config.TimeFirstAdWatchedInCapPeriod.Date != now.Date);
		ad["numAdsWatchedThisCapPeriod"] = newCapPeriod ? 1L : config.NumAdsWatchedThisCapPeriod + 1L;
		if (newCapPeriod)
		{
			ad["timeFirstAdWatchedInCapPeriod"] = IsoDate(now);
		}
		ad["timeLastAdWatched"] = IsoDate(now);
		response["rewardedAd"] = ad;
		response["upgradedCard"] = card;
	}

	/// <summary>
	/// Claims the gift that is due: one more claimed, the next one a day on, chosen from the
	/// config's day in the cycle (one of the group at random for a mystery gift).
	/// </summary>
	private void ClaimDailyGift(Dictionary<string, object> gift, Dictionary<string, object> response)
	{
		string nextDate = gift["dateNextConsecutiveGiftAvailable"] as string;
		if (!string.IsNullOrEmpty(nextDate) && TimeUtils.ParseJavaScriptISODateTimeString(nextDate) > DateTime.UtcNow)
		{
			throw new ServerError(400, "The daily gift is not available until " + nextDate);
		}
		Dictionary<string, object> claimed = gift["nextGift"] as Dictionary<string, object>;
		long total = (long)gift["totalGiftsClaimed"] + 1;
		gift["totalGiftsClaimed"] = total;
		gift["dateNextConsecutiveGiftAvailable"] = IsoDate(DateTime.UtcNow.AddDays(1));

		Dictionary<string, object> config = (Dictionary<string, object>)m_document["dailyRewardConfig"];
		object day;
		gift["nextGift"] = null;
		if (((Dictionary<string, object>)config["consecutiveDays"]).TryGetValue((total % (long)config["maxConsecutiveDays"]).ToString(), out day))
		{
			List<object> prizes = (List<object>)((List<object>)day)[0];
			gift["nextGift"] = prizes[m_random.Next(prizes.Count)];
		}

		if (claimed != null && (long)claimed["type"] == (long)MatchPrizeData.PrizeType.Card)
		{
			Dictionary<string, object> card = NewCardRecord((string)claimed["value"]);
			((List<object>)m_document["cards"]).Add(card);
			response["cards"] = new List<object> { card };
		}
	}

	private static Dictionary<string, object> NewCardRecord(string cardId)
	{
		Dictionary<string, object> card = new Dictionary<string, object>();
		card["cardRecordId"] = Guid.NewGuid().ToString();
		card["cardId"] = cardId;
		foreach (string part in new[] { "engine", "weight", "chassis", "gearing" })
		{
			card[part + "Major"] = 1L;
			card[part + "Minor"] = 0L;
		}
		card["state"] = 1L;
		card["racesTilService"] = 8L;
		card["dateStateChanged"] = IsoDate(DateTime.UtcNow);
		return card;
	}

	private static string IsoDate(DateTime utc)
	{
		return utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
	}

	/// <summary>
	/// What goes over the wire is JSON text, so neither side keeps the other's objects.
	/// </summary>
	private static Dictionary<string, object> Copy(IDictionary<string, object> data)
	{
		return (Dictionary<string, object>)Prime31.Json.decode(JsonSerializer.Serialize(data));
	}
}
