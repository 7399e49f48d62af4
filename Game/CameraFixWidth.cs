using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraFixWidth: MonoBehaviour 
{
    private Camera m_camera;

    private float m_cameraSize = 5f;
    private float m_defaultAspectRatio = 0.5625f;

    private void Start()
    {
        m_camera = GetComponent<Camera>();
        m_cameraSize = m_camera.orthographicSize;
    }

    private void Update ()
    {
        float screenRatio = (float)Screen.height / Screen.width;
        // Width stays fixed: at 1080x1920 the ratio 1.7778 times 0.5625 is 1, which keeps the
        // starting size; wider screens shrink it.
        m_camera.orthographicSize = (m_cameraSize * screenRatio) * (m_defaultAspectRatio);
    }
}
