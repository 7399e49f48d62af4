using System;
using UnityEngine;

public static class ZalnoviaEmail
{
    /// <summary>
    /// Hands the mail to the device's mail app as a mailto: URL; the body goes as plain text.
    /// </summary>
    public static void Send(string to, string subject, string body, bool isHtml)
    {
        Application.OpenURL("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
    }
}
