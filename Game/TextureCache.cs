/*
 * Keeps up to ten textures keyed by string id, each stamped with the UTC time it was stored. When
 * the cache is full, CacheTexture removes the entry with the greatest age before inserting, so
 * older textures drop out first; ClearCache empties everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TextureCache
{
    private const int kNumTextures = 10;

    private Dictionary<string, CachedTexture> m_cache = new Dictionary<string, CachedTexture>(kNumTextures);

	public TextureCache ()
	{
	}

	/// <summary>
	/// Null or empty ids are ignored. Storing under an existing id overwrites that entry and resets
	/// its timestamp.
	/// </summary>
	public void CacheTexture(string id, Texture2D texture)
    {
        if (!string.IsNullOrEmpty(id))
        {
            // Clear out oldest texture if we've reached the cache texture count
            if (m_cache.Count >= TextureCache.kNumTextures)
            {
                DateTime currDT = DateTime.UtcNow;
                TimeSpan longestTS = TimeSpan.Zero;
                string oldestTextureID = string.Empty;
                foreach (var kvp in m_cache)
                {
                    CachedTexture cachedTexture = kvp.Value;
                    TimeSpan currentTS = currDT.Subtract(cachedTexture.TimeCached);
                    // The strict comparison keeps the first entry found among equal ages.
                    if (currentTS > longestTS)
                    {
                        longestTS = currentTS;
                        oldestTextureID = kvp.Key;
                    }
                }

                if (!string.IsNullOrEmpty(oldestTextureID))
                {
                    this.m_cache.Remove(oldestTextureID);
                }
            }

            CachedTexture cache = new CachedTexture();
            cache.Texture = texture;
            cache.TimeCached = DateTime.UtcNow;
            this.m_cache[id] = cache;
        }
    }

    public Texture2D GetTexture(string id)
    {
        CachedTexture cachedTexture = null;
        // A missing id returns null rather than throwing.
        if (this.m_cache.TryGetValue(id, out cachedTexture))
        {
            return cachedTexture.Texture;
        }
        
        return null;
    }

    public void ClearCache()
    {
        this.m_cache.Clear();
    }

    /// <summary>
    /// Pairs a texture with its insertion time, which the eviction scan compares against the
    /// current time.
    /// </summary>
    private class CachedTexture
    {
        private Texture2D m_tex;
        private DateTime m_timeCached;

        public CachedTexture()
        {
        }

        public Texture2D Texture
        {
            get { return m_tex; }
            set { m_tex = value; }
        }

        public DateTime TimeCached
        {
            get { return m_timeCached; }
            set { m_timeCached = value; }
        }
    }
}
