/*
 * Each rendered frame is copied into the shared track camera texture, blurred there through two
 * half-resolution ping-pong rounds of material passes 0 and 1, and written back, while the screen
 * gets the frame unchanged.
 */
using UnityEngine;

public class TrackCameraBlur : MonoBehaviour {

	[SerializeField] private Material m_blitMaterial;
	private float m_darken;

	private float m_startRadius = 0.00175f;
	
	private void OnRenderImage(RenderTexture source, RenderTexture dest){
		source.filterMode = FilterMode.Bilinear;

		RenderTexture trackView = TrackCamera.RenderTexture;
		int width = trackView.width;
		int height = trackView.height;
		
		// Sizes follow trackView, not source; a 1024x512 trackView gives two 512x256 buffers.
		RenderTexture c = RenderTexture.GetTemporary(width/2,height/2,0,source.format);
		RenderTexture b = RenderTexture.GetTemporary(width/2,height/2,0,source.format);
		c.filterMode = FilterMode.Bilinear;
		b.filterMode = FilterMode.Bilinear;
		
		m_blitMaterial.SetFloat("_Darken",m_darken);
		m_blitMaterial.SetFloat("_Radius",m_startRadius);
		Graphics.Blit(source, trackView);
		
		Graphics.Blit(trackView, c, m_blitMaterial, 0);
		Graphics.Blit(c, b, m_blitMaterial, 1);
		// The second round doubles the radius to 0.0035, widening the blur.
		m_blitMaterial.SetFloat("_Radius",m_startRadius*2);
		Graphics.Blit(b, c, m_blitMaterial, 0);
		Graphics.Blit(c, b, m_blitMaterial, 1);
		Graphics.Blit(b, trackView);
		
		// The unmodified source is copied to dest so the screen image stays as rendered; only
		// trackView receives the blur.
		Graphics.Blit(source, dest);
		
		// Both temporaries go back to Unity's pool every frame.
		RenderTexture.ReleaseTemporary(c);
		RenderTexture.ReleaseTemporary(b);
	}
}
