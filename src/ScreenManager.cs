/*
 * Keeps the design resolution and helpers that compute an aspect scale factor and switch between
 * fullscreen and windowed modes.
 */
using UnityEngine;

public class ScreenManager
{
    public static int normalWidth = 1136; //固定宽高 (设计时)
    public static int normalHeight = 640;

    public static int fullWidth = 1136; //全屏宽高
    public static int fullHeight = 640;

    public static int oldWidth = 0; //窗口模式记录宽高
    public static int oldlHeight = 0;

    public static float adjustMultiple = 1.0f;

    public static void init()
    {
        float designRatio = normalWidth * 1.0f / normalHeight;
        float currentRatio = Screen.width * 1.0f / Screen.height;

        // adjustMultiple is the larger ratio divided by the smaller, so it is never below 1. A
        // 2340x1080 screen gives 2.1667/1.775 ≈ 1.22.
        if (designRatio > currentRatio)
            adjustMultiple = designRatio / currentRatio;
        else
            adjustMultiple = currentRatio / designRatio;
    }

    public static void setFull()
    {
        Resolution[] resolutions = Screen.resolutions;
        int fullW = resolutions[resolutions.Length - 1].width;
        int fullH = resolutions[resolutions.Length - 1].height;

        // Fits 1136:640 inside the last listed resolution. 1920x1200 has a ratio of 1.6, so the
        // height becomes (int)(1920/1.775) = 1081.
        float fullRatio = (float)fullWidth / fullHeight;
        float currentRatio = (float)fullW / fullH;

        //计算分辨率
        if (currentRatio < fullRatio)
        {
            fullH = (int)(fullW / fullRatio);
        }
        else
        {
            fullW = (int)(fullH * fullRatio);
        }

        Screen.SetResolution(fullW, fullH, true);
        Screen.fullScreen = true;
    }

    public static void setNormal()
    {
        Screen.fullScreen = false;
    }

    public static void resetFullscreen()
    {

    }
}
