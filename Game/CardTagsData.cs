using UnityEngine;
using System;

/// <summary>
/// Card tag dictionary entry.
/// </summary>
[Serializable]
public class CardTagsData
{
	/// <summary>
	/// Name of the tag.
	/// </summary>
	[GoogleFieldName("Tag Name")]
	[SerializeField]
	private string m_tagName;
	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <value>The name.</value>
	public string Name { get { return m_tagName; } }

	/// <summary>
	/// The bit value, needs to be unique
	/// </summary>
	[GoogleFieldName("Bit Value")]
	[SerializeField]
	private string m_bitValue;
	/// <summary>
	/// Gets the bit value.
	/// </summary>
	/// <value>The bit value.</value>
	public string BitValue { get { return m_bitValue; } }

	/// <summary>
	/// Text Mesh Pro tag colour
	/// </summary>
	[GoogleFieldName("Colour")]
	[SerializeField]
	private string m_colorString = "ffffffff";
	/// <summary>
	/// Gets the text colour.
	/// </summary>
	/// <value>The color.</value>
	public Color Color { get {return new ColorHex(m_colorString); } }

	/// <summary>
	/// Visibility switch to hide tag from in-game UI and help description
	/// </summary>
	[GoogleFieldName("Visible")]
	[SerializeField]
	private bool m_visible;
	/// <summary>
	/// Gets a value indicating whether this <see cref="CardTagsData"/> is visible.
	/// </summary>
	/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
	public bool Visible { get { return m_visible; } }

}
