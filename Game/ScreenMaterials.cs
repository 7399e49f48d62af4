using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The materials the screens use, by name. The art is not part of this code, so each is a blank
/// material of that name.
/// </summary>
public class ScreenMaterials
{
    private Dictionary<string, Material> m_materials = new Dictionary<string, Material>();

    public Material GetMaterial(string materialName)
    {
        Material material;
        if (!m_materials.TryGetValue(materialName, out material))
        {
            material = new Material(Shader.Find("UI/Default"));
            material.name = materialName;
            m_materials[materialName] = material;
        }
        return material;
    }
}
