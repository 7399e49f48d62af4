using UnityEngine;
using System;
using System.Collections.Generic;

//
// Singleton Mono gameobject class dealing with the Rewarded Ad feature
//
//  * keeps track of RewardedAdConfig state
//  * responds to player events that may alter the configuration, like
//    finishing a race
//  * interfaces with the server to get and update its config
//  * requests ads to be shown
//  * awards an upgrade to a random eligible player card when
//    an ad is watched
//  * keeps the card upgrade payload from the server until the reward claim
//    UI is closed, then applies it
//
public class RewardedAdManager :  MonoBehaviour
{
    private RewardedAdConfig m_config;
    private List<RouterSubscription> m_subscriptions = new List<RouterSubscription>();
    private int m_races_since_last_ad_watched;
    private DateTime m_time_last_dismissed_rewarded_ad = DateTime.MinValue;
    private bool m_music_is_disabled;
    private bool m_watching_ad;
    private int m_random_seed;
    private Dictionary<string, object> m_cached_card_upgrade_payload;

    void Awake()
    {
        m_subscriptions.Add(EventRouter.Global.Subscribe(
            OnConfigReceived,
            GameEventCode.Network_ReceivedRewardedAdConfig));
        m_subscriptions.Add(EventRouter.Global.Subscribe(
                OnRaceFinished,
                GameEventCode.Match_Result));
        m_subscriptions.Add(EventRouter.Global.Subscribe(
                OnWatchRewardedAdConfirm,
                UIEventCode.RewardedAd_WatchAd));
        m_subscriptions.Add(EventRouter.Global.Subscribe(
                OnRewardedAdPopupDismissed,
                UIEventCode.RewardedAd_Dismiss));
        m_subscriptions.Add(EventRouter.Global.Subscribe(
                RewardClaimUIClosed,
                UIEventCode.RewardedAd_ClaimUIClosed));
        // This seed fixes the random card choice until the ad flow ends.
        m_random_seed = Time.time.GetHashCode();
    }

    void Start()
    {   
        ZalnoviaAds.AdClosed += OnWatchedAd;
    }
    
    void OnDestroy()
    {
        ZalnoviaAds.AdClosed -= OnWatchedAd;
        foreach (RouterSubscription subscription in m_subscriptions)
        {
            subscription.Dispose();
        }
        m_subscriptions.Clear();
    }

    void OnConfigReceived( Enum evt,
                    object parameter)
    {
        Dictionary<string, object> config = parameter as Dictionary<string, object>;

        if (config != null)
        {
            m_config = new RewardedAdConfig(config);
        }
        else
        {
            Debug.LogError("RewardedAdManager:OnConfigReceived expected to a receive a Dictionary<string,object>!");
            m_config = new RewardedAdConfig();
        }
    }

    void OnRaceFinished()
    {
        if (Game.TutorialManager.IsStoryCompleted(TutorialStory.SecondMatch))
        {
            // Races only count toward the between-ads threshold once the SecondMatch tutorial
            // story is complete.
            ++m_races_since_last_ad_watched;
        }
    }

    void OnWatchRewardedAdConfirm()
    {
        m_watching_ad = true;
        // In the editor no ad is shown, so the reward is claimed straight away.
        if (Application.isEditor)
        {
            // simulate the kind of sequence we'd expect in the Ad.
            NetworkClaimReward();
        }
        else
        {
            // turn off the is playing music iDevices will turn on if app was in background playing music before we request ads.
            EventRouter.Global.RouteEvent(AudioEventCode.Stop_Music, "FrontendMusic");
            m_music_is_disabled = true;
            Game.AdsManager.ShowAdIfRequired(AdsManager.AdZone.Default);
        }
    }

    void OnRewardedAdPopupDismissed()
    {
        // AdFlowEnded resets the dismiss time to MinValue, so the dismiss time must be stamped
        // after that call, or the dismissal cooldown would be lost.
        AdFlowEnded();
        m_time_last_dismissed_rewarded_ad = DateTime.UtcNow;      
    }

    void RewardClaimUIClosed()
    {
        // The m_watching_ad guard means that late or duplicate events outside an ad flow are
        // ignored.
        if (m_watching_ad)
        {
            // The server's card payload is applied only when the claim UI closes, not when the
            // reward arrives. AdFlowEnded then clears the cached payload, so the upgrade must be
            // applied before it.
            ApplyCardUpgrade();
            AdFlowEnded();
        }
    }

    // Server says we should award a CardUpgrade
    void RewardClaimed(Dictionary<string, object> card_upgrade_payload)
    {
        if (m_watching_ad)
        {
            // The card and upgrade type are recomputed here with the same seed, so they match what
            // was sent to the server. They are used only for the analytics event.
            CardRecord card = AvailableCarForRewardedAdUpgrade();
            CardUpgradeData.Type upgrade_type =
                AvailableUpgradeTypeForRewardedAdUpgrade(card);
            CardRecord.UpgradeData current_upgrade =
                card.GetUpgradeData(upgrade_type);
            CardRecord.UpgradeData next_upgrade =
                CardRecord.UpgradeData.GetNextUpgradeData(current_upgrade, card);
            int cost = card.GetNextUpgradeCost(upgrade_type);
            EventRouter.Global.RouteEvent(
                    AnalyticsEventCode.WatchedAd,
                    new object[]{0,
                                cost,
                                "Upgrade",
                                card.CardData.Model,
                                card.CardData.Tier.ToString(),
                                upgrade_type.ToString(),
                                next_upgrade.DisplayString()});
            m_cached_card_upgrade_payload = card_upgrade_payload;
            // The card is looked up again rather than reusing card; the fixed seed makes both
            // calls return the same card.
            Game.ScreenManager.OpenPopup("RewardedAdClaimedPopup", AvailableCarForRewardedAdUpgrade());
        }
    }

    // something went wrong, like no eligible card for upgrade (shouldn't get this far)
    // or server call reported an error.
    void RewardClaimFailed()
    {
        if (m_watching_ad)
        {
            AdFlowEnded();
        }        
    }

    // Call back from, ZalnoviaAds, ZalnoviaAds tells us an ad has closed, but not whether
    // it was ended on with a completion event
    void OnWatchedAd()
    {
        if (m_watching_ad)
        {                                                 
            // This restores the frontend music that was stopped before the ad request. The flag
            // makes sure it is restarted only once and only if this class stopped it.
            if (m_music_is_disabled)
            {
                m_music_is_disabled = false;
                EventRouter.Global.RouteEvent(AudioEventCode.Play_Music, "FrontendMusic");
            }
            NetworkClaimReward();
        }
    }

    void AdFlowEnded()
    {
        m_watching_ad = false;
        m_time_last_dismissed_rewarded_ad = DateTime.MinValue;
        // A new seed per flow means the next offer may pick a different card, while the card stays
        // fixed within one flow.
        m_random_seed = Time.time.GetHashCode();
        m_races_since_last_ad_watched = 0;
        m_cached_card_upgrade_payload = null;
        EventRouter.Global.RouteEvent(GameEventCode.RewardedAd_FlowCompleted);
    }

    void ApplyCardUpgrade()
    {
        if (m_cached_card_upgrade_payload != null)
        {
            Game.Player.PlayerDeck.ReceiveNetworkUpdatedKeptCard(m_cached_card_upgrade_payload, GameEventCode.PlayerCardUpgrades_CardUpgraded);
            m_cached_card_upgrade_payload = null;
        }
    }

    //
    // Test if the card has upgrade of the given upgrade type available
    // with part cost, within the Rewarded Ad cost constraints.
    //
    bool HasEligibleUpgradeOfType(CardRecord card_record, CardUpgradeData.Type upgrade_type)
    {
        // Gearing upgrades are never offered, whatever their cost.
        if (upgrade_type == CardUpgradeData.Type.Gearing)
        {
            // never offer a gearing upgrade
            return false;
        }

        CardRecord.UpgradeData current_upgrade =
            card_record.GetUpgradeData(upgrade_type);

        return 
            ( upgrade_type != CardUpgradeData.Type.Engine // must have completed tutorial 'FirstUpgradeCard' to be offered an engine upgrade
            || Game.TutorialManager.IsStoryCompleted(TutorialStory.FirstUpgradeCard) )
            && (current_upgrade.StageIndex == 0 || current_upgrade.StageIndex == 1)
            && current_upgrade.SubStageIndex < 3
            && card_record.CanUpgrade(upgrade_type)
            && card_record.GetNextUpgradeCost(upgrade_type) <= m_config.MaxUpgradeCost;
    }

    //
    // test if a card can offer an upgraded with cost within the Rewarded Ad cost constraints.
    //
    bool CardRecordEligibleForUpgrade(CardRecord card_record)
    {
        // Only cards kept on the server, not needing service and with no fuse pending can receive
        // the upgrade.
        if (card_record.ServerState != CardRecord.CardServerState.kKept)
        {
            return false;
        }

        if (card_record.RequiresService)
        {
            return false;
        }

        if (card_record.FuseRequested)
        {
            return false;
        }

        // A card is eligible if any one upgrade type passes; Gearing is rejected inside
        // HasEligibleUpgradeOfType.
        foreach (CardUpgradeData.Type upgrade_type in Enum.GetValues(typeof(CardUpgradeData.Type)))
        {
            if (HasEligibleUpgradeOfType(card_record, upgrade_type) )
            {
                return true;
            }
        }
        return false;
    }

    //
    // comparison for collections of CardRecord: eligible cards for Ad upgrade
    // upgraded cards are placed first, then cards with more challenges played
    //
    private int CardRecordEligibilityComparison( CardRecord lhs, CardRecord rhs)
    {
        if (lhs.IsUpgraded == rhs.IsUpgraded)
        {
            if (lhs.ChallengesPlayed == rhs.ChallengesPlayed)
            {
                return 0;
            }
            else if (lhs.ChallengesPlayed < rhs.ChallengesPlayed)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (lhs.IsUpgraded == true)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// A lower value means higher priority. It is used only to break ties between upgrades of equal
    /// cost.
    /// </summary>
    private int UpgradeTypePriority(CardUpgradeData.Type upgrade_type)
    {
        if (upgrade_type == CardUpgradeData.Type.Engine)
        {
            return 0;
        }
        else if (upgrade_type == CardUpgradeData.Type.Chassis)
        {
            return 1;
        }
        else if (upgrade_type == CardUpgradeData.Type.Weight)
        {
            return 2;
        }
        return 3;
    }

    // acquire a random eligible card for Rewarded Ad upgrade,
    // * Card is kept, does not require service and has no fuse requested
    // * Card can be upgraded within cost constraint
    // * the pick is made among the upgraded cards if there are any,
    //   otherwise among the cards with 3 or more challenges played,
    //   otherwise among all eligible cards
    public CardRecord AvailableCarForRewardedAdUpgrade()
    {       
        List<CardRecord> kept_cards = Game.Player.PlayerDeck.KeptCards;
        if (kept_cards != null && kept_cards.Count > 0)
        {
            // filter candidates
            List<CardRecord> eligible_cards = new List<CardRecord>(kept_cards);
            eligible_cards.RemoveAll(delegate(CardRecord card_record) {
                {
                    return !CardRecordEligibleForUpgrade(card_record);
                }
            }
            );

            if (eligible_cards.Count > 0)
            {
                //sort candidates
                eligible_cards.Sort(delegate(CardRecord lhs, CardRecord rhs) {return CardRecordEligibilityComparison(lhs, rhs); });

                // find last upgraded card
                int idx = eligible_cards.FindLastIndex(delegate(CardRecord card_record){return card_record.IsUpgraded;}); 
                if (idx == -1)
                {
                    idx = eligible_cards.FindLastIndex(delegate(CardRecord card_record){return card_record.ChallengesPlayed >= 3;}); 
                }
                UnityEngine.Random.State random_state = UnityEngine.Random.state;
                // Re-seeding with the seed fixed per ad flow makes repeated calls pick the same
                // card. The flow calls this once to show the offer, again when claiming and again
                // for the popup, so all three must agree. The global Random state is saved first
                // and restored after, so other users of UnityEngine.Random are not disturbed.
                UnityEngine.Random.InitState(m_random_seed);
                // The roll range is the prefix up to the last upgraded card, else up to the last
                // card with 3 or more challenges played, else the whole list. The sort puts those
                // cards first. For example, with 5 eligible cards of which the first 2 are
                // upgraded, idx is 1 and the roll is 0 or 1.
                int die_roll = UnityEngine.Random.Range(0, idx != -1 ? idx + 1 : eligible_cards.Count); 
                CardRecord result = eligible_cards[die_roll];
                UnityEngine.Random.state = random_state;
                return result;
            }
        }       
        return null;
    }

    //
    // return which Upgrade is preferred when offering an upgrade
    //          * eligible upgrades first
    //          * put upgrades with lower cost first
    //          * given equal cost, engine before chassis before weight
    public CardUpgradeData.Type AvailableUpgradeTypeForRewardedAdUpgrade(CardRecord card_record)
    {
        // Gearing is left out of this list. If no type is eligible, the sort leaves Engine first,
        // so callers rely on the card having already passed the eligibility check.
        List<CardUpgradeData.Type> upgrade_types_by_preference = new List<CardUpgradeData.Type>();
        upgrade_types_by_preference.Add( CardUpgradeData.Type.Engine);
        upgrade_types_by_preference.Add( CardUpgradeData.Type.Weight);
        upgrade_types_by_preference.Add( CardUpgradeData.Type.Chassis);

        upgrade_types_by_preference.Sort(delegate(CardUpgradeData.Type lhs, CardUpgradeData.Type rhs)
        {
            bool lhs_is_eleigble = HasEligibleUpgradeOfType(card_record, lhs);
            bool rhs_is_eleigble = HasEligibleUpgradeOfType(card_record, rhs);
            if ( lhs_is_eleigble && rhs_is_eleigble )
            {            
                int lhs_cost = card_record.GetNextUpgradeCost(lhs);
                int rhs_cost = card_record.GetNextUpgradeCost(rhs);

                if (lhs_cost == rhs_cost)
                {
                    // given equal cost, order by upgrade type priority
                    int lhs_part_priority =   UpgradeTypePriority(lhs);
                    int rhs_part_priority = UpgradeTypePriority(rhs);
                    return lhs_part_priority.CompareTo(rhs_part_priority);
                }

                return lhs_cost.CompareTo(rhs_cost);
            }
            if (!lhs_is_eleigble && !rhs_is_eleigble)
            {
                return 0;
            }
            return lhs_is_eleigble ? -1 : 1;
        });

        return upgrade_types_by_preference[0];
    }

    //return whether the player or his current kept cards are eligiable for an upgrade from watching a Rewarded Ad
    public bool CanViewRewardedAd()
    {
        if (m_races_since_last_ad_watched < m_config.NumRacesBetweenAds)
        {
            return false;
        }

        if (!Game.TutorialManager.IsStoryCompleted(TutorialStory.SecondMatch))
        {
            return false;
        }

        DateTime utc_now = DateTime.UtcNow;
        if (utc_now <= m_config.TimeLastAdWatched.AddSeconds(m_config.CooldownPeriodSeconds))
        {
            return false;
        }
        // The cooldown also runs from the last dismissal of the popup. AdFlowEnded resets that
        // time to MinValue, so a completed flow leaves only the server's last-watched time in
        // force.
        if (utc_now <= m_time_last_dismissed_rewarded_ad.AddSeconds(m_config.CooldownPeriodSeconds))
        {
            return false;
        }

        // The cap check uses equality, so it only blocks when the count sits exactly at Cap.
        if (m_config.NumAdsWatchedThisCapPeriod == m_config.Cap)
        {
            if (!m_config.ResetCapAtMidnight)
            {
                if (utc_now <= m_config.TimeFirstAdWatchedInCapPeriod.AddSeconds(m_config.CapPeriodSeconds))
                {
                    return false;
                }
            }
            else
            {
               // With the midnight reset, a cap period begun on an earlier UTC day is measured
               // from today's UTC midnight instead of from the first watch.
               if (utc_now <= (m_config.TimeFirstAdWatchedInCapPeriod.Date == utc_now.Date ? m_config.TimeFirstAdWatchedInCapPeriod : utc_now.Date).AddSeconds(m_config.CapPeriodSeconds))
                {
                    return false;
                }               
            }
        }

        CardRecord card = AvailableCarForRewardedAdUpgrade();
        if (card == null)
        {
            return false;
        }
        return true;    
    }

    public void NetworkClaimReward()
    {
        CardRecord card = AvailableCarForRewardedAdUpgrade();
        // When no eligible card is found, nothing is sent and m_watching_ad stays set.
        if (card != null)
        {
            CardUpgradeData.Type upgrade_type = AvailableUpgradeTypeForRewardedAdUpgrade(card);
            Game.SetRequestContext(Game.RequestAnalyticsContext.RewardedAd, string.Empty, string.Empty);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("cardRecordId", card.Guid.ToString());
            parameters.Add("part", upgrade_type.ToString().ToLower());
            bool submitted = Game.Get.NetworkRequest(
                "api/game/rewardedAd",
                parameters,
                delegate(IDictionary<string, object> response)
                {
                    bool process_failed = true;
                    if (response.ContainsKey("error"))
                    {
                        Debug.LogError("RewardedAd.NetworkClaimReward, server reported error "
                            + response["error"] + ". No reward claimed");
                    }
                    else 
                    {
                        if (response.ContainsKey("rewardedAd"))
                        {
                            // A config sent back with the response replaces the local one, so the
                            // counts, cooldown and cap reflect this watch.
                            m_config = new RewardedAdConfig(response["rewardedAd"] as Dictionary<string, object>);
                        }

                        if (response.ContainsKey("upgradedCard"))
                        {
                            RewardClaimed(response["upgradedCard"] as Dictionary<string, object>);
                            process_failed = false;
                        } 
                    }
                    // A response with neither an error nor an upgradedCard is still treated as a
                    // failure, which ends the flow.
                    if (process_failed)
                    {
                        RewardClaimFailed();
                    }
                },
                delegate(int statusCode, string message)
                {
                    Debug.LogError("RewardedAd.NetworkClaimReward, server call failed, status " + statusCode + ", message: " + message);
                    RewardClaimFailed();
                });
            // If the request could not be sent, no callback will come, so the flow has to be ended
            // here.
            if (!submitted)
            {
               RewardClaimFailed();  // we can't submit a request
            }
        }
    }
}
