/*
 * Exposes named Color fields on a MonoBehaviour, each with a default value that the Inspector can
 * override per instance.
 */
using UnityEngine;

public class AutoColor : MonoBehaviour
{
    public Color white = new Color(1, 1, 1);
    public Color grayWhite = new Color(0.7137255f, 0.7137255f, 0.7176471f);
    public Color green = new Color(0.34117648f, 0.88235295f, 0.34117648f);
    public Color blue = new Color(0.34117648f, 0.7372549f, 0.88235295f);
    public Color yellow = new Color(0.8745098f, 0.79607844f, 0.3137255f);
    public Color moreWhite = new Color(0.81960785f, 0.81960785f, 0.81960785f);
    public Color purple = new Color(0.8235294f, 0.28235295f, 1f);
    public Color red = new Color(1, 0.28235295f, 0.28235295f);
    public Color orange = new Color(0.9254902f, 0.5686275f, 0.25490198f);

    public Color shaderGray = new Color(0.003921569f, 0.007843138f, 1);
    public Color shaderLight = new Color(0.5019608f, 0.5019608f, 0.5019608f);

    /// <summary>
    /// Fully transparent white, with RGB all 1 and alpha 0; the other colors use the constructor's
    /// default alpha of 1.
    /// </summary>
    public Color alpha0 = new Color(1, 1, 1, 0);



}
