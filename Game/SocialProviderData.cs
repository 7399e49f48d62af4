/*
 * Serializable record whose public fields default to the Facebook provider, a "facebook" payload
 * type and a prefs key.
 */
using System;
using UnityEngine;

//
// Serializable socialProviderData data
//
[Serializable]
public class SocialProviderData
{
    public ZalnoviaSocial.ESocialProvider m_type = ZalnoviaSocial.ESocialProvider.k_eFacebook;
    public string m_payloadType = "facebook";
    public string m_prefsKey = "IsFBAssociated";
}
