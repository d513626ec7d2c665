/*
 * Greys a UI subtree: every Graphic under it, inactive ones included, gets grayMaterial.
 * Cancelling sets each one to null, which also drops any earlier custom material.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面变灰
/// </summary>
public class GUI_Materials : MonoBehaviour
{
    /// <summary>
    /// 灰色材质
    /// </summary>
    public Material grayMaterial;

    public void SetGrayShader()
    {
        foreach (Graphic graphic in GetComponentsInChildren<Graphic>(true))
        {
            graphic.material = grayMaterial;
        }
    }

    public void CancelGrayShader()
    {
        foreach (Graphic graphic in GetComponentsInChildren<Graphic>(true))
        {
            graphic.material = null;
        }
    }
}
