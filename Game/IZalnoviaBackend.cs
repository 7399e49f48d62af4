using System;
using System.Collections.Generic;

/// <summary>
/// Enum RESTAPIHostType.
/// </summary>
public enum RESTAPIHostType
{
  /// <summary>
  /// The development
  /// </summary>
  Dev,
  /// <summary>
  /// The test
  /// </summary>
  Test,
  /// <summary>
  /// The prod
  /// </summary>
  Prod
}

/// <summary>
/// Interface IZalnoviaBackend
/// </summary>
public interface IZalnoviaBackend
{

  /// <summary>
  /// Occurs when [server log in success].
  /// </summary>
  event Action<bool> ServerLogInSuccess;

  /// <summary>
  /// Occurs when [server log in fail].
  /// </summary>
  event Action<ZalnoviaBackend.AuthenticationError, ZalnoviaBackend.PublicPlayerData, IDictionary<string, object>> ServerLogInFail;

  /// <summary>
  /// Gets the user identifier.
  /// </summary>
  /// <value>The user identifier.</value>
  string UserId { get; }

  /// <summary>
  /// Gets a value indicating whether this instance is connected.
  /// </summary>
  /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
  bool IsConnected { get; }

  /// <summary>
  /// Gets a value indicating whether this instance is logged in.
  /// </summary>
  /// <value><c>true</c> if this instance is logged in; otherwise, <c>false</c>.</value>
  bool IsLoggedIn { get; }

  /// <summary>
  /// Log out.
  /// </summary>
  void LogOut();

  /// <summary>
  /// Log in with device identifier.
  /// </summary>
  /// <param name="deviceId">The device identifier.</param>
  /// <param name="displayName">Display name.</param>
  void LogInWithDeviceId(string deviceId = null, string displayName = null);

  /// <summary>
  /// Logs in with facebook.
  /// </summary>
  /// <param name="accessToken">The access token.</param>
  /// <param name="allowSwitch">if set to <c>true</c> [allow switch].</param>
  /// <param name="allowConnect">if set to <c>true</c> [allow connect].</param>
  void LogInWithFacebook(string accessToken, bool allowSwitch = true, bool allowConnect = true);

  /// <summary>
  /// Logs in with game center.
  /// </summary>
  /// <param name="playerId">The player identifier.</param>
  /// <param name="playerName">Name of the player.</param>
  /// <param name="publicKeyUrl">The public key URL.</param>
  /// <param name="signature">The signature.</param>
  /// <param name="timestamp">The timestamp.</param>
  /// <param name="salt">The salt.</param>
  /// <param name="allowSwitch">if set to <c>true</c> [allow switch].</param>
  /// <param name="allowConnect">if set to <c>true</c> [allow connect].</param>
  void LogInWithGameCenter(string playerId, string playerName, string publicKeyUrl, string signature, long timestamp, string salt, bool allowSwitch = true, bool allowConnect = true);

  /// <summary>
  /// Logs in with Google Play Game Services.
  /// </summary>
  /// <param name="accessToken">The access token.</param>
  /// <param name="allowSwitch">if set to <c>true</c> [allow switch].</param>
  /// <param name="allowConnect">if set to <c>true</c> [allow connect].</param>
  void LogInWithPlayGameServices(string accessToken, bool allowSwitch = true, bool allowConnect = true);

  /// <summary>
  /// Logs in with credentials.
  /// </summary>
  /// <param name="username">The username.</param>
  /// <param name="password">The password.</param>
  void LogInWithCredentials(string username, string password);

  /// <summary>
  /// Gets the secure player data.
  /// </summary>
  /// <param name="callback">The callback.</param>
  void GetSecurePlayerData(Action<ZalnoviaBackend.SecurePlayerData> callback);

  /// <summary>
  /// Gets the player data.
  /// </summary>
  /// <param name="callback">The callback.</param>
  void GetPlayerData(Action<IDictionary<string, object>> callback);

  /// <summary>
  /// Sets the player data.
  /// </summary>
  /// <param name="data">The data.</param>
  /// <param name="callback">The callback.</param>
  void SetPlayerData(IDictionary<string, object> data, Action<bool> callback = null);

  /// <summary>
  /// Updates the player data.
  /// </summary>
  /// <param name="upsert">The upsert.</param>
  /// <param name="delete">The delete.</param>
  /// <param name="callback">The callback.</param>
  void UpdatePlayerData(IDictionary<string, object> upsert, IList<string> delete, Action<bool> callback = null);

  /// <summary>
  /// Executes the specified function.
  /// </summary>
  /// <param name="function">The function.</param>
  /// <param name="successCallback">The success callback.</param>
  /// <param name="failureCallback">The failure callback.</param>
  void Execute(string function, Action<IDictionary<string, object>> successCallback = null, Action<int, string> failureCallback = null);

  /// <summary>
  /// Executes the specified function.
  /// </summary>
  /// <param name="function">The function.</param>
  /// <param name="data">The data.</param>
  /// <param name="successCallback">The success callback.</param>
  /// <param name="failureCallback">The failure callback.</param>
  void Execute(string function, IDictionary<string, object> data, Action<IDictionary<string, object>> successCallback = null, Action<int, string> failureCallback = null);
}
