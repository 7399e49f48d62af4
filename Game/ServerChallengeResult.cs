/*
 * Holds the player's and opponent's results of a server challenge. ResultData reads time,
 * distance, speed and result from a dictionary. CastToFloat turns each numeric value into a float,
 * accepting only Int64 or double and logging an error with 0 otherwise.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Prime31;

public class ServerChallengeResult
{
	private ResultData m_player = new ResultData();
	private ResultData m_opponent = new ResultData();

	public ServerChallengeResult() { }

	private static float CastToFloat( object obj )
	{
		if (obj == null)
		{
			Debug.LogError("Value is null!");
			return 0.0f;
		}
		
		// Matches exact types only, so an Int32 or a float value also falls through to the error
		// and returns 0.
		if (obj.GetType() == typeof(Int64))
			return (Int64)obj;
		
		if (obj.GetType() == typeof(double))
			return (float)((double)obj);
		
		Debug.LogError("Unable to cast value to float! Unexpected object type: " + obj.GetType());
		return 0.0f;
	}
	
	public ResultData Player	{ get { return m_player; } set { m_player = value; } }
	public ResultData Opponent 	{ get { return m_opponent; } set { m_opponent = value; } }
	
	public class ResultData
	{
		public ResultData() { }

		/// <summary>
		/// The dictionary indexer throws if any of the four keys is missing, and the cast throws if
		/// "result" is not a string.
		/// </summary>
		public ResultData(Dictionary<string, object> data) 
		{
			m_time = ServerChallengeResult.CastToFloat(data["time"]);
			m_distance = ServerChallengeResult.CastToFloat(data["distance"]);

			m_speed = ServerChallengeResult.CastToFloat(data["speed"]);

			// Only the exact, case-sensitive text "DNF" marks the result as did-not-finish.
			m_isDNF = (((string)data["result"]) == "DNF");
		}

		private float m_time 		= 0f;
		private float m_distance 	= 0f;
		private float m_speed		= 0f;
		private bool m_isDNF		= false;

		public float Time 		{ get { return m_time; } }
		public float Distance 	{ get { return m_distance; } }
		public float Speed 		{ get { return m_speed; } }
		public bool IsDNF		{ get { return m_isDNF; } }
	}
}
