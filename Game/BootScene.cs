/*
 * On Awake, disables the iOS canvas and enables the Android canvas, skipping whichever one is
 * unassigned.
 */
using UnityEngine;

public class BootScene : MonoBehaviour
{
    [SerializeField] private Canvas m_iOSCanvas = null;
    [SerializeField] private Canvas m_androidCanvas = null;

    private void Awake()
    {
        if (m_iOSCanvas != null)
        {
            m_iOSCanvas.enabled = false;
        }

        if (m_androidCanvas != null)
        {
            m_androidCanvas.enabled = true;
        }
    }
}
