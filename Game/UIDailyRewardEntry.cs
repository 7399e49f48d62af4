/*
 * Shows one day's entry in a daily reward list: its prize, mystery-gift marker, claimed and today
 * markers, a background tint and a localised day label. The today text is localised once on awake,
 * and Setup then applies each day's state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDailyRewardEntry : UIElement 
	{
	[SerializeField]
	private GameObject m_background;


	/// <summary>
	/// Default tint for every entry except the next day's, which gets the second colour.
	/// </summary>
	private readonly Color defaultBGcolor = new ColorHex("333333FF");
	private readonly Color nextDayBGcolor = new ColorHex("FFCC00FF");

	[SerializeField]
	private UILadderPrizes m_rewardPrize;
	[SerializeField]
	private GameObject m_mysteryGiftRoot;
	[SerializeField]
	private Text m_label;
	[SerializeField]
	private GameObject m_today;
	[SerializeField]
	private GameObject m_claimedRoot;

		
	public override void AwakeCallback()
		{
		base.AwakeCallback();
		
		if(m_today)
			{
			Text todayText = m_today.GetComponent<Text>();

			if(todayText)
				{
				todayText.text = ZalnoviaCore.Localise("DAILY_REWARD_TODAY", null);
				}
			}
		}
		
	public void Setup(DailyRewardConfigPrize prize,bool claimed,int dayNumber,bool isToday,bool isNext)
		{
		if (m_mysteryGiftRoot)
			{
			m_mysteryGiftRoot.SetActive(prize.IsMysteryGift);
			}

		// Unlike the optional objects, the prize display and label are not null-checked, so both
		// must be assigned.
		m_rewardPrize.DisplayPrize(prize.Prize);

		if(m_claimedRoot)
			{
			m_claimedRoot.SetActive(claimed);
			}

		if(m_today)
			{
			m_today.SetActive(isToday);
			}

		if (m_background)
			{
			Image bgImage = m_background.GetComponent<Image>();

			if(bgImage != null)
				{
				if(isNext)
					{
					bgImage.color = nextDayBGcolor;
					}
				else
					{
					bgImage.color = defaultBGcolor;
					}
				}
			}
		// The localised text is used as a format pattern with dayNumber as its only argument.
		m_label.text = string.Format(ZalnoviaCore.Localise("DAILY_REWARD_DAY", null),dayNumber);
		}
	}
