using System;

namespace Framework.Types
{
	/// <summary>
	/// A game id, as the server and the sheets write it; Invalid is the all-zero id.
	/// </summary>
	[Serializable]
	public struct GUID : IEquatable<GUID>
	{
		public static readonly GUID Invalid = new GUID();

		private Guid m_value;

		public GUID(string value)
		{
			m_value = Guid.Parse(value);
		}

		public bool Equals(GUID other)
		{
			return m_value == other.m_value;
		}

		public override bool Equals(object obj)
		{
			return obj is GUID && Equals((GUID)obj);
		}

		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		public static bool operator ==(GUID a, GUID b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(GUID a, GUID b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
