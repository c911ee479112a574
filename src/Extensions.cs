using UnityEngine;

/// <summary>
/// Material helpers.
/// </summary>
public static class Extensions
{
    //Deze code zorgt ervoor dat objecten opentransparante modus kunnen worden gezet
    //met gebruik te maken van diverse variable in de code
    public static void SetAsFade(this Material material)
    {
        // Mode 2 is the Standard shader's Fade setup: SrcAlpha blending with the alpha-blend
        // keyword, which differs from the premultiplied Transparent mode used for the walls.
        material.SetFloat("_Mode", 2);
        material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        material.SetInt("_ZWrite", 0);
        material.DisableKeyword("_ALPHATEST_ON");
        material.EnableKeyword("_ALPHABLEND_ON");
        material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        material.renderQueue = 3000;
    }
}
