/*
 * Greys out a UI element: its images (and its children's) get the grayscale material, or their
 * default one back.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UIMaterialController
{
    private static Material grayscaleMaterial;

    public static void SetGrayscaleMaterial(bool _isNormal, GameObject _target, bool _withChildren)
    {
        if (grayscaleMaterial == null)
        {
            grayscaleMaterial = new Material(Shader.Find("UI/Grayscale"));
        }
        Image[] images = _withChildren ? _target.GetComponentsInChildren<Image>() : _target.GetComponents<Image>();
        foreach (Image image in images)
        {
            image.material = _isNormal ? null : grayscaleMaterial;
        }
    }
}
